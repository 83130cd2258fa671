namespace Ixberex
{
    /// <summary>
    /// Base of a saved record. A class, not an interface, so records without hooks need not write them.
    /// </summary>
    public class IDataClass : DataDirtyHandler
    {
        // Called when there is no save yet.
        public virtual void InitWithEmptyData()
        {
        }

        // Called after the record is loaded or created, before first use.
        public virtual void OnDataLoadFinish()
        {
        }
    }
}
