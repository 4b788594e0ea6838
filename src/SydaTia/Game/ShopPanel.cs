/*
 * Shop dialog with two grid lists, planes and special items, switched by the plane toggle. Each
 * open resizes the lists from GameData's lstTowerPriceInfo and lstShopInfo counts. Each cell
 * renderer hands the row's component this panel and its index, so row i of the special list is
 * bound to ShopSpecialType i.
 */
using System;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class ShopPanel : AbstractAnimPanel
    {
        [SerializeField]
        private Button m_BtnClose;
        [SerializeField]
        private UGridListView m_PlaneItemListView;
        [SerializeField]
        private UGridListView m_SpecialItemListView;
        [SerializeField]
        private Toggle m_TogglePlane;
        [SerializeField]
        private Toggle m_ToggleSpecial;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(HideSelfWithAnim);
            m_PlaneItemListView.SetCellRenderer(OnCellRendererPlane);
            m_SpecialItemListView.SetCellRenderer(OnCellRendererSpecial);
            // The listener is added before isOn is set so the change can run PlaneToggle. If the
            // toggle is already on, Unity fires no event and both lists keep their scene state.
            m_TogglePlane.onValueChanged.AddListener(PlaneToggle);
            m_TogglePlane.isOn = true;
        }

        void PlaneToggle(bool isOn)
        {
            m_PlaneItemListView.gameObject.SetActive(isOn);
            // Exactly one of the two lists is visible at a time.
            m_SpecialItemListView.gameObject.SetActive(!isOn);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            m_PlaneItemListView.SetDataCount(DataClassHandler<GameData>.data.lstTowerPriceInfo.Count);
            m_SpecialItemListView.SetDataCount(DataClassHandler<GameData>.data.lstShopInfo.Count);
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }

        private void OnCellRendererPlane(Transform root, int index)
        {
            root.GetComponent<PlaneShopPrefab>().SetData(this, index);
        }
        private void OnCellRendererSpecial(Transform root, int index)
        {
            root.GetComponent<SpecialShopPrefab>().SetData(this, index);
        }
    }
}
