/*
 * Confirmation panel for an automatic merge. Paying Define.AUTOMERGE_COST diamonds or watching an
 * ad both reach ClickAutoMerge, which runs MergeMgr.AutoMerge and hides the panel with its
 * animation. The panel closes itself once the hide animation completes.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
namespace SydaTia.Game
{
    public class AutoMergePanel : AbstractAnimPanel
    {
        [SerializeField]
        private Button m_BtnClose;

        [SerializeField]
        private Button m_BtnCost;

        [SerializeField]
        private Button m_BtnAd;

        [SerializeField]
        private Text m_TxtCost;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnClose.onClick.AddListener(HideSelfWithAnim);
            m_BtnCost.onClick.AddListener(() =>
            {
                ClickAutoMerge();
            });
            m_BtnAd.onClick.AddListener(ClickAd);
        }

        private void ClickAutoMerge(bool isFree = false)
        {
            // The ad path passes isFree so no diamonds are taken. The paid path depends on the
            // cost button having been enabled only when the balance covered the cost.
            if (!isFree)
            {
                PlayerInfoMgr.AddDiamond(-Define.AUTOMERGE_COST);
            }
            TSingleton<MergeMgr>.S.AutoMerge();
            HideSelfWithAnim();
        }

        private void ClickAd()
        {
            GameExtensions.PlayAd("AutoMergePanel", () =>
            {
                ClickAutoMerge(true);
            }, AdRewardType.RewardScene2);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);

            var cost = Define.AUTOMERGE_COST;
            m_TxtCost.text = cost.ToString();
            // Checked only on open, so a balance change while the panel is shown leaves the button
            // state as it was.
            m_BtnCost.interactable = PlayerInfoMgr.playerDiamond >= cost;
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }
    }
}
