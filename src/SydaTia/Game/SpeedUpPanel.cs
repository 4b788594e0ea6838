/*
 * Speed-up dialog. It shows the remaining speed-up time from TimerControllMgr as text and a bar,
 * and grants more time either for SPEED_UP_COST diamonds or after a rewarded ad. While open, it
 * refreshes on UpdateSpeedUpTime events and re-checks its buttons on OnDiamondAdd events, so both
 * buttons follow the timer and the diamond balance.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class SpeedUpPanel : AbstractAnimPanel
    {
        [SerializeField]
        private Text m_TxtTime;
        [SerializeField]
        private Text m_TxtCost;

        [SerializeField]
        private Button m_BtnClose;
        [SerializeField]
        private Button m_BtnCost;
        [SerializeField]
        private Button m_BtnAd;
        [SerializeField]
        private Image m_ImgFill;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(HideSelfWithAnim);
            m_BtnCost.onClick.AddListener(()=>ClickGetSpeed(false));
            m_BtnAd.onClick.AddListener(ClickAd);
        }

        void ClickGetSpeed(bool isFree = false)
        {
            if (!isFree)
            {
                // Time is added only when the diamond deduction reports success.
                if (PlayerInfoMgr.AddDiamond(-Define.SPEED_UP_COST))
                {
                    DataClassHandler<GameData>.data.AddSpeedUpTime();
                }
            }
            else
            {
                DataClassHandler<GameData>.data.AddSpeedUpTime();
            }
        }

        void ClickAd()
        {
            GameExtensions.PlayAd("SpeedUpPanel", () =>
            {
                ClickGetSpeed(true);
            }, AdRewardType.RewardScene2);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            this.RegisterEvent<EventID>(EventID.UpdateSpeedUpTime, UpdateSpeedUpTime);
            this.RegisterEvent<EventID>(EventID.OnDiamondAdd, OnDiamondAdd);
            // Called directly so the display is correct before the first event arrives.
            UpdateSpeedUpTime(0);
            m_TxtCost.text = Define.SPEED_UP_COST.ToString();
        }

        public void UpdateSpeedUpTime(int key, params object[] para)
        {
            m_TxtTime.text = DateFormatHelper.FormatMaxUnitTimeOutTwo(TSingleton<TimerControllMgr>.S.LeftSpeedTime);
            // The fill is LeftSpeedTime divided by 60 * 30 = 1800. For example, 900 fills half the
            // bar, and 1800 or more fills it completely.
            m_ImgFill.fillAmount = (float) TSingleton<TimerControllMgr>.S.LeftSpeedTime / 60 / 30;
            CheckBtnState();
        }

        void OnDiamondAdd(int key, params object[] para)
        {
            CheckBtnState();
        }

        private void CheckBtnState()
        {
            // Both buttons stay usable only while LeftSpeedTime is at most 1650, and the paid one
            // also needs enough diamonds. For example, 1700 left disables both regardless of
            // diamonds.
            var flag = TSingleton<TimerControllMgr>.S.LeftSpeedTime <= 1650;
            m_BtnAd.interactable = flag;
            m_BtnCost.interactable = flag && PlayerInfoMgr.playerDiamond >= Define.SPEED_UP_COST;
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }
    }
}
