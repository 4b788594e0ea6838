namespace Ixberex
{
    /// <summary>
    /// Base of the saved data objects: SetDataDirty marks the object and the recorder it is
    /// bound to (SetDirtyRecorder), so the owning save knows it has to be written.
    /// </summary>
    public class DataDirtyHandler
    {
        protected DataDirtyRecorder m_Recorder;
        private bool m_IsDirty;

        public bool isDataDirty
        {
            get { return m_IsDirty || (m_Recorder != null && m_Recorder.isDirty); }
        }

        public void SetDirtyRecorder(DataDirtyRecorder recorder)
        {
            m_Recorder = recorder;
        }

        public void SetDataDirty()
        {
            m_IsDirty = true;
            if (m_Recorder != null)
            {
                m_Recorder.SetDirty();
            }
        }

        /// <summary>
        /// Marks the object (and its recorder) as saved.
        /// </summary>
        public void ResetDataDirty()
        {
            m_IsDirty = false;
            if (m_Recorder != null)
            {
                m_Recorder.ResetDirty();
            }
        }
    }
}
