/*
 * Top bar with redeem and withdraw buttons and cash and gem texts, driven by its owner panel.
 * OnInit must run first to wire the buttons and store the panel, and OnOpen then registers for
 * cash-add events through that panel. Redeem opens the top panel and sends OnTopLottery. Withdraw
 * opens RedeemCashPanel below 10 coins, NetWaitingPanel otherwise, and logs the coin count as an
 * analytics event.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class TopStatsGroup : MonoBehaviour
    {
        [SerializeField] 
        private Button m_BtnRedeem;

        [SerializeField]
        private Button m_BtnWithdraw;

        [SerializeField] 
        private Text m_TxtCashes;

        [SerializeField]
        private Text m_TxtGems;

        private AbstractPanel m_Panel;

        public void OnInit(AbstractPanel panel)
        {
            m_BtnRedeem.onClick.AddListener(OnClickRedeem);
            m_BtnWithdraw.onClick.AddListener(OnClickWithDraw);

            m_Panel = panel;

            // Moves withdraw to the last sibling position, so it draws above its siblings in the
            // UI.
            m_BtnWithdraw.transform.SetAsLastSibling();
        }

        public void OnOpen()
        {
            m_Panel.RegisterEvent<EventID>(EventID.OnCashAdd, UpdateCoins);
            UpdateCoins(0);
        }

        public void OnClose()
        {

        }

        public void UpdateStats()
        {
            UpdateCoins(0);
        }

        void UpdateCoins(int key, params object[] param)
        {
        }

        void OnClickRedeem()
        {
            TMonoSingleton<UIMgr>.S.OpenTopPanel(UIID.TopPanel);
            TSingleton<EventSystem>.S.Send(EventID.OnTopLottery, true);
        }

        void OnClickWithDraw()
        {
            if (PlayerInfoMgr.playerCoins < 10)
            {
                TMonoSingleton<UIMgr>.S.OpenTopPanel(UIID.RedeemCashPanel);
            }
            else
            {
                TMonoSingleton<UIMgr>.S.OpenTopPanel(UIID.NetWaitingPanel);
            }
            TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("Withdraw", PlayerInfoMgr.playerCoins.ToString());
        }
    }
}
