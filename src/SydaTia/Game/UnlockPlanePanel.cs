/*
 * Presents the plane at the player's highest plane level in a reveal sequence. The name drops from
 * triple size, then the icon does the same, then a firework effect plays and the speed and power
 * bars fill one after the other. The close and confirm buttons stay hidden until the last bar
 * finishes, and both hide the panel with its animation. Once hiding completes the panel closes
 * itself, and closing sends MoveTowerGuide.
 */
using Ixberex;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class UnlockPlanePanel : AbstractAnimPanel
	{
		[SerializeField] Image m_ImgIcon;
		[SerializeField] Text m_TxtName;
		[SerializeField] Image m_ImgSpeedFill;
		[SerializeField] Image m_ImgPowerFill;
		[SerializeField] Button m_BtnClose;
		[SerializeField] Button m_BtnConfirm;
		protected override void OnUIInit()
		{
			base.OnUIInit();
			m_BtnClose.onClick.AddListener(HideSelfWithAnim);
			m_BtnConfirm.onClick.AddListener(HideSelfWithAnim);
		}

		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);

			m_BtnClose.gameObject.SetActive(false);
			m_BtnConfirm.gameObject.SetActive(false);

			var tdPlaneHandler = DataClassHandler<GameData>.data.GetPlaneHandlerByLevel(DataClassHandler<GameData>.data.maxPlaneLevel);
			var tdPlane = tdPlaneHandler.data;
			m_TxtName.text = TDLanguageTable.Get(tdPlane.cannonName);

			Sprite icon = FindSprite(tdPlane.icon);

			// A missing icon replaces both the name and the icon with placeholder values.
			if (icon == null)
			{
				m_TxtName.text = "Mad Qin Fan";
				icon = FindSprite("surprise");
			}
			m_ImgIcon.sprite = icon;

			// The two bar targets come from the plane table for the same max level and are used as
			// fill amounts.
			float speedFill = TDPlaneTable.GetSpeedRercent(DataClassHandler<GameData>.data.maxPlaneLevel);
			float powerFill = TDPlaneTable.GetPowerPercent(DataClassHandler<GameData>.data.maxPlaneLevel);

			m_ImgIcon.transform.localScale = Vector3.zero;
			m_TxtName.transform.localScale = Vector3.zero;
			m_ImgSpeedFill.fillAmount = 0;
			m_ImgPowerFill.fillAmount = 0;
			m_TxtName.transform.localScale = Vector3.one * 3;
			m_TxtName.transform.DOScale(Vector3.one, 0.4f).SetEase(Ease.InSine).OnComplete(() =>
			  {
				  m_ImgIcon.transform.localScale = Vector3.one * 3;
				  m_ImgIcon.transform.DOScale(Vector3.one, 0.4f).SetEase(Ease.InSine).OnComplete(() =>
				  {
					  TMonoSingleton<EffectControl>.S.PlayUiEffect("Eff_firework", transform, GetComponent<DoozyUI.UIElement>(), 50);
					  m_ImgSpeedFill.DOFillAmount(speedFill, 0.3f).SetEase(Ease.InSine).OnComplete(() =>
					  {
						  m_ImgPowerFill.DOFillAmount(powerFill, 0.3f).SetEase(Ease.InSine).OnComplete(() =>
						  {
							  // The buttons appear only here, at the end of the nested chain, so
							  // the panel cannot be dismissed during the reveal.
							  m_BtnClose.gameObject.SetActive(true);
							  m_BtnConfirm.gameObject.SetActive(true);
						  });
					  });
				  });
			  });
		}

		protected override void OnPanelHideComplete()
		{
			base.OnPanelHideComplete();
			CloseSelfPanel();
		}

		protected override void OnClose()
		{
			base.OnClose();
			TSingleton<EventSystem>.S.Send(EventID.MoveTowerGuide);
		}
	}
}
