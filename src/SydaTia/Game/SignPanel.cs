/*
 * Daily sign-in dialog. On init it gathers the SignPrefab day cells under the grid and gives each
 * its child index as its table id. On open and on every GetSignReward event, it swaps between the
 * claim buttons and the description text depending on whether today's gift was taken. Claiming
 * spawns diamonds for the next sign-in day, at 1x normally or 2x after an ad, then records the
 * gift and hides the panel.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class SignPanel : AbstractAnimPanel
    {
        [SerializeField]
        private Button m_BtnClose;
        [SerializeField]
        private Button m_BtnGetNormal;
        [SerializeField]
        private Button m_BtnAd;
        [SerializeField]
        private Transform m_Grid;
        [SerializeField]
        private GameObject m_ObjButtons;
        [SerializeField]
        private GameObject m_ObjDesTxt;

        private SignPrefab[] m_LstPrefab;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(HideSelfWithAnim);
            m_BtnGetNormal.onClick.AddListener(() => { ClickGet(1); });
            m_BtnAd.onClick.AddListener(ClickAd);
            m_LstPrefab = m_Grid.GetComponentsInChildren<SignPrefab>();
            for (int i = 0; i < m_LstPrefab.Length; i++)
            {
                m_LstPrefab[i].Init(i, this);
            }
            
        }

        void ClickGet(int rate = 1)
        {
            // The next day wraps around the table: with 7 rows, signId 6 gives row 0, and signId
            // -1 also gives row 0.
            var amount = TDSignTable.GetData((DataClassHandler<GameData>.data.signData.signId + 1) %
                                             TDSignTable.count).amountReward * rate;
            TMonoSingleton<SpawnMgr>.S.CreateDiamond(Vector3.zero, amount, amount);
            DataClassHandler<GameData>.data.signData.GetGift();
            HideSelfWithAnim();
        }

        void ClickAd()
        {
            GameExtensions.PlayAd("SignPanel", () =>
            {
                ClickGet(2);
            }, AdRewardType.RewardScene3);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            this.RegisterEvent<EventID>(EventID.GetSignReward, GetSignReward);
            GetSignReward(0);
        }

        void GetSignReward(int key, params object[] para)
        {
            // Once isGetDaily is true, both buttons are disabled and hidden, leaving only the
            // description visible.
            m_BtnGetNormal.interactable = !DataClassHandler<GameData>.data.signData.isGetDaily();
            m_BtnAd.interactable = !DataClassHandler<GameData>.data.signData.isGetDaily();
            m_ObjDesTxt.gameObject.SetActive(DataClassHandler<GameData>.data.signData.isGetDaily());
            m_ObjButtons.gameObject.SetActive(!DataClassHandler<GameData>.data.signData.isGetDaily());
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }
    }
}
