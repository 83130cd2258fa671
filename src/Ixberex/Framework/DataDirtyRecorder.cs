namespace Ixberex
{
    /// <summary>
    /// Dirty flag shared by a record and its parts; auto save writes while it is set and clears it.
    /// </summary>
    public class DataDirtyRecorder
    {
        public bool isDirty;
    }
}
