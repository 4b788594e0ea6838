namespace Ixberex
{
    /// <summary>
    /// Panel holding the UI shown over world objects (WorldUIBindPos). S is the live instance.
    /// customVisibleFlag hides or shows it while it stays open (e.g. while a full-screen game
    /// mode covers the world).
    /// </summary>
    public class WorldUIPanel : AbstractPanel
    {
        private static WorldUIPanel m_Instance;

        private bool m_CustomVisibleFlag = true;

        public static WorldUIPanel S
        {
            get { return m_Instance; }
        }

        public bool customVisibleFlag
        {
            get { return m_CustomVisibleFlag; }
            set
            {
                m_CustomVisibleFlag = value;
                if (isOpen)
                {
                    gameObject.SetActive(value);
                }
            }
        }

        private void Awake()
        {
            m_Instance = this;
        }

        protected override void OnOpen()
        {
            base.OnOpen();
            gameObject.SetActive(m_CustomVisibleFlag);
        }

        private void OnDestroy()
        {
            if (m_Instance == this)
            {
                m_Instance = null;
            }
        }
    }
}
