/*
 * Piggy-bank dialog. It fills a bar with the ratio of the player's piggy coins to the grade's
 * piggyMaxCoin, turns that ratio into a fraction to compute the coin reward, and shows the diamond
 * cost from the grade table. Paying diamonds and watching an ad both send CheckGetPiggyCount, add
 * the reward as coins, empty the piggy balance and hide the panel. The finished hide animation
 * closes it.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class PiggyPanel : AbstractAnimPanel
    {
        [SerializeField]
        private Button m_BtnClose;
        [SerializeField]
        private Text m_TxtCost;
        [SerializeField]
        private Text m_TxtReward;
        [SerializeField]
        private Image m_ImgFill;
        [SerializeField]
        private Button m_BtnCollect;
        [SerializeField]
        private Button m_BtnAd;

        private float m_FillPercent;
        private BigInteger m_Reward;
        private int m_Cost;
        
        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(HideSelfWithAnim);
            m_BtnCollect.onClick.AddListener(CollectReward);
            m_BtnAd.onClick.AddListener(ClickAd);
        }

        void ClickAd()
        {
            GameExtensions.PlayAd("PiggyPanel", () =>
            {
                TSingleton<EventSystem>.S.Send(EventID.CheckGetPiggyCount);
                PlayerInfoMgr.AddCoins(m_Reward);
                // Adding the negated balance sets the piggy coins to zero.
                PlayerInfoMgr.AddPiggyCoins(-PlayerInfoMgr.playerPiggyCoins);
                HideSelfWithAnim();
            }, AdRewardType.RewardScene2);
        }

        void CollectReward()
        {
            TSingleton<EventSystem>.S.Send(EventID.CheckGetPiggyCount);
            PlayerInfoMgr.AddDiamond(-m_Cost);
            PlayerInfoMgr.AddCoins(m_Reward);
            PlayerInfoMgr.AddPiggyCoins(-PlayerInfoMgr.playerPiggyCoins);
            HideSelfWithAnim();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            // While the panel is open, each OnPiggyCoinsAdd event recomputes the display, and the
            // direct call fills it once on open.
            this.RegisterEvent<EventID>(EventID.OnPiggyCoinsAdd, OnPiggyCoinsAdd);
            OnPiggyCoinsAdd(0);
        }

        void OnPiggyCoinsAdd(int key, params object[] para)
        {
            var max = new BigInteger(TDGradeTable.GetData(DataClassHandler<GameData>.data.grade).piggyMaxCoin);
            // Both BigIntegers pass through their string form to become doubles, so 300 of 1000
            // gives 0.3.
            m_FillPercent = (float)(double.Parse(PlayerInfoMgr.playerPiggyCoins.ToString()) / double.Parse(max.ToString()));
            var fenshu = GameExtensions.dicimalToFraction(m_FillPercent);
            // The reward is max scaled by the fraction's two parts: if 0.3 comes back as 3 and 10,
            // then 1000 * 3 / 10 = 300.
            m_Reward = max * int.Parse(fenshu[0]) / int.Parse(fenshu[1]);
            m_Cost = TDGradeTable.GetData(DataClassHandler<GameData>.data.grade).piggyCost;
            m_ImgFill.fillAmount = m_FillPercent;
            m_TxtReward.text = $"+{BigIntToShortHelper.BigToShortString(m_Reward, string.Empty, BigIntToShortHelper.ShortType.ShortLine)}";
            m_TxtCost.text = m_Cost.ToString();
            m_BtnCollect.interactable = PlayerInfoMgr.playerDiamond >= m_Cost;
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }
    }
}
