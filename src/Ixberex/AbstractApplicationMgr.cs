namespace Ixberex
{
    /// <summary>
    /// App bootstrap: on Start it configures the third-party libraries, then the app environment,
    /// then starts the game. Pause and focus changes are forwarded on the EventSystem as
    /// EngineEventID.OnApplicationPauseChange / OnApplicationFocusChange with the bool.
    /// </summary>
    public abstract class AbstractApplicationMgr<T> : TMonoSingleton<T> where T : TMonoSingleton<T>
    {
        protected virtual void Start()
        {
            InitThirdLibConfig();
            InitAppEnvironment();
            StartGame();
        }

        protected virtual void InitThirdLibConfig()
        {
        }

        protected virtual void InitAppEnvironment()
        {
        }

        protected virtual void StartGame()
        {
        }

        protected virtual void OnApplicationPause(bool pauseStatus)
        {
            EventSystem.S.Send(EngineEventID.OnApplicationPauseChange, pauseStatus);
        }

        protected virtual void OnApplicationFocus(bool focusStatus)
        {
            EventSystem.S.Send(EngineEventID.OnApplicationFocusChange, focusStatus);
        }
    }
}
