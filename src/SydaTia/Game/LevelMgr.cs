/*
 * Singleton that holds the current LevelState for other code to read or set. LevelDie sets it to
 * Die; ReStartLevel sends EventID.DestoryAllEnermy through the event system and then sets it to
 * Start.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class LevelMgr : TSingleton<LevelMgr>
    {
        private LevelState m_LevelState;
        GameData m_GameData;
        public LevelState LevelState
        {
            get { return this.m_LevelState; }
            set { this.m_LevelState = value; }
        }

        public override void OnSingletonInit()
        {
            base.OnSingletonInit();
        }

        public void LevelStart()
        {
        }

        public void LevelComplete()
        {
        }

        public void LevelDie()
        {
            this.m_LevelState = LevelState.Die;
        }

        public void ReStartLevel()
        {
            TSingleton<EventSystem>.S.Send<EventID>(EventID.DestoryAllEnermy);
            this.m_LevelState = LevelState.Start;
        }

        private void OnReLife(int key, params object[] para)
        {
            LevelStart();
        }
    }
}
