namespace Ixberex
{
    /// <summary>
    /// Shared "something changed" flag of one save: every DataDirtyHandler bound to it marks it,
    /// and the save clears it once written.
    /// </summary>
    public class DataDirtyRecorder
    {
        private bool m_IsDirty;

        public bool isDirty
        {
            get { return m_IsDirty; }
        }

        public void SetDirty()
        {
            m_IsDirty = true;
        }

        public void ResetDirty()
        {
            m_IsDirty = false;
        }
    }
}
