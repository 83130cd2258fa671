namespace Ixberex
{
    /// <summary>
    /// A part of a saved record that marks its recorder dirty when it changes. The recorder is a private
    /// field, so the JSON save never holds it.
    /// </summary>
    public class DataDirtyHandler
    {
        DataDirtyRecorder m_DirtyRecorder;

        internal DataDirtyRecorder dirtyRecorder
        {
            get { return m_DirtyRecorder; }
        }

        public void SetDirtyRecorder(DataDirtyRecorder recorder)
        {
            m_DirtyRecorder = recorder;
        }

        public void SetDataDirty()
        {
            if (m_DirtyRecorder != null)
            {
                m_DirtyRecorder.isDirty = true;
            }
        }
    }
}
