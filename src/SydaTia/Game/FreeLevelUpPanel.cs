/*
 * Offers to raise one plane's level for watching an ad. Opening receives the grid and its
 * free-level row and shows the current and boosted plane icons. A completed ad applies the added
 * levels, closes the panel and reports the new level to GameData.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
	public class FreeLevelUpPanel : AbstractAnimPanel
	{
		[SerializeField] private Button m_BtnClose;
		[SerializeField] private Button m_BtnAd;
		[SerializeField] private Image m_ImgLeft;
		[SerializeField] private Image m_ImgRight;

		private GridInfo m_Info;
		private TDFreeLevelUp m_TdFreeLevel;

		protected override void OnUIInit()
		{
			base.OnUIInit();

			m_BtnClose.onClick.AddListener(HideSelfWithAnim);
			m_BtnAd.onClick.AddListener(ClickAd);
		}

		private void ClickAd()
		{
			GameExtensions.PlayAd("FreeLevelUp", () =>
			{
				m_Info.UpdateInfo(m_Info.level + m_TdFreeLevel.added_level);

				HideSelfWithAnim();

				// This runs after UpdateInfo, so the raised level is the one checked.
				DataClassHandler<GameData>.data.CheckMaxPlaneLevel(m_Info.level);
			}, AdRewardType.RewardScene1);
		}

		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);

			// args must hold a GridInfo and then a TDFreeLevelUp; any other order or type throws
			// on the cast.
			m_Info = ((GridInfo)(args[0]));
			m_TdFreeLevel = ((TDFreeLevelUp)(args[1]));

			m_ImgLeft.sprite = FindSprite(DataClassHandler<GameData>.data.GetPlaneHandlerByLevel(m_Info.level).data.icon, true);
			m_ImgRight.sprite = FindSprite(DataClassHandler<GameData>.data.GetPlaneHandlerByLevel(m_Info.level + m_TdFreeLevel.added_level).data.icon, true);
		}

		protected override void OnPanelHideBegin()
		{
			base.OnPanelHideBegin();
			CloseSelfPanel();
		}
	}
}
