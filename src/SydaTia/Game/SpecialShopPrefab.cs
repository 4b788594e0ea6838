/*
 * Row of the shop's special list. SetData casts the row index to ShopSpecialType and uses that
 * member's name as the key for the shop upgrade handler. The UpgradeButton then calls UpdateUI to
 * redraw the icon, level, titles and value.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class SpecialShopPrefab : UListItemView
    {
        [SerializeField]
        private Image m_ImgMask;
        [SerializeField]
        private UpgradeButton m_Button;
        [SerializeField]
        private Image m_ImgIcon;
        [SerializeField]
        private Text m_TxtDes;
        [SerializeField]
        private Text m_TxtLevel;
        [SerializeField]
        private Text m_TxtDesRed;
        [SerializeField]
        private Text m_TxtTitle1;
        [SerializeField]
        private Text m_TxtTitle2;
        private UpgradeHandler m_Handler;
        private TDUpgradeItem m_TdUpgrade;
        private AbstractPanel m_Panel;

        public void SetData(AbstractPanel panel, int index)
        {
            // Even rows show the mask, so every other row is masked.
            m_ImgMask.gameObject.SetActive(index % 2 == 0);
            m_Panel = panel;
            m_Handler = DataClassHandler<GameData>.data.GetShopHandlerByKey(((ShopSpecialType)index).GetEnumName());
            m_TdUpgrade = m_Handler.data;
            m_Button.actionUpdateUI = UpdateUI;
            m_Button.SetHandler(m_Handler, index);
        }

        void UpdateUI()
        {
            m_ImgIcon.sprite = m_Panel.FindSprite(m_TdUpgrade.icon);
            // The "P" format shows the value as a percentage, so 0.25 becomes 25.00%, with spacing
            // depending on the current culture.
            m_TxtDes.text = m_Handler.Value.ToString("P");
            m_TxtLevel.text = $"Lv.{m_Handler.Info.GetItemLevel()}";
            m_TxtDesRed.text = m_Handler.Value.ToString("P");
            m_ImgIcon.SetNativeSize();
            m_TxtTitle1.text = TDLanguageTable.Get(m_Handler.data.des);
            m_TxtTitle2.text = TDLanguageTable.Get(m_Handler.data.subDes);
        }
    }
}
