/*
 * Base upgrade handler that ties one upgrade table row and its saved progress to price, value and
 * purchase logic. SetInfo must be called first. Subclasses override CalculatePrice, CalculateValue
 * and CheckBtnAvailiable, and the Price and Value getters recompute on every read.
 * ProcessClickAction pays with coins, diamonds or an ad. ClickButton then raises the level and
 * fires the level, price and value callbacks for listeners.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class UpgradeHandler
    {
        protected TDUpgradeItem m_Data;
        protected UpgradeInfo m_Info;

        protected float m_Value;
        /// <summary>
        /// The price is kept as a decimal string and parsed to a BigInteger by Price, so subclasses
        /// can store values too large for numeric fields.
        /// </summary>
        protected string m_Price = "0";

        public System.Action On_ActionUpdateValue;
        public System.Action On_ActionUpdatePrice;
        public System.Action<int> On_ActionUpdateLevel;

        public void SetInfo(TDUpgradeItem data, UpgradeInfo info)
        {
            // Subscribing here lets a global ForceUpdatePrice event recompute this handler's price
            // and notify its listener.
            TSingleton<EventSystem>.S.Register(EventID.ForceUpdatePrice, ForceUpdatePrice);
            m_Data = data;
            m_Info = info;
            // The price is computed before the value. Both calculations read m_Data and m_Info,
            // which is why those fields are assigned first.
            CalculatePrice();
            CalculateValue();
        }

        void ForceUpdatePrice(int key, params object[] para)
        {
            // Unlike FirePriceUpdateEvent, this recomputes the price even when no listener is
            // attached.
            CalculatePrice();
            if (On_ActionUpdatePrice != null)
            {
                On_ActionUpdatePrice();
            }
        }

        public BigInteger Price
        {
            get
            {
                CalculatePrice();
                return new BigInteger(m_Price);
            }
        }


        public float Value
        {

            get
            {
                CalculateValue();
                return m_Value;
            }
        }

        public virtual void FireValueUpdateEvent(ButtonState state = ButtonState.CostCoin)
        {
            if (On_ActionUpdateValue != null)
            {
                On_ActionUpdateValue();
            }
        }

        public void FirePriceUpdateEvent()
        {
            if (On_ActionUpdatePrice != null)
            {
                // The price is recomputed only when a listener is attached.
                CalculatePrice();
                On_ActionUpdatePrice();
            }
        }

        public TDUpgradeItem data
        {
            get
            {
                return m_Data;
            }
        }

        public UpgradeInfo Info
        {
            get
            {
                return m_Info;
            }
        }


        public FailClickState ProcessClickAction(ButtonState state)
        {
            switch (state)
            {
                case ButtonState.CostCoin:
                    // Availability is checked before paying and again after paying.
                    // AddCoins(-Price) must return true for the purchase to go ahead; a false
                    // result drops through to the check at the end.
                    if (CheckBtnAvailiable() && PlayerInfoMgr.AddCoins(-Price))
                    {
                        if (CheckBtnAvailiable())
                        {
                            TMonoSingleton<AudioMgr>.S.PlaySound("buy");
                            ClickButton();
                            return FailClickState.None;
                        }
                        else
                        {
                            return FailClickState.Max;
                        }
                    }
                    break;
                case ButtonState.CostDiamond:
                    // Diamond purchases charge the table's fixed starPrice, not the computed
                    // Price.
                    if (CheckBtnAvailiable() && PlayerInfoMgr.AddDiamond(-data.starPrice))
                    {
                        if (CheckBtnAvailiable())
                        {
                            TMonoSingleton<AudioMgr>.S.PlaySound("buy");
                            ClickButton(state);
                            return FailClickState.None;
                        }
                        else
                        {
                            return FailClickState.Max;
                        }
                    }
                    break;
                case ButtonState.Ad:
                    {
                        // An ad purchase returns None at once. The level-up happens only in the
                        // reward callback, which also clears the free plane flag.
                        GameExtensions.PlayAd("BuyPlane", () => {
                            TSingleton<TimerControllMgr>.S.FreeBuyPlane = false;
                            ClickButton(state);
                        }, AdRewardType.RewardScene1);
                    }
                    return FailClickState.None;
                default:
                    break;
            }
            // Reached when the payment or the first availability check failed. It returns
            // Currently if the item can still be bought, that is, the currency was short, and Max
            // otherwise.
            return CheckBtnAvailiable() ? FailClickState.Currently : FailClickState.Max;
        }

        /// <summary>
        /// Raises the item by one level, then refreshes the value, notifies price listeners and
        /// value listeners in that order, and counts the purchase toward the free level-up tally.
        /// </summary>
        public virtual void ClickButton(ButtonState state = ButtonState.CostCoin)
        {
            // The level listener is told only when the item was already above level 0, so a
            // purchase from level 0 to level 1 skips it.
            if (On_ActionUpdateLevel != null && m_Info.GetItemLevel() > 0)
            {
                On_ActionUpdateLevel(1);
            }
            m_Info.AddItemLevel(1);
            CalculateValue();
            FirePriceUpdateEvent();
            FireValueUpdateEvent(state);
            TSingleton<TimerControllMgr>.S.FreeLevelUpBuyCount += 1;
        }
        protected virtual void CalculateValue()
        {

        }

        protected virtual void CalculatePrice()
        {
            // By default the price is 0, so a base handler costs nothing.
            m_Price = "0";
        }

        public virtual bool CheckBtnAvailiable()
        {
            return true;
        }
    }
}
