/*
 * Upgrade handler for the two VIP shop items, bonus and strengh. It reads both the effect value
 * and the price from rows of the VIP table: the current level's row gives the value and the next
 * level's row gives the price. The item key picks which column of the row applies.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class BigIntShopUpgradeHandler : UpgradeHandler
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
            // A missing row, or a key other than bonus or strengh, leaves m_Value at its previous
            // value.
            TDVip tdData = TDVipTable.GetData(Info.GetItemLevel());
            if (tdData != null)
            {
                if (data.key.GetStringEnum<ShopSpecialType>() == ShopSpecialType.bonus)
                {
                    m_Value = tdData.money_Percent;
                }
                else if (data.key.GetStringEnum<ShopSpecialType>() == ShopSpecialType.strengh)
                {
                    m_Value = tdData.aTK_Percent;
                }
            }
        }

        protected override void CalculatePrice()
        {
            // The price comes from the next level's row, so at level 3 the price is read from the
            // row for level 4.
            TDVip tdData = TDVipTable.GetData(Info.GetItemLevel() + 1);

            if (tdData != null)
            {
                if (data.key.GetStringEnum<ShopSpecialType>() == ShopSpecialType.bonus)
                {
                    m_Price = tdData.money_Cost;
                }
                else if (data.key.GetStringEnum<ShopSpecialType>() == ShopSpecialType.strengh)
                {
                    m_Price = tdData.aTK_Cost;
                }
            }
            else
            {
                // With no next row the price string is -1, and the Price getter parses it to a
                // BigInteger of -1.
                m_Price = "-1";
            }
        }

        public override bool CheckBtnAvailiable()
        {
            // Buying stays open while the level is below the VIP table's row count.
            return m_Info.GetItemLevel() < TDVipTable.count;
        }
    }
}
