/*
 * Holds the player's saved progress and applies game rules to it. Coins, piggy coins and
 * experience are saved as decimal strings, with BigInteger copies used for arithmetic; grade,
 * diamonds, grids, wheel counts and timestamps are plain fields. OnDataLoadFinish must run after
 * loading: it fills missing parts, builds the price helpers and parses the BigInteger copies.
 * After that, most changes update both forms and end with SetDataDirty. GridInfo and SignData are
 * nested records that share the same dirty recorder, and SignData reads the day count from
 * GameData.
 */
using UnityEngine;
using Ixberex;
using System.Collections.Generic;
using System;

namespace SydaTia.Game
{
	public class GameData : IDataClass
	{
        //玩家实际的金币(不需要存储的信息，方便快捷操作的整数)
        //BigData
        private BigInteger m_GoldCount;
        /// <summary>
        /// Saved string form of the coin total. AddGoldCount rewrites it from m_GoldCount after
        /// each change, and OnDataLoadFinish parses it back.
        /// </summary>
        public string strCoins = "1000";
        public string strPiggyCoins;
        /// <summary>
        /// Working value kept equal to strPiggyCoins by AddPiggyCoins, which limits it to the range
        /// 0 to the grade's piggyMaxCoin.
        /// </summary>
        private BigInteger m_PiggyCoins;
        public int diamonds;
        //最后一次游戏时间
        public string lastPlayTimeString;
        //第一次游戏时间
        public string fistStartTimeString;
        //当前境界

        public int grade;
        /// <summary>
        /// Highest plane level unlocked. CheckMaxPlaneLevel only ever raises it and then caps it at
        /// lstTowerPriceInfo.Count - 1.
        /// </summary>
        public int maxPlaneLevel;
        public int currentPlaneBuyLevel;

        //格子信息，用过就增加进来，后面开启这个格子可以直接生成
        public List<GridInfo> gridInfo;

        //坦克价格计算信息
        public List<UpgradeInfo> lstTowerPriceInfo;
        /// <summary>
        /// Built in OnDataLoadFinish over lstTowerPriceInfo, so GetPlaneHandlerByLevel needs
        /// loading to have finished.
        /// </summary>
        UpgradeInfoHelper m_TowerPriceHelper;

        //道具（商店）价格计算信息
        public List<UpgradeInfo> lstShopInfo;
        /// <summary>
        /// Built in OnDataLoadFinish over lstShopInfo and used by GetShopHandlerByKey.
        /// </summary>
        UpgradeInfoHelper m_ShopHelper;

        /// <summary>
        /// Set by FlyGiftTrigger and read by FylGiftChecker; null or empty means no gift has been
        /// triggered.
        /// </summary>
        public string flyGiftTime;

        /// <summary>
        /// End time of the speed-up. AddSpeedUpTime moves it later, and SpeedUpChecker reads the
        /// time left until it.
        /// </summary>
        public string speedUpTimeStamp;

        /// <summary>
        /// Day index from GetPassDay at which the daily values were last reset. The starting value
        /// of -1 makes the first CheckDailyPara call reset them, since day 0 is greater.
        /// </summary>
        public int passDay = -1;

        public int dailyDiamond;

        public TaskData taskData;

        public SignData signData;

        /// <summary>
        /// Last result of SpeedUpChecker, never negative. GetSpeedUpLeftTime returns it without
        /// recomputing.
        /// </summary>
        private long m_SpeedUpLeftTime;

        private BigInteger m_CurrentExpBigInter;
        /// <summary>
        /// Saved string form of experience, kept in step with m_CurrentExpBigInter by AddExp.
        /// </summary>
        public string currentExp = "0";

        public GameData()
        {
            // Attaches PlayerInfoMgr.dataDirtyRecorder, the same recorder OnDataLoadFinish later
            // gives to the nested records.
            SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
        }

        /// <summary>
        /// Only the fields listed here are reset. Grade, diamonds, passDay, the wheel fields and
        /// the first-start date keep whatever values they already hold, which matters when
        /// ResetData calls this.
        /// </summary>
        public override void InitWithEmptyData()
        {
            Log.w("InitWithEmptyData");
            lastPlayTimeString = "0";

            strCoins = "1000";

            strPiggyCoins = "0";
            signData = new SignData();

            gridInfo = new List<GridInfo>();
            lstTowerPriceInfo = new List<UpgradeInfo>();
            lstShopInfo = new List<UpgradeInfo>();
            taskData = new TaskData();
        }

        public BigInteger GetCoins()
        {
            // Parses strCoins on first use if OnDataLoadFinish has not already filled the cached
            // value.
            if (m_GoldCount == null)
            {
                m_GoldCount = new BigInteger(strCoins);
            }

            return m_GoldCount;
        }

        public BigInteger GetPiggyCoins()
        {
            if (m_PiggyCoins == null)
            {
                m_PiggyCoins = new BigInteger(strPiggyCoins);
            }

            return m_PiggyCoins;
        }

        //根据格子信息与格子类型找到GridInfo
        public GridInfo GetGridInfo(int id, GridType type)
        {
            // Linear search that returns the first grid whose id and type both match, or null if
            // none does.
            for (int i = 0; i < gridInfo.Count; i++)
            {
                if (gridInfo[i].id == id && gridInfo[i].type == (int)type)
                {
                    return gridInfo[i];
                }
            }
            return null;
        }

        //添加格子信息
        public GridInfo AddNewGridInfo(int gridId,int level,GridType type)
        {
            GridInfo newGrid = new GridInfo() { id = gridId, level = level, type = (int)type };
            gridInfo.Add(newGrid);
            // Marks the data dirty before CheckMaxPlaneLevel, which may open panels and send
            // events for a new highest level.
            SetDataDirty();
            CheckMaxPlaneLevel(level);
            return newGrid;
        }

        public void CheckMaxPlaneLevel(int level)
        {
            if (level > maxPlaneLevel)
            {
                maxPlaneLevel = level;
                TMonoSingleton<AudioMgr>.S.PlaySound("new_gun");
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.UnlockPlanePanel);
                TSingleton<EventSystem>.S.Send(EventID.UpdatePlaneBuyLevel);
                TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("UnLockMaxPlane", maxPlaneLevel.ToString());
                SetDataDirty();
                // Checked after maxPlaneLevel has been raised, so any new maximum of 40 or above
                // opens SurprisePanel after UnlockPlanePanel.
                if (maxPlaneLevel >= 40)
                {
                    TMonoSingleton<UIMgr>.S.OpenPanel(UIID.SurprisePanel);
                }

                // Caps the level at the last index of the tower price list. With 30 entries, a
                // level of 35 is stored as 29, but the analytics event above has already used 35.
                if (maxPlaneLevel >= lstTowerPriceInfo.Count - 1)
                {
                    maxPlaneLevel = lstTowerPriceInfo.Count - 1;
                }
            }
        }

        //删除格子信息
        public void RemoveGridInfo(GridInfo info)
        {
            // Removes by reference. A GridInfo that is not in the list is ignored, and the data is
            // not marked dirty.
            if (gridInfo.Contains(info))
            {
                gridInfo.Remove(info);
                SetDataDirty();
            }
        }

        public override void OnDataLoadFinish()
        {
            // Fills in fields that a loaded save may lack. The first-start date is stored as a
            // long date string, and GetPassDay parses it back.
            if (string.IsNullOrEmpty(fistStartTimeString))
            {
                fistStartTimeString = DateTime.Now.ToLongDateString();
            }

            if (taskData == null)
            {
                taskData = new TaskData();
                taskData.taskPassDay = GetPassDay();
                taskData.rewardCount = 0;
            }

            if (string.IsNullOrEmpty(speedUpTimeStamp))
            {
                speedUpTimeStamp = GameExtensions.GetTimeStamp();
            }

            if (signData == null)
            {
                signData = new SignData();
            }

            // Gives signData and every loaded GridInfo the same recorder the GameData constructor
            // uses.
            signData.SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);

            for (int i = 0; i < gridInfo.Count; i++)
            {
                gridInfo[i].SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
            }

            m_TowerPriceHelper = new UpgradeInfoHelper("TowerPrice", lstTowerPriceInfo);
            // The save is marked dirty whenever InitAsTable returns true.
            if (m_TowerPriceHelper.InitAsTable())
            {
                SetDataDirty();
            }

            m_ShopHelper = new UpgradeInfoHelper("Shop", lstShopInfo);
            if (m_ShopHelper.InitAsTable())
            {
                SetDataDirty();
            }

            // Parses all three BigInteger copies from their strings, replacing any value GetCoins
            // or GetPiggyCoins cached earlier.
            m_GoldCount = new BigInteger(strCoins);
            m_PiggyCoins = new BigInteger(strPiggyCoins);
            m_CurrentExpBigInter = new BigInteger(currentExp);

            // These checks run after the defaults above are in place, because GetPassDay needs
            // fistStartTimeString and SpeedUpChecker needs speedUpTimeStamp.
            CheckDailyPara();
            SpeedUpChecker();
            WheelRecoverChecker();

            taskData.SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
            taskData.InitAllTasks();
        }

        public UpgradeHandler GetPlaneHandlerByLevel(int level)
        {
            // Plane handlers are keyed by the level as a decimal string, so level 7 looks up key
            // "7".
            return m_TowerPriceHelper.GetHandlerByKey(level.ToString());
        }

        public UpgradeHandler GetShopHandlerByKey(string key)
        {
            return m_ShopHelper.GetHandlerByKey(key);
        }

        public void ResetData()
        {
            // Calls ResetDataDirty on the old signData before InitWithEmptyData replaces it, then
            // reruns the full load steps.
            signData.ResetDataDirty();
            InitWithEmptyData();
            OnDataLoadFinish();
        }

        public void AddGoldCount(BigInteger count)
        {
            // Only gains send CheckCoinCount, and they send it before the total changes. The total
            // never goes below 0, so 50 plus -80 gives 0.
            if (count > 0)
            {
                TSingleton<EventSystem>.S.Send(EventID.CheckCoinCount, count);
            }

            m_GoldCount += count;
            if (m_GoldCount < 0)
            {
                m_GoldCount = 0;
            }

            strCoins = m_GoldCount.ToString();
            SetDataDirty();
        }

        public void AddDiamont(int count)
        {
            // Only gains send CheckGemCount and play the diamond sound at volume 0.7.
            if (count > 0)
            {
                TSingleton<EventSystem>.S.Send(EventID.CheckGemCount, count);
                TMonoSingleton<AudioMgr>.S.SetVolume(TMonoSingleton<AudioMgr>.S.PlaySound("diamond"), 0.7f);
            }

            diamonds += count;
            // The total never goes below 0, so removing 10 from 4 diamonds leaves 0.
            if (diamonds <= 0)
            {
                diamonds = 0;
            }

            SetDataDirty();
        }

        public void AddPiggyCoins(BigInteger count)
        {
            m_PiggyCoins += count;
            if (m_PiggyCoins < 0)
            {
                m_PiggyCoins = 0;
            }
            // The cap comes from the current grade's TDGradeTable row and is applied after the 0
            // floor. With piggyMaxCoin 5000, 4800 + 500 is stored as 5000.
            BigInteger maxValue = new BigInteger(TDGradeTable.GetData(grade).piggyMaxCoin);
            if (m_PiggyCoins >= maxValue)
            {
                m_PiggyCoins = maxValue;
            }
            strPiggyCoins = m_PiggyCoins.ToString();
            SetDataDirty();
        }

        public void SetLastPlayTime(string time)
        {
            // Only a later time replaces the stored one. Both strings are parsed as long, and the
            // "0" that InitWithEmptyData stores lets the first real time pass the check.
            if (long.Parse(time) > long.Parse(lastPlayTimeString))
            {
                lastPlayTimeString = time;
                if (GetPassDay() > taskData.taskPassDay)
                {
                }
                SetDataDirty();
            }
        }

        public int GetPassDay()
        {
            DateTime firstDay = DateTime.Parse(fistStartTimeString);
            DateTime nowDay = DateTime.Now;
            // Counts calendar days from the first start to now: the difference in day-of-year,
            // plus the days between the two years' 1 January. First start on day 364 of a 365-day
            // year and now on day 2 of the next year gives 2 - 364 + 365 = 3.
            int day = nowDay.DayOfYear - firstDay.DayOfYear;
            if (nowDay.Year != firstDay.Year)
            {
                day += (new DateTime(nowDay.Year, 1, 1) - new DateTime(firstDay.Year, 1, 1)).Days;
            }
            return day;
        }

        /// <summary>
        /// Number of grade deaths since the last AddGrade. AddGrade clears it, and AddGradeDieCount
        /// clears it when it reaches 3.
        /// </summary>
        private int gradeDieCount = 0;

        public void AddGrade(int count)
        {
            gradeDieCount = 0;
            grade += count;
            if (grade >= 3)
            {
                TMonoSingleton<RateMgr>.S.RequestReview();
            }

            // Adding the negated current value brings experience back to 0 and sends the
            // experience events for the new grade.
            AddExp(-m_CurrentExpBigInter);
            TSingleton<EventSystem>.S.Send(EventID.UpdateGrade);

            if (count > 0)
            {
                TSingleton<EventSystem>.S.Send(EventID.CheckGradeCount);

                // WheelPanel opens on each promotion that lands on grade 2 or higher.
                if (grade > 1)
                {
                    TMonoSingleton<UIMgr>.S.OpenPanel(UIID.WheelPanel, 0);
                }

                // A PlayerPrefs key per grade, such as "AddGrade3", makes the AddGrade analytics
                // event fire once per grade on this device, and ResetData does not clear these
                // keys.
                if (PlayerPrefs.GetInt("AddGrade" + grade, 0) == 0)
                {
                    TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("AddGrade", grade.ToString());
                    PlayerPrefs.SetInt("AddGrade" + grade, 1);
                }
            }
            else
            {
                TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("ReduceGrade", grade.ToString());
            }

            SetDataDirty();
        }

        public void AddExp(BigInteger expCount)
        {
            m_CurrentExpBigInter += expCount;
            // Experience is capped at the current grade's needExp, and both events report whether
            // the cap is reached. With needExp 100 and current 90, adding 25 stores 100 and sends
            // true.
            BigInteger maxValue = new BigInteger(TDGradeTable.GetData(grade).needExp);
            if (m_CurrentExpBigInter >= maxValue)
            {
                m_CurrentExpBigInter = maxValue;
            }

            currentExp = m_CurrentExpBigInter.ToString();
            TSingleton<EventSystem>.S.Send(EventID.UpdateExp,m_CurrentExpBigInter >= maxValue);
            TSingleton<EventSystem>.S.Send(EventID.UpdateExpGuide, m_CurrentExpBigInter >=maxValue);
            SetDataDirty();
        }

        public void FlyGiftTrigger()
        {
            flyGiftTime = GameExtensions.GetTimeStamp();
            SetDataDirty();
        }

        /// <summary>
        /// Set by FylGiftChecker to either 1 or Define.FYL_GIFT_RATE.
        /// </summary>
        int m_RateReward = 1;

        public void FylGiftChecker()
        {
            if (string.IsNullOrEmpty(flyGiftTime))
            {
                m_RateReward = 1;
                return;
            }

            long currentTime = GameExtensions.GetSecFromTimestamps(flyGiftTime);
            // Within FYL_GIFT_TIME of the trigger the rate is FYL_GIFT_RATE. For example, 30
            // elapsed gives 5, and 46 gives 1.
            if (currentTime > Define.FYL_GIFT_TIME)
            {
                m_RateReward = 1;
            }
            else
            {
                m_RateReward = Define.FYL_GIFT_RATE;
            }
        }

        private void CheckDailyPara()
        {
            // Runs at most once per day index. A new day resets dailyDiamond and adds
            // FREE_WHEEL_COUNT, but AddWheelCount caps the total, so the count tops up to the
            // maximum rather than stacking.
            if (GetPassDay() > passDay)
            {
                dailyDiamond = Define.DAILY_DIAMOND_COUNT;
                AddWheelCount(Define.FREE_WHEEL_COUNT);
                passDay = GetPassDay();
                SetDataDirty();
            }
        }

        public int wheelDailyCount = Define.FREE_WHEEL_COUNT;

        public string wheelRecoverTimeStamp = "0";

        public void AddWheelCount(int count)
        {
            // A change that would go below zero is ignored completely, so 1 + (-2) leaves 1.
            if (wheelDailyCount + count >= 0)
            {
                wheelDailyCount += count;
            }

            // At or above the maximum, the count is capped and the recovery timer is cleared.
            // Below it, a timer starts only if none is already running.
            if (wheelDailyCount >= Define.FREE_WHEEL_COUNT)
            {
                wheelDailyCount = Define.FREE_WHEEL_COUNT;
                wheelRecoverTimeStamp = null;
            }
            else
            {
                if (string.IsNullOrEmpty(wheelRecoverTimeStamp))
                {
                    wheelRecoverTimeStamp = GameExtensions.GetTimeStamp();
                }
            }

            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.UpdateWheelCount);
        }

        public void WheelRecoverChecker()
        {
            if (wheelDailyCount < Define.FREE_WHEEL_COUNT)
            {
                if (!string.IsNullOrEmpty(wheelRecoverTimeStamp))
                {
                    long currentTime = GameExtensions.GetSecFromTimestamps(wheelRecoverTimeStamp);
                    // Whole recovery periods elapsed, so 1000 seconds gives 2. The timer then
                    // restarts from now, which drops the leftover 40 seconds.
                    long recoverCount = currentTime / Define.WHEEL_RECOVER_TIME;
                    if (recoverCount > 0)
                    {
                        wheelRecoverTimeStamp = GameExtensions.GetTimeStamp();
                        AddWheelCount((int)recoverCount);
                    }

                    TSingleton<EventSystem>.S.Send(EventID.UpdateWheelRecoverTime);
                }
            }
        }

        public long SpeedUpChecker()
        {
            // Time left until speedUpTimeStamp, floored at 0 once that time has passed, and cached
            // for GetSpeedUpLeftTime.
            m_SpeedUpLeftTime = GameExtensions.GetLeftFromTimestamp(speedUpTimeStamp);
            if (m_SpeedUpLeftTime < 0)
            {
                m_SpeedUpLeftTime = 0;
            }
            return m_SpeedUpLeftTime;
        }

        public void AddSpeedUpTime()
        {
            TSingleton<EventSystem>.S.Send(EventID.CheckSpeedUp);
            // With no speed-up active, the new end is now plus SPEED_UP_TIME. Otherwise
            // SPEED_UP_TIME is added to the current end, so purchases stack.
            if (SpeedUpChecker() <= 0)
            {
                speedUpTimeStamp = GameExtensions.GetTimeStampAfterSec(GameExtensions.GetTimeStamp(), Define.SPEED_UP_TIME);
            }
            else
            {
                speedUpTimeStamp = GameExtensions.GetTimeStampAfterSec(speedUpTimeStamp, Define.SPEED_UP_TIME);
            }
            SetDataDirty();
            TSingleton<TimerControllMgr>.S.AddSpeedTime();
        }

        public long GetSpeedUpLeftTime()
        {
            return m_SpeedUpLeftTime;
        }

        public void AddGradeDieCount()
        {
            // Each call clears experience. On the third call, the count restarts and GradePanel
            // opens, but only if guide 1 is finished and grade is above 0; otherwise the count
            // keeps growing.
            AddExp(-m_CurrentExpBigInter);
            gradeDieCount++;
            if (gradeDieCount >= 3 && TMonoSingleton<GuideMgr>.S.IsGuideFinish(1) && grade > 0)
            {
                gradeDieCount = 0;
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.GradePanel,true);
            }

            SetDataDirty();
        }
    }

    public class GridInfo : DataDirtyHandler
    {
        public int type;
        public int id;
        public int level;

        public GridInfo()
        {

        }

        public void SetGrid(int gridId,int gridType)
        {
            id = gridId;
            type = gridType;
            SetDataDirty();
        }

        /// <summary>
        /// Multicast delegate: each RegistAction call adds a subscriber, so registering the same
        /// method twice makes it run twice.
        /// </summary>
        Action m_UpdateInfo;
        public void RegistAction(Action cutomUpdateInfo)
        {
            m_UpdateInfo += cutomUpdateInfo;
        }

        //保存信息
        public void UpdateInfo(int targetLevel)
        {
            // Saves the level and marks the data dirty before running the registered callbacks, so
            // they see the new level.
            level = targetLevel;
            SetDataDirty();
            if (m_UpdateInfo != null)
            {
                m_UpdateInfo.Invoke();
            }
        }
    }

    public class SignData : DataDirtyHandler
    {
        public string firstStartTime=string.Empty;

        /// <summary>
        /// GameData day index of the last claimed sign-in; -1 means none has been claimed yet.
        /// </summary>
        public int passDay=-1;

        /// <summary>
        /// Counts claims starting from -1, so the first GetGift makes it 0.
        /// </summary>
        public int signId=-1;

        public SignData()
        {
            firstStartTime = System.DateTime.Now.ToLongDateString();
        }

        public void CheckPassDay()
        {
            int currentDay = DataClassHandler<GameData>.data.GetPassDay();

            // Opens SignPanel whenever the current day index is later than the last claimed day.
            if (currentDay > passDay)
            {
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.SignPanel);
            }
        }

        public bool isGetDaily()
        {
            return DataClassHandler<GameData>.data.GetPassDay() == passDay;
        }

        public void GetGift()
        {
            int currentDay = DataClassHandler<GameData>.data.GetPassDay();

            // Advances signId and records today's index, which makes isGetDaily true for the rest
            // of that day.
            signId++;
            passDay = currentDay;

            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.GetSignReward);
        }
    }

}
