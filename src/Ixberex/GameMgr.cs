using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// Holds the app's modules as components of its object and starts the start process.
    /// </summary>
    [TMonoSingleton("[App]/GameMgr")]
    public class GameMgr : TMonoSingleton<GameMgr>
    {
        /// <summary>
        /// Adds the module to this object (or returns the one already there); its OnComAwake has
        /// run when this returns.
        /// </summary>
        public T AddCom<T>() where T : AbstractModule
        {
            T com = gameObject.GetComponent<T>();
            if (com == null)
            {
                com = gameObject.AddComponent<T>();
            }
            com.AwakeCom();
            return com;
        }

        /// <summary>
        /// Shows the logo panel, then runs the start process (StartProcessModule) whose end
        /// starts the gameplay.
        /// </summary>
        public void InitGameMgr()
        {
            Log.i("Init[{0}]", GetType().Name);
            UIDataModule.RegisterStaticPanel();
            UIMgr.S.OpenPanel(UIID.LogoPanel);
            AddCom<StartProcessModule>();
        }
    }
}
