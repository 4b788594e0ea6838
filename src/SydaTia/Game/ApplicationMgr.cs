/*
 * Fills in the startup hooks of the shared application manager base. It sets frame rate and vsync,
 * starts tweening and the SDK managers, and keeps the screen awake. Game setup begins only after
 * platform login calls back.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SydaTia.Game
{
    [TMonoSingleton("[App]/ApplicationMgr")]
    public class ApplicationMgr : AbstractApplicationMgr<ApplicationMgr>
    {
        /// <summary>
        /// 配置框架库的一些参数
        /// </summary>
        protected override void InitThirdLibConfig()
        {
            Application.targetFrameRate = 60;
            // A vSyncCount of 0 turns vertical sync off, so targetFrameRate sets the frame cap
            // instead of the display refresh rate.
            QualitySettings.vSyncCount = 0;
            //初始化DoTween（自己会生产一个gameObject）
            DG.Tweening.DOTween.Init(false, true, DG.Tweening.LogBehaviour.ErrorsOnly);
            DG.Tweening.DOTween.defaultEaseType = DG.Tweening.Ease.Linear;
            TMonoSingleton<SDKMgr>.S.Init();
            InitSDK();
        }

        /// <summary>
        /// 初始化需要游戏中依赖的第三方SDK
        /// </summary>
        private void InitSDK()
        {
            TMonoSingleton<DataAnalysisMgr>.S.Init();
            TSingleton<BuglyMgr>.S.Init();
            TSingleton<AdsMgr>.S.Init();
            TSingleton<SocialMgr>.S.Init();
        }

        /// <summary>
        /// 配置程序启动环境
        /// </summary>
        protected override void InitAppEnvironment()
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        /// <summary>
        /// 开始游戏
        /// </summary>
        protected override void StartGame()
        {
            TMonoSingleton<PlatformLoginMgr>.S.InitPlatformLogin(() =>
            {
                // GameMgr setup runs inside the login callback, so it waits until
                // InitPlatformLogin invokes it.
                GameMgr.S.InitGameMgr();
            });
        }
    }
}
