/*
 * Row of the shop's plane list. ShopPanel's renderer calls SetData with the row index, which picks
 * the plane upgrade handler for that level and hands it to the UpgradeButton. The button then
 * calls back into UpdateUI to redraw the icon, name and stat bars.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class PlaneShopPrefab : UListItemView
    {
        [SerializeField]
        private Image m_ImgMask;
        [SerializeField]
        private UpgradeButton m_Button;
        [SerializeField]
        private Toggle m_ToggleShowImg;
        [SerializeField]
        private Image m_ImgPlaneIcon;
        [SerializeField]
        private Text m_TxtPlaneName;
        [SerializeField]
        private Image m_ImgFillSpeed;
        [SerializeField]
        private Image m_ImfFillPower;
        
        private UpgradeHandler m_Handler;
        private TDUpgradeItem m_TdUpgrade;
        private AbstractPanel m_Panel;
        
        public void SetData(AbstractPanel panel, int index)
        {
            // Even rows show the mask, so every other row is masked.
            m_ImgMask.gameObject.SetActive(index % 2 == 0);
            m_Panel = panel;
            m_Handler = DataClassHandler<GameData>.data.GetPlaneHandlerByLevel(index);
            m_TdUpgrade = m_Handler.data;
            // Set before SetHandler, so any refresh the button runs from there already reaches
            // this row's UpdateUI.
            m_Button.actionUpdateUI = UpdateUI;
            m_Button.SetHandler(m_Handler, index);
        }

        void UpdateUI()
        {
            m_ToggleShowImg.isOn = m_Handler.Info.m_ItemID <= DataClassHandler<GameData>.data.maxPlaneLevel;
            m_ImgPlaneIcon.sprite = m_Panel.FindSprite(m_TdUpgrade.icon);
            m_TxtPlaneName.text  = m_TdUpgrade.des; 
            m_TxtPlaneName.text = TDLanguageTable.Get(m_Handler.data.cannonName);
            m_ImgPlaneIcon.SetNativeSize();
            // Planes up to maxPlaneLevel count as unlocked and show their speed and power
            // percentages. Higher ones show empty bars, matching the toggle set above.
            if (m_Handler.Info.m_ItemID <= DataClassHandler<GameData>.data.maxPlaneLevel)
            {
                var speed = TDPlaneTable.GetSpeedRercent(m_Handler.Info.m_ItemID);
                var power = TDPlaneTable.GetPowerPercent(m_Handler.Info.m_ItemID);
                m_ImgFillSpeed.fillAmount = speed;
                m_ImfFillPower.fillAmount = power;
            }
            else
            {
                m_ImgFillSpeed.fillAmount = 0;
                m_ImfFillPower.fillAmount = 0;
            }
           
        }
    }
}
