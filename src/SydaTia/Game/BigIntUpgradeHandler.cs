/*
 * Upgrade handler for buying planes. Each purchase places a new plane on the merge grid. The coin
 * price grows geometrically with the purchase level and is also scaled by a global tower price
 * rate, using BigInteger so that large prices do not overflow. After a plane is placed, the
 * handler may open a free level-up panel, and if it does not, it may show an interstitial ad.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class BigIntUpgradeHandler : UpgradeHandler
    {
        protected float m_EffectValue;
        protected BigInteger m_UpdatePrice;

        public float effectValue
        {
            get
            {
                return m_EffectValue;
            }
        }

        public BigInteger updatePrice
        {
            get
            {
                return m_UpdatePrice;
            }
        }

        protected override void CalculateValue()
        {
        }

        protected override void CalculatePrice()
        {
            // The float priceRate raised to the item level is turned into a numerator/denominator
            // string pair, so the multiplication itself can stay in integer arithmetic; the global
            // tower rate is split the same way.
            string[] levelStr = GameExtensions.dicimalToFraction(Mathf.Pow(float.Parse(m_Info.GetData().priceRate, System.Globalization.CultureInfo.InvariantCulture), m_Info.GetItemLevel()));
            string[] allStr = GameExtensions.dicimalToFraction(TMonoSingleton<TowerMgr>.S.PriceRate);
            // Each multiply comes before its divide, and BigInteger division truncates. For
            // example, initPrice 100 with a level fraction of 9/4 and a global fraction of 1/1
            // gives 100*9/4*1/1 = 225. Each fraction part must fit in an int, or int.Parse throws.
            m_Price = ((new BigInteger(m_Info.GetData().initPrice) * int.Parse(levelStr[0])) / int.Parse(levelStr[1])
                * int.Parse(allStr[0]) / (int.Parse(allStr[1]))).ToString();
        }

        public override void FireValueUpdateEvent(ButtonState state = ButtonState.CostCoin)
        {
            base.FireValueUpdateEvent(state);
            // A null result means no plane was placed, and then none of the events, the sound or
            // the ad below run.
            var info = TSingleton<MergeMgr>.S.AddNewPlane(Info.m_ItemID, -1);
            if (info != null)
            {
                if (state == ButtonState.CostDiamond)
                {
                    // Diamond purchases also trigger the gem tower check, in addition to the
                    // ordinary tower count check.
                    TSingleton<EventSystem>.S.Send(EventID.CheckGemTowerCount);
                }
                TSingleton<EventSystem>.S.Send(EventID.CheckTowerCount);
                TMonoSingleton<AudioMgr>.S.PlaySound("put_down_2");
                // CalFreeLevelUp is evaluated first and always consumes its flag. The interstitial
                // then shows only if no free level-up panel opened, interstitials are enabled,
                // grade is at least 2, the plane was paid in coins and the interstitial timer is
                // ready.
                if(CalFreeLevelUp(info) == false && TMonoSingleton<GameplayMgr>.S.isShowInter && DataClassHandler<GameData>.data.grade >= 2 && state == ButtonState.CostCoin && TSingleton<TimerControllMgr>.S.isInterReardy)
                {
                    AdDisplayer
                        .Builder()
                        .SetOnAdShowResultCallback((shown, clicked, rewarded, placement) =>
                        {
                            // Whatever the ad result, the interstitial timer is disarmed and its
                            // count is reset.
                            TSingleton<TimerControllMgr>.S.isInterReardy = false;
                            TSingleton<TimerControllMgr>.S.interCount = 0;
                        })
                        .SetPlacementID(Define.AD_PLACEMENT_INTER)
                        .Show("BuyPlaneInter");
                }
            }
        }
        /// <summary>
        /// Consumes the one-shot free level-up flag on every call, even when the roll fails. It
        /// then rolls against the chance stored for the gap between the highest plane level and the
        /// new plane's level.
        /// </summary>
        bool CalFreeLevelUp(GridInfo info)
        {
            if(!TSingleton<TimerControllMgr>.S.FreeLevelUpAvaliable) return false;
            TSingleton<TimerControllMgr>.S.FreeLevelUpAvaliable = false;
            // For example, a max plane level of 10 and a new plane at level 4 look up entry 6.
            var singleLevel = DataClassHandler<GameData>.data.maxPlaneLevel - info.level;
            var data = TDFreeLevelUpTable.GetData(singleLevel);
            if (data == null)
            {
                // A gap with no entry falls back to the entry at count - 1.
                data = TDFreeLevelUpTable.GetData(TDFreeLevelUpTable.count - 1);
            }
            var rate = RandomHelper.Range(0, 100);
            // Only a roll below the entry's rate opens the panel and returns true; the panel
            // receives the grid slot and the entry.
            if (rate < data.rate)
            {
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.FreeLevelUpPanel, info, data);
                return true;
            }
            return false;
            
        }
        public override bool CheckBtnAvailiable()
        {
            // Buying is allowed only while the merge manager reports enough free grid room.
            return TSingleton<MergeMgr>.S.CheckGridEnough();
        }
    }
}
