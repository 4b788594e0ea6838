/*
 * Reward dialog with ad, get and close buttons. Close plays the hide animation, and when it
 * finishes the panel closes itself.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class TaskDoublePanel : AbstractAnimPanel
    {
        [SerializeField]
        private Image m_ImgReward;
        [SerializeField]
        private Text m_TxtReward;
        [SerializeField]
        private Button m_BtnAd;
        [SerializeField]
        private Button m_BtnGet;
        [SerializeField]
        private Button m_BtnClose;

        private TaskRecorder m_Task;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnAd.onClick.AddListener(ClickAd);
            // The lambda wraps GetReward so it runs with its default rate of 1.
            m_BtnGet.onClick.AddListener(() => { GetReward(); });
            m_BtnClose.onClick.AddListener(HideSelfWithAnim);
        }

        void ClickAd()
        {
        }

        void GetReward(int rate = 1)
        {
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
        }
        

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }
    }
}
