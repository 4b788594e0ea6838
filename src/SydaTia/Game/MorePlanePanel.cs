/*
 * Offers a rewarded ad that adds four random gift boxes to MergeMgr's box count. After the ad it
 * plays a sound and hides the panel, and the panel closes when the hide animation ends.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class MorePlanePanel : AbstractAnimPanel
	{
        [SerializeField]
        private Button m_BtnClose;
        [SerializeField]
        private Button m_BtnAd;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(HideSelfWithAnim);
			m_BtnAd.onClick.AddListener(ClickAd);
		}

        private void ClickAd()
        {
            //看完广告后生成4个随机礼盒
            GameExtensions.PlayAd(nameof(MorePlanePanel), () =>
            {
                TMonoSingleton<AudioMgr>.S.PlaySound("collect");
                CreateGiftPlane();
                HideSelfWithAnim(); 
            }, AdRewardType.RewardScene1);
        }

        private void CreateGiftPlane()
        {
            for (int i = 0; i < 4; i++)
            {
                // Each call draws a fresh random entry, so the four boxes may differ or repeat.
                TSingleton<MergeMgr>.S.AddGiftBoxCount(TDCannonBoxTable.GetRandomFreeAd());
            }
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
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
