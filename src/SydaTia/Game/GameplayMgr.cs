/*
 * Sets up and runs the gameplay session. InitGameplay creates the player-info manager, the "Game"
 * resource loader and the sprite handler, and fills object pools from that loader. It then checks
 * for an offline reward, starts the periodic save of the last-play timestamp, initialises the
 * grid, spawn, tower and task managers, hooks pause, focus and rate events, and opens the gaming
 * panels. A callback 0.3 seconds later starts the background music, closes the logo panel and sets
 * m_Inited. State is shared through DataClassHandler<GameData>.data, whose last-play time is
 * written periodically and on resume, and read on startup and resume to decide whether to show the
 * offline panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using SydaTia.Game;
using HedgehogTeam.EasyTouch;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// Singleton MonoBehaviour; ResLoader and GameSprHandler return null until InitGameplay has
    /// assigned them.
    /// </summary>
    public class GameplayMgr : TMonoSingleton<GameplayMgr>
    {
        //data mgr class
        PlayerInfoMgr m_PlayInfoMgr;
        //Core data
        ResLoader m_Loader;

        SpritesHandler m_SprHandler;

        //2D world node 
        public Transform trsRootEffect;
        public Transform trsRootEntity;
        /// <summary>
        /// Id returned by Timer.S.Post2Really in StartTimeRecord for the repeating timestamp save.
        /// </summary>
        int m_GameplayTimer;
        /// <summary>
        /// Set true only inside the delayed callback in InitGameplay, so it stays false for at
        /// least 0.3 seconds after initialisation starts.
        /// </summary>
        bool m_Inited = false;
        bool m_IsPlaying = false;
        public ResLoader ResLoader
        {
            get { return m_Loader; }
        }

        public SpritesHandler GameSprHandler
        {
            get { return m_SprHandler; }
        }

        public bool isPlaying
        {
            get { return m_IsPlaying; }
            set { m_IsPlaying = value; }
        }

        public bool isShowInter = true;
        public bool isShowHp = true;

        void InitAb()
        {
            // bool.Parse accepts only "true" or "false" (case-insensitive, surrounding whitespace
            // allowed) and throws FormatException on any other config value.
            isShowHp = bool.Parse(LibraABMgr.S.GetLibraConf("showhp", "true"));

            isShowInter = true;
        }

        #region 流程
        //Initialize game
        public void InitGameplay()
        {
            // Only one touch is tracked, so OnTouchStart sees one pointer at a time.
            Input.multiTouchEnabled = false;
            m_PlayInfoMgr = new PlayerInfoMgr();
            EasyTouch.On_TouchStart += OnTouchStart;

            // The loader must exist before InitGamePool and EffectControl initialisation, because
            // both load assets through it.
            m_Loader = ResLoader.Allocate("Game");
            m_SprHandler = new SpritesHandler();

            InitGamePool();

            // Called with isPauseCheck false, so it ends in StartTimeRecord and the periodic save
            // begins here. It runs before the managers below are initialised and reads
            // MergeMgr.S.GetDmg from saved grid data.
            CheckTimeReward();

            InitAb();

            LibraABMgr.S.GetProperties();

            PlaneGridMgr.S.Init();

            SpawnMgr.S.Init();

            TowerMgr.S.Init();

            TaskMgr.S.Init();

            TimerControllMgr.S.StartTimeCheck();

            Ixberex.EventSystem.S.Register(EngineEventID.OnApplicationPauseChange, OnGamePauseChange);

            Ixberex.EventSystem.S.Register(EngineEventID.OnApplicationFocusChange, OnGameFocusChange);

            Ixberex.EventSystem.S.Register(EventID.OnRate, OpenRatePanel);

            UIMgr.S.OpenPanel(UIID.GamingPanel);

            UIMgr.S.OpenTopPanel(UIID.WorldUIPanel);

            DataAnalysisMgr.S.CustomEventDailySingle(Define.START_GAME);


            InitAudio();
            // Music, default click sound, logo close and the sign-in day check all wait for this
            // delayed callback, which runs after the rest of InitGameplay.
            this.CallWithDelay(() =>
            {
                var seed = AudioMgr.S.PlayBg("BMG-normal", true);
                AudioMgr.S.SetVolume(seed, 0.7f);

                SoundButton.defaultClickSound = TDConstTable.QueryString(ConstType.SOUND_DEFAULT_BUTTON, string.Empty);
                UIMgr.S.ClosePanelAsUIID(UIID.LogoPanel);
                m_Inited = true;

                // The pass-day check runs only when signData.passDay is not -1.
                if (DataClassHandler<GameData>.data.signData.passDay != -1)
                {
                    DataClassHandler<GameData>.data.signData.CheckPassDay();
                }
            }, 0.3f);

            EffectControl.S.InitEffectControl(m_Loader);
        }

        /// <summary>
        /// Runs only for touches over UI. It raycasts every UI element under the touch point and
        /// handles each hit that has a Button or Toggle. A hit with CustomAudioSound plays "close"
        /// for the Close type and nothing for the other types; a hit without CustomAudioSound plays
        /// "button". Overlapping hits can each play a sound.
        /// </summary>
        void OnTouchStart(Gesture ges)
        {
            if (ges.isOverGui || ges.IsOverUIElement())
            {
                UnityEngine.EventSystems.EventSystem current = UnityEngine.EventSystems.EventSystem.current;
                PointerEventData pointerEventData = new PointerEventData(current);
                pointerEventData.position = ges.position;
                List<RaycastResult> raycastResults = new List<RaycastResult>();
                raycastResults.Clear();
                current.RaycastAll(pointerEventData, raycastResults);
                for (int i = 0; i < raycastResults.Count; i++)
                {
                    if (raycastResults[i].gameObject.GetComponent<Button>() || raycastResults[i].gameObject.GetComponent<Toggle>())
                    {
                        if (raycastResults[i].gameObject.GetComponent<CustomAudioSound>())
                        {
                            switch (raycastResults[i].gameObject.GetComponent<CustomAudioSound>().SoundType)
                            {
                                case SoundType.Normal:
                                    break;
                                case SoundType.Cost:
                                    break;
                                case SoundType.Close:
                                    AudioMgr.S.PlaySound("close");
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            AudioMgr.S.PlaySound("button");
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Opens the rate panel only while PlayerPrefs "HasRate" is 0, which is also the value when
        /// the key is absent.
        /// </summary>
        void OpenRatePanel(int key, params object[] param)
        {
            if (PlayerPrefs.GetInt("HasRate", 0) == 0)
            {
                UIMgr.S.OpenTopPanel(UIID.RatePanel);
            }
        }

        void InitAudio()
        {
            SoundButton.defaultClickSound = TDConstTable.QueryString(ConstType.SOUND_DEFAULT_BUTTON, string.Empty);
        }

        /// <summary>
        /// Loads each prefab synchronously and registers a pool for it. The pool key is the string
        /// passed to AddPool. For the gem drop, the asset is loaded as "gemDrop" but pooled as
        /// "GemDrop", so callers must use the capitalised key.
        /// </summary>
        protected void InitGamePool()
        {
            GameObject gameObject = m_Loader.LoadSync("Enermy") as GameObject;
            GameObjectPoolMgr.S.AddPool("Enermy", gameObject, -1, 10);

            gameObject = m_Loader.LoadSync("Bullect") as GameObject;
            GameObjectPoolMgr.S.AddPool("Bullect", gameObject, -1, 4);

            gameObject = m_Loader.LoadSync("FlyCoins") as GameObject;
            GameObjectPoolMgr.S.AddPool("FlyCoins", gameObject, 50, 4);

            gameObject = m_Loader.LoadSync("FlyDiamond") as GameObject;
            GameObjectPoolMgr.S.AddPool("FlyDiamond", gameObject, 5, 1);

            gameObject = m_Loader.LoadSync("planeParent") as GameObject;
            GameObjectPoolMgr.S.AddPool("planeParent", gameObject, 20, 1);

            gameObject = m_Loader.LoadSync("giftBoxPrefab") as GameObject;
            GameObjectPoolMgr.S.AddPool("giftBoxPrefab", gameObject, 20, 1);

            gameObject = m_Loader.LoadSync("flyGiftPrefab") as GameObject;
            GameObjectPoolMgr.S.AddPool("flyGiftPrefab", gameObject, 2, 1);

            gameObject = m_Loader.LoadSync("CoinDrop") as GameObject;
            GameObjectPoolMgr.S.AddPool("CoinDrop", gameObject, 100, 10);

            gameObject = m_Loader.LoadSync("gemDrop") as GameObject;
            GameObjectPoolMgr.S.AddPool("GemDrop", gameObject, 30, 1);

            gameObject = m_Loader.LoadSync("giftBoxPrefabBig") as GameObject;
            GameObjectPoolMgr.S.AddPool("giftBoxPrefabBig", gameObject, 20, 1);

            // One pool per tower entry, keyed by the model name from TDUpgradeItemTable. Names
            // that load no asset are skipped.
            string nameStr = string.Empty;
            for (int i = 0; i < DataClassHandler<GameData>.data.lstTowerPriceInfo.Count; i++)
            {
                nameStr = TDUpgradeItemTable.GetData(DataClassHandler<GameData>.data.lstTowerPriceInfo[i].m_ItemID).modelName;
                var asset = m_Loader.LoadSync(nameStr);
                if (asset != null)
                {
                    gameObject = asset as GameObject;
                    GameObjectPoolMgr.S.AddPool(nameStr, gameObject, 15, 1);
                }
            }
            // Rows are read by index i through TDPlaneTable.GetData(i); each row's bullectIcon
            // asset becomes its own pool.
            for (int i = 0; i < TDPlaneTable.dataList.Count; i++)
            {
                nameStr = TDPlaneTable.GetData(i).bullectIcon;
                var asset = m_Loader.LoadSync(nameStr);
                if (asset != null)
                {
                    gameObject = asset as GameObject;
                    GameObjectPoolMgr.S.AddPool(nameStr, gameObject, -1, 1);
                }
            }

            EffectControl.S.InitEffectControl(m_Loader);
        }

        /// <summary>
        /// time record.
        /// </summary>
        public void StartTimeRecord()
        {
            // Writes the timestamp once immediately, so a save exists before the first timer tick,
            // then keeps the repeating timer's id.
            OnGameTimeRecord(0);
            m_GameplayTimer = Timer.S.Post2Really(OnGameTimeRecord, 60, -1);
        }
        #endregion

        private void Update()
        {
            // The right mouse button plays the "skill1" sound.
            if (Input.GetMouseButtonDown(1))
            {
                AudioMgr.S.PlaySound("skill1");
            }
        }

        #region event
        void OnGamePauseChange(int key, params object[] args)
        {
            // args[0] must be a bool or the cast throws. On resume, the interstitial state of
            // TimerControllMgr is reset and CheckTimeReward(true) runs, which refreshes the
            // timestamp instead of starting a second save timer.
            bool isPause = (bool)args[0];
            if (!isPause)
            {
                TimerControllMgr.S.isInterReardy = false;
                TimerControllMgr.S.interCount = 0;
                Log.i("Game Unpause.");
                CheckTimeReward(true);
            }
        }

        void OnGameFocusChange(int key, params object[] args)
        {
            bool isFouce = (bool)args[0];

            // Saves only when focus is lost; regaining focus does nothing here.
            if (isFouce == true) return;

            DataClassHandler<GameData>.Save(false);
        }

        /// <summary>
        /// The tick count is ignored; each call stamps the current time and saves.
        /// </summary>
        void OnGameTimeRecord(int count)
        {
            DataClassHandler<GameData>.data.SetLastPlayTime(GameExtensions.GetTimeStamp());
            DataClassHandler<GameData>.Save(false);
        }

        /// <summary>
        /// A lastPlayTimeString of "0" skips the gap check entirely. The saved stamp is read as
        /// milliseconds since 1970, and the gap is truncated to whole minutes, so it must reach 2
        /// full minutes to pass "&gt; 1". For example, 90 seconds gives 1 and no action, while 150
        /// seconds gives 2.
        /// </summary>
        void CheckTimeReward(bool isPauseCheck = false)
        {
            if (DataClassHandler<GameData>.data.lastPlayTimeString != "0")
            {
                System.DateTime epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
                string nowTimestamp = GameExtensions.GetTimeStamp();
                if (!string.IsNullOrEmpty(nowTimestamp))
                {
                    long nowStamp = long.Parse(nowTimestamp);
                    long lastPlayStamp = 0;
                    // If the saved string is not a number, lastPlayStamp stays 0, so the gap is
                    // measured from 1970 and is very large.
                    long.TryParse(DataClassHandler<GameData>.data.lastPlayTimeString, out lastPlayStamp);

                    System.DateTime lastPlayTime = epoch.AddMilliseconds(lastPlayStamp);
                    int minuteSpace = (int)(System.DateTime.Now - lastPlayTime).TotalMinutes;
                    Log.i(minuteSpace);
                    if (minuteSpace > 1)
                    {
                        // The offline panel is offered only when the planes on the grid deal
                        // damage and either guide step 1 is finished or grade is above 0.
                        if (MergeMgr.S.GetDmg() > 0 && (GuideMgr.S.IsGuideFinish(1) || DataClassHandler<GameData>.data.grade > 0))
                        {
                            OpenOffPanel(DataClassHandler<GameData>.data.lastPlayTimeString);
                        }
                        if (isPauseCheck)
                        {
                            PlayOffTimeInter();
                        }
                        Log.i("from last time played: " + minuteSpace);
                    }
                }
            }
            // On resume, only the in-memory timestamp is refreshed; the startup path starts the
            // repeating save instead.
            if (isPauseCheck)
            {
                DataClassHandler<GameData>.data.SetLastPlayTime(GameExtensions.GetTimeStamp());
            }
            else
            {
                StartTimeRecord();
            }
        }

        /// <summary>
        /// -1 means no offline-panel poll is pending.
        /// </summary>
        int m_IntTimerOffPanel = -1;
        /// <summary>
        /// Cancels any earlier poll, then polls the ad state on each timer tick. The offline panel
        /// opens as soon as the RewardScene3 reward is ready, or once count reaches 30 if it never
        /// is.
        /// </summary>
        void OpenOffPanel(string lastTime)
        {
            Timer.S.Cancel(m_IntTimerOffPanel);
            m_IntTimerOffPanel = Timer.S.Post2Really((int count) =>
            {
                if (GameExtensions.IsRewardReady(AdRewardType.RewardScene3.ToString()))
                {
                    Timer.S.Cancel(m_IntTimerOffPanel);
                    m_IntTimerOffPanel = -1;
                    UIMgr.S.OpenTopPanel(UIID.OffPanel, null, lastTime);
                }
                if (count >= 30)
                {
                    UIMgr.S.OpenTopPanel(UIID.OffPanel, null, lastTime);
                    m_IntTimerOffPanel = -1;
                }
            }, 1, 30);
        }

        public bool CheckisOnline()
        {
            // Returns false only when Unity reports NotReachable; any other reachability state
            // counts as online.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return false;
            }
            return true;
        }

        private void PlayOffTimeInter()
        {
        }

        #endregion
    }

}
