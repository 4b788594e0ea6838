/*
 * Runs a panel where watching a rewarded ad grants Define.REWARD_DIAMOND diamonds, up to a daily
 * allowance kept in saved game data. Opening the panel fills in the reward text and the allowance
 * label. Each completed ad adds diamonds, decrements and saves the allowance, then refreshes the
 * label. Closing plays the hide animation, and the panel is closed once that animation ends.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class GetDiamondPanel : AbstractAnimPanel
	{
        [SerializeField]
        private Button m_BtnClose;
        [SerializeField]
        private Button m_BtnAd;
        [SerializeField]
        private Text m_TxtReward;
        [SerializeField]
        private Text m_BtnDes;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(HideSelfWithAnim);
			m_BtnAd.onClick.AddListener(ClickAd);
		}

        private void ClickAd()
        {
            GameExtensions.PlayAd(nameof(GetDiamondPanel), () =>
            {
                PlayerInfoMgr.AddDiamond(Define.REWARD_DIAMOND);
                // The counter holds the rewards left for the day. Saving right away keeps the
                // decrement even if the game exits before the next save.
                DataClassHandler<GameData>.data.dailyDiamond--;
                DataClassHandler<GameData>.Save();
                UpdateBtnDes();
            }, AdRewardType.RewardScene2);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            m_TxtReward.text = string.Format("+{0}", Define.REWARD_DIAMOND);
            UpdateBtnDes();
        }

        private void UpdateBtnDes()
        {
            m_BtnDes.text =
                $"{DataClassHandler<GameData>.data.dailyDiamond}/{Define.DAILY_DIAMOND_COUNT}";
            // At zero the ad button is disabled, so this panel cannot push the counter below zero;
            // e.g. "0/N" greys the button out.
            m_BtnAd.interactable = (DataClassHandler<GameData>.data.dailyDiamond > 0);
        }

        #region 动画回调
        
        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }

        #endregion
	}
}
