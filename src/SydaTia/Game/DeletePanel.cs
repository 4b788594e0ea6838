/*
 * Asks whether to delete the plane on a grid cell. On open it reads the GridItem from args[0] and
 * looks up that plane level's data for the icon and the refund, which is the level's initPrice.
 * Confirming deletes the plane through MergeMgr and adds the refund as coins, while closing or
 * cancelling sets the cell's plane prefab back on it. Either way the panel hides with its
 * animation and then closes itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
namespace SydaTia.Game
{
    public class DeletePanel : AbstractAnimPanel
    {
        [SerializeField]
        private Button m_BtnClose;

        [SerializeField]
        private Button m_BtnCancle;

        [SerializeField]
        private Button m_BtnConfirm;

        [SerializeField]
        private Image m_ImgPlane;

        [SerializeField]
        private Text m_TxtReward;

        private GridItem m_GridItem;

        private BigInteger m_Reward;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(() =>
            {
                ClickDelete(false);
            });
            m_BtnCancle.onClick.AddListener(() =>
            {
                ClickDelete(false);
            });
            m_BtnConfirm.onClick.AddListener(() =>
            {
                ClickDelete(true);
            });
        }

        void ClickDelete(bool isDelete)
        {
            if (isDelete)
            {
                TSingleton<MergeMgr>.S.DeletePlane(m_GridItem);
                PlayerInfoMgr.AddCoins(m_Reward);
            }
            else
            {
                m_GridItem.SetPrefab(m_GridItem.PlanlPrefab, false, false, false);
            }
            HideSelfWithAnim();
        }
       
        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);

            // args[0] must be a GridItem. An empty args array or a different type throws here.
            m_GridItem = (GridItem)args[0];

            var upgradeHandler = DataClassHandler<GameData>.data.GetPlaneHandlerByLevel(m_GridItem.PlanlPrefab.Info.level);
            m_Reward = new BigInteger(upgradeHandler.data.initPrice);
            m_ImgPlane.sprite = FindSprite(upgradeHandler.data.icon);

            // The refund is shown in short form, built from the same BigInteger later passed to
            // AddCoins.
            m_TxtReward.text = BigIntToShortHelper.BigToShortString(m_Reward, string.Empty, BigIntToShortHelper.ShortType.ShortLine);
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }
    }
}
