/*
 * Offline-earnings dialog. On open, args[0] holds a timestamp, and the panel counts the seconds
 * since then, caps them at 5 × 3600 = 18000, and multiplies by MergeMgr's GetDmg to get the coin
 * reward. The close button pays that reward once. The diamond button pays double after a
 * successful diamond deduction, and a finished ad pays triple. Each payout starts the hide
 * animation, whose completion closes the panel, and OnClose spawns a coin effect.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class OffPanel : AbstractAnimPanel
    {
        [SerializeField]
        private Text m_TxtReward;
        [SerializeField]
        private Button m_BtnClose;
        [SerializeField]
        private Button m_BtnCollect;
        [SerializeField]
        private Button m_BtnAd;
        [SerializeField]
        private Text m_TxtCostDiamond;

        /// <summary>
        /// Set in OnPanelOpen and read by every payout. For example, GetDmg 40 with an 8-hour gap
        /// capped to 18000 seconds gives 720000.
        /// </summary>
        private BigInteger m_Reward;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(() => { GetReward(1); });
            m_BtnCollect.onClick.AddListener(CostDiamond);
            m_BtnAd.onClick.AddListener(ClickAd);
        }

        void GetReward(int rate)
        {
            PlayerInfoMgr.AddCoins(m_Reward * rate);
            HideSelfWithAnim();
        }

        void CostDiamond()
        {
            // AddDiamond is called with a negative amount, and the doubled reward is paid only
            // when it returns true.
            if (PlayerInfoMgr.AddDiamond(-Define.OFF_COST_DIAMOND))
            {
                GetReward(2);
            }
        }

        void ClickAd()
        {
            GameExtensions.PlayAd("OffPanel", () =>
            {
                GetReward(3);
            }, AdRewardType.RewardScene3);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            var timeStamp = args[0].ToString();
            m_TxtCostDiamond.text = Define.OFF_COST_DIAMOND.ToString();
            m_BtnCollect.interactable = PlayerInfoMgr.playerDiamond >= Define.OFF_COST_DIAMOND;
            var second = GameExtensions.GetSecFromTimestamps(timeStamp);
            if (second >= 5 * 3600)
            {
                second = 5 * 3600;
            }
            m_Reward = TSingleton<MergeMgr>.S.GetDmg() * second;
            m_TxtReward.text = $"+{BigIntToShortHelper.BigToShortString(m_Reward, string.Empty, BigIntToShortHelper.ShortType.ShortLine)}";
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }

        protected override void OnClose()
        {
            base.OnClose();
            TMonoSingleton<SpawnMgr>.S.CreateCoins(Vector3.zero, 10, 0, CoinType.Coin);
        }
    }
}
