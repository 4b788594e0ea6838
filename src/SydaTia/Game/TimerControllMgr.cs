/*
 * Singleton that drives periodic game counters from one repeating timer callback set up by
 * StartTimeCheck. Each callback advances isInterReardy's counter and decrements the remaining
 * speed-up time. Once the max plane level is at least 1, it also runs GameData's gift and wheel
 * checks and the free box, fly gift, free plane buy, free level-up and free diamond counters. Each
 * counter advances only while its flag is false and sets the flag at its threshold; the public
 * setters let callers clear a flag so counting resumes.
 */
using UnityEngine;
using Ixberex;
namespace SydaTia.Game{
    public class TimerControllMgr : Ixberex.TSingleton<TimerControllMgr>{
        private bool m_FreeBox;
        private int m_FreeBoxCount;
        private bool m_IsShowFlyGift;
        public bool isInterReardy=false;
        public int interCount=0;
        private int m_FlyGiftCount;
        private bool m_FreeBuyPlaneAvailiable;
        public long LeftSpeedTime{
            get{
                return m_leftSpeedTime;
            }
        }
        /// <summary>
        /// Write-only; setting it false lets CreateFreeBox count toward another free box.
        /// </summary>
        public bool FreeBox{
            set{
                m_FreeBox = value;
            }
        }
        public bool FreeDiamond{
            get{ 
                return m_FreeDiamond;
            }
            set{
                m_FreeDiamond = value;
            }
        }
        private int m_FreeBuyCount;
        private bool m_FreeLevelUpAvaliable;
        public bool FreeLevelUpAvaliable{
            get{
                return m_FreeLevelUpAvaliable;
            }
            set{
                m_FreeLevelUpAvaliable = value;
            }
        }
        private int m_FreeLevelUpCount;
        private int m_FreeLevelUpBuyCount;
        public int FreeLevelUpBuyCount{
            get{
                return m_FreeLevelUpBuyCount;
            }
            set{
                m_FreeLevelUpBuyCount = value;
            }
        }
        private bool m_FreeDiamond;
        private int m_FreeDiamondCount;
        /// <summary>
        /// The setter broadcasts FreeBuyPlane on every assignment, even when the value does not
        /// change.
        /// </summary>
        public  bool FreeBuyPlane{
            get{ 
                return m_FreeBuyPlaneAvailiable; 
            }
            set{ 
                m_FreeBuyPlaneAvailiable = value;
                EventSystem.S.Send (EventID.FreeBuyPlane);
            }
        }
        public bool IsShowFlyGift{
            set{ 
                m_IsShowFlyGift = value;
            }
        }
        private TDGrade m_TdGrade;
        public void StartTimeCheck(){
            EventSystem.S.Register (EventID.UpdateGrade,UpDateGrade);
            // Called once directly so m_TdGrade is loaded before the first callback reads
            // diamondTime.
            UpDateGrade (0);
            // Starts available, so the free-buy counter only runs after something sets
            // FreeBuyPlane to false.
            m_FreeBuyPlaneAvailiable = true;
            // Seeds the remaining speed-up time from GameData's SpeedUpChecker.
            m_leftSpeedTime = DataClassHandler<GameData>.data.SpeedUpChecker ();
            TMonoSingleton<Timer>.S.Post2Scale (delegate(int count) {
                if (!isInterReardy)
                {
                    interCount++;
                }
                // After 45 counted callbacks the flag is set and the count restarts at 0; counting
                // pauses while the flag is true.
                if(interCount >= 45&&!isInterReardy)
                {
                    interCount = 0;
                    isInterReardy = true;
                }
                // Stops at 0 so the time never goes negative, yet the update event is still sent
                // on every callback.
                if (m_leftSpeedTime > 0) m_leftSpeedTime--;
                EventSystem.S.Send (EventID.UpdateSpeedUpTime);
                // Until a plane reaches level 1, the checks below are skipped and their counters
                // do not advance.
                if (DataClassHandler<GameData>.data.maxPlaneLevel < 1) {
                    return;
                }
                DataClassHandler<GameData>.data.FylGiftChecker ();
                DataClassHandler<GameData>.data.WheelRecoverChecker ();
                CreateFreeBox (count);
                FlyGiftChecker ();
                FreePlaneBuyChecker ();
                FreeLevelUpChecker ();
                FreeDiamondChecker ();
            }, 1, -1);
        }
        private void UpDateGrade(int key,params object[] para){
            m_TdGrade = TDGradeTable.GetData (DataClassHandler<GameData>.data.grade);
        }
        private void CreateFreeBox(int count){
            if (!m_FreeBox) {
                m_FreeBoxCount++;
                // The count resets only when AddNewPlane returns a grid; on null it stays at the
                // threshold and a box is tried again on each later callback.
                if (m_FreeBoxCount >= Define.FREE_BOX_TIME) {
                    var grid = TSingleton<MergeMgr> .S.AddNewPlane (TDCannonBoxTable.GetRandomFreeLevel (), -1, GridType.Spwan, BoxType.Free, false);
                    if (grid != null) {
                        m_FreeBoxCount = 0;
                        m_FreeBox = true;
                    }
                }
            }
        }
        private void FlyGiftChecker(){
            if (!m_IsShowFlyGift) {
                m_FlyGiftCount++;
                // After 45 counted callbacks one fly gift spawns, and counting stops until
                // IsShowFlyGift is set false.
                if (m_FlyGiftCount >= 45) {
                    m_IsShowFlyGift = true;
                    m_FlyGiftCount = 0;
                    TMonoSingleton<SpawnMgr> .S.SpawnFlyGift ();
                }
            }
        }
        private void FreePlaneBuyChecker(){
            if(!m_FreeBuyPlaneAvailiable){
                m_FreeBuyCount++;
                if(m_FreeBuyCount>=60){
                    // Subtracting 60 leaves 0 here, since the check fires the moment the count
                    // reaches 60.
                    m_FreeBuyCount -= 60;
                    m_FreeBuyPlaneAvailiable = true;
                    EventSystem.S.Send (EventID.FreeBuyPlane);
                }
            }
        }
        private void FreeLevelUpChecker(){
            if (!m_FreeLevelUpAvaliable) {
                m_FreeLevelUpCount++;
                // Needs more than 30 counted callbacks and at least 5 buys; if buys fall short,
                // the time count keeps rising, so the fifth buy sets the flag on the next
                // callback.
                if(m_FreeLevelUpCount>30&&m_FreeLevelUpBuyCount>=5){
                    m_FreeLevelUpBuyCount = 0;
                    m_FreeLevelUpCount = 0;
                    m_FreeLevelUpAvaliable = true;
                }
            }
        }
        private void FreeDiamondChecker(){
            if (!m_FreeDiamond) {
                m_FreeDiamondCount++;
                // Strictly greater: with diamondTime 10 the flag is set on the 11th counted
                // callback.
                if(m_FreeDiamondCount>m_TdGrade.diamondTime){
                    m_FreeDiamondCount = 0;
                    m_FreeDiamond = true;
                }
            }
        }
        private long m_leftSpeedTime;
        /// <summary>
        /// Stacks Define.SPEED_UP_TIME on any time still left and announces the new value.
        /// </summary>
        public void AddSpeedTime(){
            m_leftSpeedTime += Define.SPEED_UP_TIME;
            EventSystem.S.Send (EventID.UpdateSpeedUpTime);
        }
    }
}
