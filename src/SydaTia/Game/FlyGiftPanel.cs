/*
 * Offers the fly-gift bonus for a diamond price. Opening shows the cost and the multiplier, and
 * paying calls GameData's FlyGiftTrigger before the panel animates closed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
	public class FlyGiftPanel : AbstractAnimPanel
	{
		[SerializeField] private Button m_BtnClose;
		[SerializeField] private Button m_BtnAd;
		[SerializeField] private Button m_BtnCost;
		[SerializeField] private Text m_TxtCostDiamond;
		[SerializeField] private Text m_TxtFlyGiftRate;

		protected override void OnUIInit()
		{
			base.OnUIInit();
			m_BtnClose.onClick.AddListener(HideSelfWithAnim);
			m_BtnCost.onClick.AddListener(() => ClickCollect());
			m_BtnAd.onClick.AddListener(ClickAd);
		}

		private void ClickCollect(bool isAd = false)
		{
			// AddDiamond with the negated cost returning false aborts without triggering; with
			// isAd true the payment step is skipped.
			if (!isAd && !PlayerInfoMgr.AddDiamond(-Define.FLY_GIFT_COST))
				return;
			DataClassHandler<GameData>.data.FlyGiftTrigger();

			HideSelfWithAnim();
		}

		private void ClickAd()
		{

		}

		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);
			m_TxtCostDiamond.text = Define.FLY_GIFT_COST.ToString();
			m_TxtFlyGiftRate.text = string.Format("X{0}", Define.FYL_GIFT_RATE);
		}

		protected override void OnPanelHideComplete()
		{
			base.OnPanelHideComplete();
			// Closing only after the hide animation finishes lets the animation play out first.
			CloseSelfPanel();
		}
	}
}
