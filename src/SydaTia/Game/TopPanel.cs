/*
 * Runs the top bar of the lottery screen: it shows the coin count, switches between the wheel and
 * card tabs, and routes the back, redeem, withdraw, gift and login buttons. Event handlers
 * registered in OnUIInit drive it from outside, and OnTopLottery opens the lottery view and picks
 * a tab. m_ToggleId remembers the last tab so that reopening restores it. m_TopPanelID records
 * whether the redeem sub panel is open, so that back closes that panel first instead of leaving
 * the lottery.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
using DoozyUI;
using DG.Tweening;

namespace SydaTia.Game
{
	public class TopPanel : AbstractAnimPanel
	{
		[SerializeField] GameObject m_ObjBtnsParent;
		[SerializeField] Text m_TxtGems;
		[SerializeField] Text m_TxtCashes;
		[SerializeField] Text m_TxtUsername;
		[SerializeField] Button m_BtnRedeem;
		[SerializeField] Button m_BtnWithDraw;
		[SerializeField] Button m_BtnLogin;
		[SerializeField] Button m_BtnBack;
		[SerializeField] List<Toggle> m_ToggleTags;

		[SerializeField] private Button m_BtnGift;
		[SerializeField] private Text m_TxtLeftGiftTime;

		private int m_TopPanelID = -1;
		/// <summary>
		/// Last opened tab; the wheel is the default when OnTopLottery gets no type.
		/// </summary>
		private UIID m_ToggleId = UIID.WheelPanel;
		protected override void OnUIInit()
		{
			m_BtnLogin.onClick.AddListener(OnClickLogin);
			m_BtnBack.onClick.AddListener(OnClickBack);
			m_BtnRedeem.onClick.AddListener(OnClickRedeem);
			m_BtnWithDraw.onClick.AddListener(OnClickWithDraw);
			m_BtnGift.onClick.AddListener(OnClickGift);

			// Both tab listeners need at least two toggles; with fewer, only an error is logged.
			if (m_ToggleTags.Count < 2)
			{
				Log.e("Tags error!");
			}
			else
			{
				m_ToggleTags[0].onValueChanged.AddListener(OnTagToggleSpin);
				m_ToggleTags[1].onValueChanged.AddListener(OnTagToggleCard);
			}
			TSingleton<EventSystem>.S.Register(EventID.OnTopLottery, OnTopLottery);
			TSingleton<EventSystem>.S.Register(SDKEventID.OnFBLoginEvent, OnFBLoginEvent);
			TSingleton<EventSystem>.S.Register(SDKEventID.OnFBRefreshPlayerInfoEvent, OnFBRefreshPlayerInfoHandler);
			TSingleton<EventSystem>.S.Register(EventID.OnBottomInfoShow, OnBottomInfoShow);
			TSingleton<EventSystem>.S.Register(EventID.OnTopInfoUpdate, OnTopInfoUpdate);
			TSingleton<EventSystem>.S.Register(EventID.OnBottomToggleLock, OnBottomToggleLock);
		}


		protected override void OnPanelOpen(params object[] param)
		{
			UpdateCoins();
			RefeshLoginState();
		}

		protected override void OnClose()
		{
			base.OnClose();
		}

		void UpdateCoins(int key = 0, params object[] param)
		{
			m_TxtCashes.text = DataClassHandler<GameData>.data.GetCoins().ToString();
		}

		void OnBottomInfoShow(int key, params object[] param)
		{
			UpdateCoins();
			if (param != null && param.Length > 0)
			{
				// The first argument must be a bool. True shows the coins and the bottom info,
				// while false hides only the bottom info and leaves the coins visible.
				bool show = (bool)param[0];
				if (show)
				{
					ShowSubElements("TopPanel_Coins");
					ShowSubElements("TopPanel_BottomInfo");
				}
				else
				{
					HideSubElements("TopPanel_BottomInfo");
				}
			}
		}

		void OnTopInfoUpdate(int key, params object[] param)
		{
			UpdateCoins(0);
		}

		void Update()
		{
		}
		void RefeshLoginState()
		{
		}

		void OnFBRefreshPlayerInfoHandler(int key, params object[] args)
		{
			RefeshLoginState();
		}

		void OnFBLoginEvent(int key, params object[] args)
		{
			TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(UIID.NetWaitingPanel);
			if (args == null || args.Length <= 0)
			{
				return;
			}
			bool succ = (bool)args[0];
			if (succ)
			{
			}
			else
			{
				TSingleton<FloatMessage>.S.ShowMsg("Login Failed");
			}
			RefeshLoginState();
		}

		void OnTopLottery(int key, params object[] args)
		{
			WorldUIPanel.S.customVisibleFlag = false;
			TMonoSingleton<AudioMgr>.S.isMusicEnable = false;
			OnBottomInfoShow(0, true);
			int type = -1;
			if (args != null && args.Length > 1)
			{
				// args[1] picks the tab by parity: an even type such as 2 opens the wheel tab, and
				// an odd one such as 3 opens the card tab.
				type = int.Parse(args[1].ToString());
				if (type % 2 == 0)
				{
					m_ToggleTags[0].isOn = true;
					m_ToggleTags[1].isOn = false;
					OnTagToggleSpin(true);
				}
				else
				{
					m_ToggleTags[1].isOn = true;
					m_ToggleTags[0].isOn = false;
					OnTagToggleCard(true);
				}
			}
			// With no type given, type stays -1 and the last opened tab is shown again.
			if (type < 0)
			{
				if (m_ToggleId == UIID.WheelPanel)
				{
					OnTagToggleSpin(true);
				}
				else
				{
					OnTagToggleCard(true);
				}
			}
			// Until the LOTTERY_GUIDE preference is set, the guide panel opens and the redeem
			// request in args[0] is ignored.
			if (PlayerPrefs.GetInt(Define.LOTTERY_GUIDE, 0) == 0)
			{
				TMonoSingleton<UIMgr>.S.OpenTopPanel(UIID.GuideWordsPanel, null, 0);
			}
			else
			{
				if (args != null && args.Length > 0)
				{
					bool showRedeem = (bool)args[0];
					if (showRedeem)
					{
						OnClickRedeem();
					}
				}
			}
		}

		void OnClickLogin()
		{
			TMonoSingleton<UIMgr>.S.OpenTopPanel(UIID.SignInPanel);
		}

		void OnClickGift()
		{
			TMonoSingleton<UIMgr>.S.OpenTopPanel(UIID.GiftRewardPanel,null, Define.GIFT_REWARD);
			
		}

		void OnClickBack()
		{
			// A negative ID means no redeem sub panel is open, so back leaves the lottery. Music
			// comes back, both tabs are told to close with the same values that the tab handlers
			// send, and an interstitial may play when no gameplay is running.
			if (m_TopPanelID < 0)
			{
				TMonoSingleton<AudioMgr>.S.isMusicEnable = true;
				//send top_cancel event to flip/wheel scripts!
				TSingleton<EventSystem>.S.Send(EventID.OnLotteryTagClose, 58);
				TSingleton<EventSystem>.S.Send(EventID.OnLotteryTagClose, 25);
				HideSubElements("TopPanel_Coins");
				HideSubElements("TopPanel_BottomInfo");
				if (TMonoSingleton<GameplayMgr>.S.isPlaying)
				{
				}
				else
				{
					PlayFlipInter();
				}
			}
			else
			{
				// Otherwise back only closes the sub panel by announcing its ID, and the next back
				// leaves the lottery.
				TSingleton<EventSystem>.S.Send(EventID.OnTopBack, m_TopPanelID);
				m_TopPanelID = -1;
			}
			WorldUIPanel.S.customVisibleFlag = true;
		}

		private void PlayFlipInter()
		{
			if (TSingleton<AdsMgr>.S.isNoAdsMode)
			{
				return;
			}
			AdDisplayer.Builder()
				.SetPlacementID(Define.AD_PLACEMENT_INTER)
				.Show("CancelLotteryInter");
		}

		public override BackKeyCodeResult OnBackKeyDown()
		{
			OnClickBack();
			return BackKeyCodeResult.PROCESS_AND_BLOCK;
		}

		private void OnClickRedeem()
		{
			OpenDependPanel(UIID.RedeemPanel, -1);
			HideSubElements("TopPanel_BottomInfo");
			// Marks the redeem sub panel as open so that the next back press takes the OnTopBack
			// branch.
			m_TopPanelID = 44;
		}

		private void OnClickWithDraw()
		{
			// The 10 coin threshold picks which panel opens, and the withdraw event is logged with
			// the coin count in both cases.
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

		private void OnTagToggleSpin(bool isOn)
		{
			if (isOn)
			{
				TSingleton<EventSystem>.S.Send(EventID.OnLotteryTagClose, 58);
				OpenDependPanel(UIID.WheelPanel, -2);
				ToggleCD();
				m_ToggleId = UIID.WheelPanel;
			}
		}

		private void OnTagToggleCard(bool isOn)
		{
			if (isOn)
			{
				TSingleton<EventSystem>.S.Send(EventID.OnLotteryTagClose, 25);
				OpenDependPanel(UIID.FlopGamePanel, -2);
				ToggleCD();
				m_ToggleId = UIID.FlopGamePanel;
			}
		}

		void ToggleCD()
		{
			if (m_ToggleTags == null)
			{
				return;
			}
			// Disables every tab toggle for 0.4 s after a switch, so no tab can be switched again
			// within that time.
			SetToggleState(false);
			this.CallWithDelay(() => { SetToggleState(true); }, 0.4f);
		}
		void SetToggleState(bool state)
		{
			m_ToggleTags.ForEach(p => { p.enabled = state; });
		}

		private void OnBottomToggleLock(int key, params object[] args)
		{
			if (args != null && args.Length > 0)
			{
				bool unlock = (bool)args[0];
				SetToggleState(unlock);
				// The same flag locks the back button, so the lottery cannot be left while the
				// tabs are locked.
				m_BtnBack.interactable = unlock;
			}
		}
	}
}
