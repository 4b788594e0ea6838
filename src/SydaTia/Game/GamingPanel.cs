/*
 * Drives the main in-game HUD. OnUIInit wires each button to open its panel and tells SpawnMgr
 * where the coin, piggy and diamond icons sit in scene space. OnPanelOpen subscribes to game
 * events and then calls each handler once, so the currency, grade, experience, auto-merge, task,
 * piggy, speed-up and sign displays start in sync; after that they refresh only when their events
 * fire. The task description strip has a single auto-hide timer handle, which SetTaskSubState
 * cancels before every change. FindGrid and FindShootGrid move guide markers over scene objects.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
	public class GamingPanel : AbstractAnimPanel
	{
		[SerializeField] private Button m_BtnOpenMore;

		[SerializeField] private Button m_BtnCloseMore;

		[SerializeField] private Button m_BtnAutoMerge;
		[SerializeField] private Image m_ImgAutoMergeFill;

		[SerializeField] private Image m_ImgGrade;
		[SerializeField] private Text m_TxtGradeCount;
		[SerializeField] private Image m_SliderExp;
		[SerializeField] private Toggle m_ToggleLevel;

		[SerializeField] private Text m_TxtCoin;
		[SerializeField] private Text m_TxtDiamond;
		[SerializeField] private UpgradeButton m_BtnBuyPlane;
		[SerializeField] private Button m_BtnDiamond;
		[SerializeField] private Image m_ImgDiamond;
		[SerializeField] private Button m_BtnGrade;
		[SerializeField] private Button m_BtnSetting;
		[SerializeField] private Image m_ImgSetting;
		[SerializeField] private Button m_BtnSign;
		[SerializeField] private Button m_BtnWheel;
		[SerializeField] private Button m_BtnSpeedUp;
		[SerializeField] private Image m_ImgSpeedFill;
		[SerializeField] private Button m_BtnShop;
		[SerializeField] private Button m_BtnPiggy;
		[SerializeField] private Image m_ImgCoin;
		[SerializeField] private Image m_ImgTaskWarning;

		[SerializeField] private Image m_ImgPiggyTips;
		[SerializeField] private Image m_ImgSignTips;

		//新手引导
		[SerializeField] private List<Transform> m_LstGuide;

		//提示文本
		[SerializeField] private Text m_TxtWaingBuy;

		//任务显示
		[SerializeField] private Button m_BtnTask;
		[SerializeField] private Text m_TxtDesTask;
		[SerializeField] private Image m_ImgFillTask;
		[SerializeField] private Text m_TxtReward;
		[SerializeField] private Image m_ImgTipsTask;

		//属性
		public Vector3 WheelBtnPos{
			// This is read live from the wheel button's transform each time it is accessed.
			get { return m_BtnWheel.transform.position; }
		}

		//变量
		private UpgradeHandler m_HandlerPlaneBuyLevel;

		/// <summary>
		/// Tracks whether the task description strip is currently shown; ClickTask toggles based on
		/// it.
		/// </summary>
		private bool m_TaskShowFlag = true;
		/// <summary>
		/// Holds the timer handle for the pending auto-hide of the task strip; it is -1 before any
		/// timer has been posted.
		/// </summary>
		private int m_IntHideTaskDes = -1;

		//按钮消息------------------------------------------
		protected override void OnUIInit()
		{
			base.OnUIInit();

			// Wheel and task start hidden here, but OnDiamondAdd, which runs on every open, then
			// sets wheel, sign and task visibility from the SignGuide preference.
			m_BtnWheel.gameObject.SetActive(false);
			m_BtnSign.gameObject.SetActive(true);
			m_BtnTask.gameObject.SetActive(false);
			m_BtnOpenMore.onClick.AddListener(() => { this.ShowSubElements("GamingPanel_More"); });
			m_BtnCloseMore.onClick.AddListener(() => { this.HideSubElements("GamingPanel_More"); });
			m_BtnAutoMerge.onClick.AddListener(() => { TMonoSingleton<UIMgr>.S.OpenPanel(UIID.AutoMergePanel); });
			m_BtnDiamond.onClick.AddListener(() => { TMonoSingleton<UIMgr>.S.OpenPanel(UIID.GetDiamondPanel); });
			m_BtnGrade.onClick.AddListener(() => { TMonoSingleton<UIMgr>.S.OpenPanel(UIID.GradePanel); });
			// DOKill runs first so rapid clicks don't stack rotations; each click turns the
			// settings icon a further 180 degrees over 0.8 seconds from its current angle.
			m_BtnSetting.onClick.AddListener(()=> { TMonoSingleton<UIMgr>.S.OpenPanel(UIID.SettingPanel); m_ImgSetting.transform.DOKill(); m_ImgSetting.transform.DORotate(m_ImgSetting.transform.eulerAngles + new Vector3(0f, 0f, 180f), 0.8f, RotateMode.FastBeyond360); });
			m_BtnSign.onClick.AddListener(() => { TMonoSingleton<UIMgr>.S.OpenPanel(UIID.SignPanel); });
			m_BtnWheel.onClick.AddListener(() => { TMonoSingleton<UIMgr>.S.OpenPanel(UIID.WheelPanel); });
			m_BtnSpeedUp.onClick.AddListener(() => { TMonoSingleton<UIMgr>.S.OpenPanel(UIID.SpeedUpPanel); });
			m_BtnShop.onClick.AddListener(() => { TMonoSingleton<UIMgr>.S.OpenPanel(UIID.ShopPanel); });
			m_BtnPiggy.onClick.AddListener(() => { TMonoSingleton<UIMgr>.S.OpenPanel(UIID.PiggyPanel); });
			m_BtnTask.onClick.AddListener(() => { ClickTask(); });

			// UI icon positions are converted once, at init, into gameplay-camera scene positions,
			// so coins, piggy coins and diamonds spawned in the scene fly toward the on-screen
			// icons.
			TMonoSingleton<SpawnMgr>.S.FlyCoinTarget = GameExtensions.UIPosToScenePos(TMonoSingleton<GameCamMgr>.S.gameplayCamera, TMonoSingleton<UIMgr>.S.uiRoot.uiCamera, m_ImgCoin.transform.position);
			TMonoSingleton<SpawnMgr>.S.FlyPiggyTarget = GameExtensions.UIPosToScenePos(TMonoSingleton<GameCamMgr>.S.gameplayCamera, TMonoSingleton<UIMgr>.S.uiRoot.uiCamera, m_BtnPiggy.transform.position);
			TMonoSingleton<SpawnMgr>.S.FlyDiamondTarget = GameExtensions.UIPosToScenePos(TMonoSingleton<GameCamMgr>.S.gameplayCamera, TMonoSingleton<UIMgr>.S.uiRoot.uiCamera, m_ImgDiamond.transform.position);
		}

		//界面初始化------------------------------------------
		//界面显示(不含动画)
		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);
			//事件委托初始化
			RegisterEvent<EventID>(EventID.UpdateGrade, UpdateGrade);
			RegisterEvent<EventID>(EventID.UpdateExp, UpdateExp);
			RegisterEvent<EventID>(EventID.OnCoinsAdd, OnCoinsAdd);
			RegisterEvent<EventID>(EventID.OnDiamondAdd, OnDiamondAdd);
			RegisterEvent<EventID>(EventID.UpdatePlaneBuyLevel, UpdatePlaneBuyLevel);
			RegisterEvent<EventID>(EventID.AutoMerge, AutoMerge);
			RegisterEvent<EventID>(EventID.OnPiggyCoinsAdd, OnPiggyCoinsAdd);
			RegisterEvent<EventID>(EventID.TaskStateChanged, TaskStateChanged);
			RegisterEvent<EventID>(EventID.OnTaskEventTrigger, OnTaskEventTrigger);
			RegisterEvent<EventID>(EventID.UpdateSpeedUpTime, UpdateSpeedUpTime);
			RegisterEvent<EventID>(EventID.GetSignReward, GetSignReward);

			UpdateGrade(0);
			// The bool passed is whether current experience already meets the grade's needExp,
			// compared as BigInteger so large values compare exactly.
			UpdateExp(0,
				new BigInteger(DataClassHandler<GameData>.data.currentExp) >=
				new BigInteger(TDGradeTable.GetData(DataClassHandler<GameData>.data.grade).needExp));
			OnCoinsAdd(0);
			OnDiamondAdd(0);
			// The single 0 reaches AutoMerge as para[0], so the button opens interactable with an
			// empty fill.
			AutoMerge(0, 0);
			UpdatePlaneBuyLevel(0);
			TaskStateChanged(0);
			OnTaskEventTrigger(0);
			OnPiggyCoinsAdd(0);
			UpdateSpeedUpTime(0);
			GetSignReward(0);

			// The warning text starts fully transparent; ShowTxt fades it in and out.
			m_TxtWaingBuy.color = new Color(m_TxtWaingBuy.color.r, m_TxtWaingBuy.color.g, m_TxtWaingBuy.color.b, 0f);

			// This shows the task strip and starts its auto-hide timer.
			SetTaskSubState(true);
		}

		private void GetSignReward(int key, params object[] para)
		{
			// The tip badge stays visible until today's sign-in reward has been claimed.
			m_ImgSignTips.gameObject.SetActive(!DataClassHandler<GameData>.data.signData.isGetDaily());
		}

		public void UpdateSpeedUpTime(int key, params object[] para)
		{
			// The fill is the remaining speed-up time divided by 1800; for example, 900 remaining
			// shows the fill half full.
			m_ImgSpeedFill.fillAmount = TSingleton<TimerControllMgr>.S.LeftSpeedTime / 1800f;
		}

		private void TaskStateChanged(int key, params object[] para)
		{
			TDTask tdTask = TDTaskTable.GetData(TSingleton<TaskMgr>.S.GetCurrentTask().id);
			m_TxtReward.text = string.Format("+{0}", tdTask.rewardValue);
			m_ImgFillTask.DOKill();
			// CheckComplete is used as a progress fraction: it is the fill target here, and a
			// value of 1 or more counts as complete for the claim tip.
			m_ImgFillTask.DOFillAmount(TSingleton<TaskMgr>.S.GetCurrentTask().CheckComplete(), 0.2f);
			// The task's des string is a format in which {0} receives the goal and {1} the current
			// count.
			m_TxtDesTask.text = string.Format(tdTask.des, TSingleton<TaskMgr>.S.GetCurrentTask().goal, TSingleton<TaskMgr>.S.GetCurrentTask().current);
			m_ImgTipsTask.gameObject.SetActive(TSingleton<TaskMgr>.S.GetCurrentTask().CheckComplete() >= 1f);
		}

		private void OnTaskEventTrigger(int key, params object[] para)
		{
			if (para != null &&
				para.Length > 0)
			{
				// The recorder comes from the event, yet the description's goal and current are
				// read from TaskMgr's current task.
				TaskRecorder taskRecorder = (TaskRecorder)para[0];

				m_ImgFillTask.DOKill();
				m_ImgFillTask.DOFillAmount(taskRecorder.CheckComplete(), 0.2f);
				m_TxtDesTask.text = string.Format(TDTaskTable.GetData(taskRecorder.id).des, TSingleton<TaskMgr>.S.GetCurrentTask().goal, TSingleton<TaskMgr>.S.GetCurrentTask().current);
				m_ImgTipsTask.gameObject.SetActive(taskRecorder.CheckComplete() >= 1f);
			}
		}

		private void OnPiggyCoinsAdd(int key, params object[] para)
		{
			// This is the ratio of piggy coins to the grade's piggyMaxCoin, both converted to
			// float through their string form; for example, 500 of 1000 gives 0.5.
			float scale = float.Parse(PlayerInfoMgr.playerPiggyCoins.ToString())/float.Parse((new BigInteger(TDGradeTable.GetData(DataClassHandler<GameData>.data.grade).piggyMaxCoin)).ToString());
			m_ImgPiggyTips.gameObject.SetActive(scale >= 1f);
			// Below capacity, each add pulses the button to 1.3x over 0.15 seconds and snaps it
			// back; once the piggy is full, only the tip badge shows.
			if (scale < 1f)
			{
				m_BtnPiggy.transform.DOKill();
				m_BtnPiggy.transform.localScale = Vector3.one;
				m_BtnPiggy.transform.DOScale(Vector3.one * 1.3f, 0.15f).OnComplete(() =>
				{
					m_BtnPiggy.transform.localScale = Vector3.one;
				});
			}
		}

		private void AutoMerge(int key, params object[] para)
		{
			if ((para != null) &&
				(para.Length > 0))
			{
				// para[0] is parsed through its string form and used directly as the fill amount;
				// the button accepts clicks only when that value is 0 or below.
				float time = float.Parse(para[0].ToString());

				m_BtnAutoMerge.interactable = time <= 0;
				m_ImgAutoMergeFill.DOKill();
				m_ImgAutoMergeFill.DOFillAmount(time, 0.1f);
			}
		}

		private void UpdateGrade(int key, params object[] para)
		{
			// The grade is shown as grade + 1, so grade 0 displays as 1.
			m_TxtGradeCount.text = (DataClassHandler<GameData>.data.grade + 1).ToString();
		}

		private void UpdateExp(int key, params object[] para)
		{
			if ((para != null) &&
				(para.Length > 0))
			{
				// para[0] must be a bool; when experience is enough, the toggle is switched off.
				bool isExpEnough = (bool)para[0];

				m_ToggleLevel.isOn = !isExpEnough;
			}

			// The experience fill is currentExp over the grade's needExp, parsed as floats; for
			// example, 150 of 300 fills halfway. This runs even when no arguments are passed.
			float expScale = float.Parse(DataClassHandler<GameData>.data.currentExp) / float.Parse(TDGradeTable.GetData(DataClassHandler<GameData>.data.grade).needExp);
			m_SliderExp.DOKill();
			m_SliderExp.DOFillAmount(expScale, 0.2f);
		}

		private void OnCoinsAdd(int key, params object[] para)
		{
			m_TxtCoin.text = BigIntToShortHelper.BigToShortString(PlayerInfoMgr.playerCoins, string.Empty, BigIntToShortHelper.ShortType.ShortLine);
		}

		private void OnDiamondAdd(int key, params object[] para)
		{
			bool showTask = false;

			// If the task button was inactive before this refresh, the task strip is shown again
			// with a new auto-hide timer, whatever the SignGuide check below decides.
			if (!m_BtnTask.gameObject.activeSelf)
			{
				showTask = true;
			}
			m_TxtDiamond.text = PlayerInfoMgr.playerDiamond.ToString();

			// Wheel, sign and task buttons appear only when the SignGuide preference equals 1;
			// this check runs on every diamond change as well as on open.
			m_BtnWheel.gameObject.SetActive(PlayerPrefs.GetInt("SignGuide", 0) == 1);
			m_BtnSign.gameObject.SetActive(PlayerPrefs.GetInt("SignGuide", 0) == 1);
			m_BtnTask.gameObject.SetActive(PlayerPrefs.GetInt("SignGuide", 0) == 1);
			TSingleton<EventSystem>.S.Send(EngineEventID.OnPanelUpdate);

			if(showTask)
				SetTaskSubState(true);
		}

		private void UpdatePlaneBuyLevel(int key, params object[] para)
		{
			// This looks up the unlock row after maxPlaneLevel; past the table's end it falls back
			// to the last row, found by count. The purchasable plane level is one below that row's
			// level_main, so a level_main of 4 gives level 3.
			TDCannonUnlock unlockTdData = TDCannonUnlockTable.GetData(DataClassHandler<GameData>.data.maxPlaneLevel + 1);
			if (unlockTdData == null)
				unlockTdData = TDCannonUnlockTable.GetData(TDCannonUnlockTable.count);

			int level = unlockTdData.level_main - 1;

			m_BtnBuyPlane.SetHandler(DataClassHandler<GameData>.data.GetPlaneHandlerByLevel(level), level);
			// ShowTxt is handed the button's FailClickState after a click.
			m_BtnBuyPlane.actionClickSuccess = ShowTxt;
		}

		private void ShowTxt(FailClickState state)
		{
			// Currently maps to the not-enough-money text and Max to the not-enough-grid text; any
			// other state keeps the previous text but still flashes it.
			if (state == FailClickState.Currently)
			{
				m_TxtWaingBuy.text = TDLanguageTable.Get("NotEnoughMoney");
			}
			else if (state == FailClickState.Max)
			{
				m_TxtWaingBuy.text = TDLanguageTable.Get("NotEnoughGrid");
			}
			
			m_TxtWaingBuy.DOKill();
			m_TxtWaingBuy.color = new Color(m_TxtWaingBuy.color.r, m_TxtWaingBuy.color.g, m_TxtWaingBuy.color.b, 0f);
			// Two yoyo loops fade the alpha from 0 to 1 and back, 0.15 seconds each way.
			m_TxtWaingBuy.DOFade(1f, 0.15f).SetLoops(2, LoopType.Yoyo);
		}

		protected override void OnPanelHideComplete()
		{
			base.OnPanelHideComplete();
			CloseSelfPanel();
		}

		public RectTransform FindShootGrid(string index)
		{
			// This moves guide marker 2 over the shoot grid's guide object by converting its scene
			// position into UI space.
			GameExtensions.ScenePosition2UIPosition(TMonoSingleton<GameCamMgr>.S.gameplayCamera, TMonoSingleton<UIMgr>.S.uiRoot.uiCamera, TSingleton<MergeMgr>.S.GetGridGuide(GridType.Shoot).transform.position, m_LstGuide[2]);
			return m_LstGuide[2].rectTransform();
		}

		public RectTransform FindGrid(string index)
		{
			List<GridItem> items = TSingleton<MergeMgr>.S.GetSameGridItem(true);
			// index is parsed as an integer that picks both the matching grid item and the guide
			// marker; non-numeric text throws, and m_LstGuide must have an entry at that index.
			int listIndex = int.Parse(index);
			// When there are fewer matching items than the index needs, the marker falls back to
			// the spawn grid's guide position.
			if ((items != null) &&
				items.Count > listIndex)
			{
				GameExtensions.ScenePosition2UIPosition(TMonoSingleton<GameCamMgr>.S.gameplayCamera, TMonoSingleton<UIMgr>.S.uiRoot.uiCamera, items[listIndex].transform.position, m_LstGuide[listIndex]);
			}
			else
			{
				GameExtensions.ScenePosition2UIPosition(TMonoSingleton<GameCamMgr>.S.gameplayCamera, TMonoSingleton<UIMgr>.S.uiRoot.uiCamera, TSingleton<MergeMgr>.S.GetGridGuide(GridType.Spwan).transform.position, m_LstGuide[listIndex]);
			}
			return m_LstGuide[listIndex].rectTransform();
		}

		private void ClickTask()
		{
			// Before the task is complete, a tap toggles the description strip; once complete, a
			// tap claims the daily reward and reopens the strip.
			if (TSingleton<TaskMgr>.S.GetCurrentTask().CheckComplete() < 1f)
			{
				SetTaskSubState(!m_TaskShowFlag);
			}
			else
			{
				TSingleton<TaskMgr>.S.GetReward(TaskType.Daily);
				SetTaskSubState(true);
			}
		}

		private void SetTaskSubState(bool isShow)
		{
			// Cancelling first keeps at most one pending hide timer, so showing the strip again
			// restarts the countdown instead of letting an older timer hide it early.
			TMonoSingleton<Timer>.S.Cancel(m_IntHideTaskDes);

			if (isShow)
			{
				m_TaskShowFlag = true;
				this.ShowSubElements("Gamingpanel_TaskDes");
				// This posts the auto-hide with 5f; its callback re-enters this method with false,
				// which hides the strip without posting another timer.
				m_IntHideTaskDes = TMonoSingleton<Timer>.S.Post2Scale(count => {
					SetTaskSubState(false);
				}, 5f);
			}
			else
			{
				m_TaskShowFlag = false;
				this.HideSubElements("Gamingpanel_TaskDes");
			}
		}
	}
}
