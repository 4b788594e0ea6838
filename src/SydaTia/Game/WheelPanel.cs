/*
 * Runs the prize wheel. The segments are laid out once from TDWheelTable, and a spin can be paid
 * for with diamonds, taken with a daily ad chance, or taken for free when the panel opens in the
 * Free state. m_IsWheel blocks closing and every spin button while the wheel turns. The completion
 * callback pays the reward through a named handler and may then switch the panel from the Free
 * state to the Ad state.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
namespace SydaTia.Game
{
	public class WheelPanel : AbstractAnimCustomPanel
	{
		[SerializeField] Button m_BtnClose;
		[SerializeField] Button m_BtnDraw;
		[SerializeField] Text m_TxtDrawCost;
		[SerializeField] Button m_BtnAd;
		[SerializeField] Button m_BtnFreeChance;
		[SerializeField] GameObject m_ObjWheelBase;
		[SerializeField] Transform m_WheelParent;
		[SerializeField] Transform m_BgTrans;
		[SerializeField] Text m_WheelCount;
		[SerializeField] Text m_TxtRecoverTime;
		[SerializeField] GameObject m_ObjFreeChance;
		[SerializeField] GameObject m_ObjAd;

		private bool m_IsWheel = false;
		private float m_Offect = 0f;
		private WheelState m_State;
		protected override void OnUIInit()
		{
			base.OnUIInit();
			// The GamingPanel must already exist, because the cast result is used without a check.
			m_InitPos = (TMonoSingleton<UIMgr>.S.FindPanel(UIID.GamingPanel) as GamingPanel).WheelBtnPos;


			InitWheelBg();
			m_BtnClose.onClick.AddListener(OnClickClose);
			m_BtnDraw.onClick.AddListener(OnClickDraw);
			m_BtnAd.onClick.AddListener(OnClickAd);
			m_BtnFreeChance.onClick.AddListener(ClickFreeChance);
		}

		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);
			if (args != null && args.Length > 0)
			{
				// args[0] must be a boxed int; without arguments the panel opens in the Ad state.
				m_State = (WheelState)((int)args[0]);
			}
			else
			{
				m_State = WheelState.Ad;
			}
			UpdateUI(m_State);
			this.RegisterEvent(EventID.UpdateWheelCount, UpdateWheelCount);
			this.RegisterEvent(EventID.OnDiamondAdd, OnDiamondAdd);
			this.RegisterEvent(EventID.UpdateWheelRecoverTime, UpdateWheelRecoverTime);
			UpdateWheelCount(0);
			OnDiamondAdd(0);
			UpdateWheelRecoverTime(0);
			m_TxtDrawCost.text = Define.WHEEL_COST.ToString();
		}

		private void UpdateUI(WheelState state)
		{
			m_ObjFreeChance.gameObject.SetActive(state == WheelState.Free);
			m_ObjAd.gameObject.SetActive(state == WheelState.Ad);
		}

		void UpdateWheelRecoverTime(int key, params object[] para)
		{
			m_TxtRecoverTime.gameObject.SetActive(DataClassHandler<GameData>.data.wheelDailyCount < Define.FREE_WHEEL_COUNT);
			if (!string.IsNullOrEmpty(DataClassHandler<GameData>.data.wheelRecoverTimeStamp))
			{
				// Shows the seconds left until recovery, which is WHEEL_RECOVER_TIME minus the
				// seconds elapsed since the stored timestamp.
				m_TxtRecoverTime.text = DateFormatHelper.FormatMaxUnitTimeOutTwo(Define.WHEEL_RECOVER_TIME - GameExtensions.GetSecFromTimestamps(DataClassHandler<GameData>.data.wheelRecoverTimeStamp));
			}
		}
		void OnDiamondAdd(int key, params object[] para)
		{
			m_BtnDraw.interactable = PlayerInfoMgr.playerDiamond >= Define.WHEEL_COST;
		}
		void UpdateWheelCount(int key, params object[] para)
		{
			m_BtnAd.interactable = DataClassHandler<GameData>.data.wheelDailyCount > 0;
			m_WheelCount.text = $"{TDLanguageTable.Get("FreeChance")}（{DataClassHandler<GameData>.data.wheelDailyCount}/{Define.FREE_WHEEL_COUNT}）";
		}

		private void Update()
		{
			if (!m_IsWheel)
			{
			}
		}


		void OnClickClose()
		{
			if (!m_IsWheel)
			{
				OnAnimClose();
			}
		}

		void OnClickDraw()
		{
			if (m_IsWheel)
			{
				return;
			}
			// The spin starts only if the diamond charge succeeds.
			if (PlayerInfoMgr.AddDiamond(-Define.WHEEL_COST))
			{
				CheckWheel();
			}
		}

		void OnClickAd()
		{
			if (m_IsWheel)
			{
				return;
			}
			if (DataClassHandler<GameData>.data.wheelDailyCount <= 0)
			{
				return;
			}
			GameExtensions.PlayAd(nameof(WheelPanel), () =>
			{
				// A daily chance is spent only inside the ad callback, so an ad that never calls
				// back costs nothing.
				DataClassHandler<GameData>.data.AddWheelCount(-1);
				CheckWheel();
			},
			AdRewardType.RewardScene2);
		}

		void ClickFreeChance()
		{
			if (m_IsWheel)
			{
				return;
			}
			m_ObjFreeChance.gameObject.SetActive(false);
			CheckWheel(true);
		}

		void CheckWheel(bool free = false)
		{
			Wheel(free);
		}

		void InitWheelBg()
		{
			// Segment i sits at i * 360 / count degrees; with 8 rows, each segment spans 45
			// degrees.
			float deltaRot = 360f / TDWheelTable.count;
			for (int i = 0; i < TDWheelTable.count; i++)
			{
				var wheelObj = Instantiate(m_ObjWheelBase, m_WheelParent);
				wheelObj.transform.localPosition = Vector3.zero;
				wheelObj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, deltaRot * i + m_Offect));
				var data = TDWheelTable.GetData(i);
				wheelObj.GetComponent<WheelObjBase>().UpdateUI(data, this);
			}
		}

		void Wheel(bool free)
		{
			m_IsWheel = true;
			float deltaRot = 360f / TDWheelTable.count;
			int rewardId = TSingleton<WheelMgr>.S.GetRandamRewardId();
			var eulerZ = m_BgTrans.eulerAngles.z;
			// The target is six full turns minus the reward segment's layout angle, so that
			// segment's offset is undone at rest. With 8 segments and rewardId 3, the target is
			// 2160 - 135 = 2025 degrees, which comes to rest at -135.
			m_BgTrans.DORotate(new Vector3(0, 0, 360 * 6 - (rewardId * deltaRot) - m_Offect), 4.5f, RotateMode.FastBeyond360).OnUpdate(() =>
			{
				var currentEulerZ = m_BgTrans.eulerAngles.z;
				float deltaEulerZ = 0.0f;
				// Measures rotation since the last tick across the 360 degree wrap: going from 350
				// to 10 gives (360 - 350) + 10 = 20. Each time 35 degrees have built up, the spin
				// sound plays and the reference angle resets.
				if (currentEulerZ >= eulerZ)
				{
					deltaEulerZ = currentEulerZ - eulerZ;
				}
				else
				{
					deltaEulerZ = (360.0f - eulerZ) + currentEulerZ;
				}

				if (deltaEulerZ >= 35.0f)
				{
					eulerZ = m_BgTrans.eulerAngles.z;
					TMonoSingleton<AudioMgr>.S.PlaySound("spin");
				}
			}).OnComplete(() =>
			{
				var data = TDWheelTable.GetData(rewardId);
				TSingleton<HandlerMgr>.S.GetHandlerByName(data.handlerName).handler(data.amount);
				m_IsWheel = false;
				WheelComplete();
				TMonoSingleton<AudioMgr>.S.PlaySound("collect");

				TSingleton<EventSystem>.S.Send(EventID.CheckWheelCount);
				// Only free spins end with an interstitial.
				if (free)
				{
					AdDisplayer.Builder()
					.SetPlacementID(Define.AD_PLACEMENT_INTER)
					.Show("WheelInter");
				}
			}).SetEase(Ease.InOutCubic);
		}

		private void WheelComplete()
		{
            if (m_State is WheelState.Free)
            {
                // A free spin can be used once. Afterwards the panel drops to the Ad state, and it
                // closes outright if no daily chance is left and there are too few diamonds for a
                // paid spin.
                if (DataClassHandler<GameData>.data.wheelDailyCount <= 0 && PlayerInfoMgr.playerDiamond < Define.WHEEL_COST)
                {
                    OnAnimClose();
                }
                m_State = WheelState.Ad;
                UpdateUI(m_State);
            }
        }
	}
}
