/*
 * Drives one purchase button. SetHandler binds it to an UpgradeHandler, picks a shared
 * ButtonUpdater by the name in the handler's data, and decides whether the button costs coins or
 * diamonds, shows an ad, or is locked. Coin, plane-level and free-buy events, plus the handler's
 * price callback, all redraw it through UpdateUI. UpdateUI delegates the drawing to the updater
 * and then calls actionUpdateUI. Clicks go to the handler's ProcessClickAction.
 */
using UnityEngine;
using Ixberex;
using DG.Tweening;
using System;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class UpgradeButton : MonoBehaviour
	{
        //当Button需要刷新自己时
        public Action actionUpdateUI;
        /// <summary>
        /// Called only when ProcessClickAction returns a state other than FailClickState.None.
        /// </summary>
        public Action<FailClickState> actionClickSuccess;


        public Button btnAction;
        public Toggle togCostCoin;
        public Toggle togAd;
        public Toggle togCostDiamond;
        public Toggle togLock;

        public Text m_TxtPrice;
        public Image m_ImgIcon;
        public Text m_TxtDiamond;

        private ButtonState buttonState;
        public ButtonState ButtonState { get { return buttonState; } set { buttonState = value; } }

        UpgradeHandler m_Handler;
        ButtonUpdater m_BtnUpdater;
        int m_Id;
		public void SetHandler(UpgradeHandler handler,int id)
        {
            // Unregistering first means a reused button that gets SetHandler again still has
            // exactly one registration per event and one click listener.
            TSingleton<EventSystem>.S.UnRegister(EventID.FreeBuyPlane, FreeBuyPlane);
            TSingleton<EventSystem>.S.UnRegister(EventID.OnCoinsAdd, OnCoinsAdd);
            TSingleton<EventSystem>.S.UnRegister(EventID.UpdatePlaneBuyLevel, UpdatePlaneBuyLevel);
            btnAction.onClick.RemoveAllListeners();
            TSingleton<EventSystem>.S.Register(EventID.OnCoinsAdd, OnCoinsAdd);
            TSingleton<EventSystem>.S.Register(EventID.UpdatePlaneBuyLevel, UpdatePlaneBuyLevel);
            TSingleton<EventSystem>.S.Register(EventID.FreeBuyPlane, FreeBuyPlane);
            btnAction.onClick.AddListener(ClickBtnUpgrade);
            // Detaches from the previous handler's price event, so the old handler stops redrawing
            // this button.
            if (m_Handler != null)
            {
                m_Handler.On_ActionUpdatePrice -= OnUpdatePrice;
            }
            m_Id = id;
            m_Handler = handler;
            m_Handler.On_ActionUpdatePrice += OnUpdatePrice;

            // ButtonUpdater caches updaters by name, so buttons with the same updater name share
            // one instance.
            m_BtnUpdater = ButtonUpdater.GetUpdater(handler.data.buttonUpdater);
            buttonState = GetButtonState();
            // Applies any active free-buy state on top of the state just computed, before the
            // first redraw.
            FreeBuyPlane(0);
            UpdateUI();
        }

        /// <summary>
        /// Removes the three event registrations and the price callback, so neither the event
        /// system nor the handler keeps calling a destroyed button.
        /// </summary>
        void OnDestroy()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.FreeBuyPlane, FreeBuyPlane);
            TSingleton<EventSystem>.S.UnRegister(EventID.OnCoinsAdd, OnCoinsAdd);
            TSingleton<EventSystem>.S.UnRegister(EventID.UpdatePlaneBuyLevel, UpdatePlaneBuyLevel);
            if (m_Handler != null)
            {
                m_Handler.On_ActionUpdatePrice -= OnUpdatePrice;
            }
        }

        private void ClickBtnUpgrade()
        {
            FailClickState failClickState = m_Handler.ProcessClickAction(buttonState);
            if (failClickState != FailClickState.None)
            {
                if (actionClickSuccess != null)
                {
                    actionClickSuccess.Invoke(failClickState);
                }
            }
        }

        void OnUpdatePrice()
        {
            UpdateUI();
        }

        public void UpdateUI()
        {
            m_BtnUpdater.UpdateButtonUI(this, m_Handler);
            if (actionUpdateUI != null)
            {
                actionUpdateUI.Invoke();
            }
        }

        private void OnCoinsAdd(int key,params object[] para)
        {
            UpdateUI();
        }

        private void UpdatePlaneBuyLevel(int key, params object[] para)
        {
            buttonState = GetButtonState();
            UpdateUI();
        }

        private void FreeBuyPlane(int key, params object[] para)
        {
            if (togAd == null)
            {
                return;
            }
            if (TSingleton<TimerControllMgr>.S.FreeBuyPlane)
            {
                // During free buy, only the item whose ID is one less than the next plane level's
                // level_Buy_Cash becomes Ad. With maxPlaneLevel 9 and row 10's level_Buy_Cash 6,
                // that is item 5.
                if (m_Handler.Info.m_ItemID == TDCannonUnlockTable.GetData(DataClassHandler<GameData>.data.maxPlaneLevel+1).level_Buy_Cash-1)
                {
                    buttonState = ButtonState.Ad;
                    UpdateUI();
                }
            }
            else
            {
                buttonState = GetButtonState();
                UpdateUI();
            }
        }

        private ButtonState GetButtonState()
        {
            // A button without a lock toggle always costs coins.
            if (togLock == null)
            {
                return ButtonState.CostCoin;
            }

            // Tiers come from the next plane level's row. With level_Buy_Cash 6 and level_Buy_Star
            // 9, items 5 and below cost coins, 6 to 8 cost diamonds, and 9 and above are locked.
            if (m_Handler.Info.m_ItemID <= TDCannonUnlockTable.GetData(DataClassHandler<GameData>.data.maxPlaneLevel+1).level_Buy_Cash-1)
            {
                return ButtonState.CostCoin;
            }
            else if (m_Handler.Info.m_ItemID <= TDCannonUnlockTable.GetData(DataClassHandler<GameData>.data.maxPlaneLevel + 1).level_Buy_Star - 1)
            {
                return ButtonState.CostDiamond;
            }
            return ButtonState.Lock;
        }
    }
}
