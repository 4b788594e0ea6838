/*
 * Registers UI panels with UIDataTable under resource paths. Both entry points first set the
 * shared static PanelData and PageData prefixes. RegisterStaticPanel is static, adds only
 * LogoPanel, and turns AB mode off first. When the module awakes, RegisterAllPanel turns AB mode
 * on and adds the engine, SDK and game panels. Because AB mode is a single table-wide setting
 * changed just before the adds, each panel is added under whichever mode the method that registers
 * it has just set.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class UIDataModule : AbstractModule
    {
        /// <summary>
        /// InitUIPath runs first so the path prefixes are in place before any panel is added.
        /// </summary>
        protected override void OnComAwake()
        {
            InitUIPath();
            RegisterAllPanel();
        }

        /// <summary>
        /// Being static, this needs no UIDataModule instance, and LogoPanel is the only panel it
        /// adds.
        /// </summary>
        public static void RegisterStaticPanel()
        {
            InitUIPath();

            // Set before AddPanelData, so LogoPanel is added with AB mode false, the opposite of
            // every panel in RegisterAllPanel.
            UIDataTable.SetABMode(false);
            // LogoPanel passes 0 as the last argument, whereas most entries in RegisterAllPanel
            // pass 1.
            UIDataTable.AddPanelData(
                UIID.LogoPanel,
                null,
                "LogoPanel/LogoPanel",
                true, 0);
        }

        /// <summary>
        /// Both prefixes get the same format-style string with a {0} placeholder; being static,
        /// they stay set for every later registration, whichever method set them.
        /// </summary>
        private static void InitUIPath()
        {
            // Every relative path registered in this class is written without the
            // Resources/UI/Panels part, which lives only in this prefix.
            PanelData.PREFIX_PATH = "Resources/UI/Panels/{0}";
            PageData.PREFIX_PATH = "Resources/UI/Panels/{0}";
        }

        private void RegisterAllPanel()
        {
            // Switched on before the first AddPanelData so every panel below is added with AB mode
            // true.
            UIDataTable.SetABMode(true);

            //运行时提示界面
            UIDataTable.AddPanelData(
                EngineUI.FloatMessagePanel,
                null,
                "Common/FloatMessagePanel",
                true, 1);

            // Every entry in this method passes null as the second argument; only the ID, path,
            // flag and number vary.
            UIDataTable.AddPanelData(
                EngineUI.MsgBoxPanel,
                null,
                "Common/MsgBoxPanel",
                true, 1);

            // The two Guide-folder panels pass 0 as the last argument, unlike the Common-folder
            // panels around them, which pass 1.
            UIDataTable.AddPanelData(
                EngineUI.HighlightMaskPanel,
                null,
                "Guide/HighlightMaskPanel",
                true, 0);

            UIDataTable.AddPanelData(
                EngineUI.GuideHandPanel,
                null,
                "Guide/GuideHandPanel",
                true, 0);

            UIDataTable.AddPanelData(
                EngineUI.MaskPanel,
                null,
                "Common/MaskPanel",
                true, 1);

            // The EngineUI entries end here; the next two IDs come from SDKUI, and from
            // GuideWordsPanel onward all IDs come from UIID.
            UIDataTable.AddPanelData(
                EngineUI.ColorFadeTransition,
                null,
                "Common/ColorFadeTransition",
                true, 1);

            // AdDisplayer is the only entry in this method that passes false as the fourth
            // argument.
            UIDataTable.AddPanelData(
                SDKUI.AdDisplayer,
                null,
                "Common/AdDisplayer",
                false, 1);

            // This path has no folder part, while every other entry sits under Common, Guide or
            // GamePanel.
            UIDataTable.AddPanelData(
                SDKUI.OfficialVersionAdPanel,
                null,
                "OfficialVersionAdPanel",
                true, 0);

            // From here every path is under the GamePanel folder, and this entry again passes 0 as
            // the last argument.
            UIDataTable.AddPanelData(
                UIID.GuideWordsPanel,
                null,
                "GamePanel/GuideWordsPanel",
                true, 0);

            UIDataTable.AddPanelData(
                UIID.WorldUIPanel,
                null,
                "GamePanel/WorldUIPanel",
                true, 1);

            // LoadingPanel is added here and not in RegisterStaticPanel, so until this method
            // runs, LogoPanel is the only panel this class has registered.
            UIDataTable.AddPanelData(
                UIID.LoadingPanel,
                null,
                "GamePanel/LoadingPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.RatePanel,
                null,
                "GamePanel/RatePanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.RankPanel,
                null,
                "GamePanel/RankPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.AchievementPanel,
                null,
                "GamePanel/AchievementPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.ShopPanel,
                null,
                "GamePanel/ShopPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.GetAdPanel,
                null,
                "GamePanel/GetAdPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.RewardPanel,
                null,
                "GamePanel/RewardPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.MainPanel,
                null,
                "GamePanel/MainPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.TopPanel,
                null,
                "GamePanel/TopPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.NetWaitingPanel,
                null,
                "GamePanel/NetWaitingPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.RedeemPanel,
                null,
                "GamePanel/RedeemPanel",
                true, 1);

            // SignInPanel and the SettingPanel, SkipPanel and RedeemCashPanel entries right after
            // it pass 0 as the last argument, where the GamePanel entries around them pass 1.
            UIDataTable.AddPanelData(
                UIID.SignInPanel,
                null,
                "GamePanel/SignInPanel",
                true, 0);

            UIDataTable.AddPanelData(
                UIID.SettingPanel,
                null,
                "GamePanel/SettingPanel",
                true, 0);

            UIDataTable.AddPanelData(
                UIID.ContinuePanel,
                null,
                "GamePanel/ContinuePanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.SkipPanel,
                null,
                "GamePanel/SkipPanel",
                true, 0);

            UIDataTable.AddPanelData(
                UIID.RedeemCashPanel,
                null,
                "GamePanel/RedeemCashPanel",
                true, 0);

            UIDataTable.AddPanelData(
                UIID.PopupPanel,
                null,
                "GamePanel/PopupPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.MyTipsPanel,
                null,
                "GamePanel/MyTipsPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.ShowCardDesPanel,
                null,
                "GamePanel/ShowCardDesPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.WheelRewardPanel,
                null,
                "GamePanel/WheelRewardPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.GiftRewardPanel,
                null,
                "GamePanel/GiftRewardPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.SmallGameEntrancePanel,
                null,
                "GamePanel/SmallGameEntrancePanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.RedeemRewardPanel,
                null,
                "GamePanel/RedeemRewardPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.AccountPanel,
                null,
                "GamePanel/AccountPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.CommonPopPanel,
                null,
                "GamePanel/CommonPopPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.BottomInfoPanel,
                null,
                "GamePanel/BottomInfoPanel",
                true, 1);

            // The UIID member and the prefab name in the path match for nearly every entry, so a
            // panel's resource can usually be found by its ID name.
            UIDataTable.AddPanelData(
                UIID.EarnMorePanel,
                null,
                "GamePanel/EarnMorePanel",
                true, 1);
            //FlopStartPopPanel
            UIDataTable.AddPanelData(
                UIID.FlopStartPopPanel,
                null,
                "GamePanel/FlopStartPopPanel",
                true, 1);
            UIDataTable.AddPanelData(
                UIID.CatchGoldPopPanel,
                null,
                "GamePanel/CatchGoldPopPanel",
                true, 1);
            UIDataTable.AddPanelData(
                UIID.CardShowPanel,
                null,
                "GamePanel/CardShowPanel",
                true, 1);
            UIDataTable.AddPanelData(
                UIID.WaittingPanel,
                null,
                "GamePanel/WaittingPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.FlopAgainPopPanel,
                null,
                "GamePanel/FlopAgainPopPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.FlopVideoPopPanel,
                null,
                "GamePanel/FlopVideoPopPanel",
                true, 1);
            UIDataTable.AddPanelData(
                UIID.RecordPanel,
                null,
                "GamePanel/RecordPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.InvitePanel,
                null,
                "GamePanel/InvitePanel",
                true, 1);

            // The ID and path keep the spelling RedeemRewardDetialPanel; a lookup by a differently
            // spelled name would not match either.
            UIDataTable.AddPanelData(
                UIID.RedeemRewardDetialPanel,
                null,
                "GamePanel/RedeemRewardDetialPanel",
                true, 1);
            UIDataTable.AddPanelData(
                UIID.DailySignInPanel,
                null,
                "GamePanel/DailySignInPanel",
                true, 1);
            UIDataTable.AddPanelData(
                UIID.WheelPanel,
                null,
                "GamePanel/WheelPanel",
                true, 1);
            UIDataTable.AddPanelData(
                UIID.CatchGoldPanel,
                null,
                "GamePanel/CatchGoldPanel",
                true, 1);
            UIDataTable.AddPanelData(
                UIID.FlopGamePanel,
                null,
                "GamePanel/FlopGamePanel",
                true, 1);
            UIDataTable.AddPanelData(
                UIID.UpgradePanel,
                null,
                "GamePanel/UpgradePanel",
                true, 1);
            // Indentation varies from here on, but every call still takes the same five arguments
            // in the same order.
            UIDataTable.AddPanelData(
               UIID.StayPanel,
               null,
               "GamePanel/StayPanel",
               true, 1);

            UIDataTable.AddPanelData(
                UIID.TravelPanel,
                null,
                "GamePanel/TravelPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.BonusPanel,
                null,
                "GamePanel/BonusPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.HelpPanel,
                null,
                "GamePanel/HelpPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.GiftPanel,
                null,
                "GamePanel/GiftPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.MyScratchCardPanel,
                null,
                "GamePanel/MyScratchCardPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.AnimPanel,
                null,
                "GamePanel/AnimPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.MainGamePanel,
                null,
                "GamePanel/MainGamePanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.FlyGiftPanel,
                null,
                "GamePanel/FlyGiftPanel",
                true, 1);

            UIDataTable.AddPanelData(
                UIID.UpgradePowPanel,
                null,
                "GamePanel/UpgradePowPanel",
                true, 1);
            UIDataTable.AddPanelData(
                UIID.CoinFloatMessagePanel,
                null,
                "GamePanel/CoinFloatMessagePanel",
                true, 1);
            UIDataTable.AddPanelData(
              UIID.DesPanel,
              null,
              "GamePanel/DesPanel",
              true, 1);
            //SignDoublePanel
            UIDataTable.AddPanelData(
               UIID.SignDoublePanel,
               null,
               "GamePanel/SignDoublePanel",
               true, 1);

            UIDataTable.AddPanelData(
              UIID.GamingPanel,
              null,
              "GamePanel/GamingPanel",
              true, 1);

            UIDataTable.AddPanelData(
              UIID.ScratchPanel,
              null,
              "GamePanel/ScratchPanel",
              true, 1);

            UIDataTable.AddPanelData(
              UIID.PiggyPanel,
              null,
              "GamePanel/PiggyPanel",
              true, 1);

            UIDataTable.AddPanelData(
              UIID.FlyGiftPanel,
              null,
              "GamePanel/FlyGiftPanel",
              true, 1);

            UIDataTable.AddPanelData(
              UIID.OffPanel,
              null,
              "GamePanel/OffPanel",
              true, 1);

            UIDataTable.AddPanelData(
              UIID.GetDiamondPanel,
              null,
              "GamePanel/GetDiamondPanel",
              true, 1);

            UIDataTable.AddPanelData(
              UIID.SpeedUpPanel,
              null,
              "GamePanel/SpeedUpPanel",
              true, 1);

            UIDataTable.AddPanelData(
              UIID.DeletePanel,
              null,
              "GamePanel/DeletePanel",
              true, 1);

            UIDataTable.AddPanelData(
              UIID.SettingPanel,
              null,
              "GamePanel/SettingPanel",
              true, 1);

            UIDataTable.AddPanelData(
              UIID.GradePanel,
              null,
              "GamePanel/GradePanel",
              true, 1);
            UIDataTable.AddPanelData(
              UIID.AutoMergePanel,
              null,
              "GamePanel/AutoMergePanel",
              true, 1);
            UIDataTable.AddPanelData(
              UIID.WheelPanel,
              null,
              "GamePanel/WheelPanel",
              true, 1);
            UIDataTable.AddPanelData(
              UIID.SignPanel,
              null,
              "GamePanel/SignPanel",
              true, 1);

            UIDataTable.AddPanelData(
              UIID.ShopPanel,
              null,
              "GamePanel/ShopPanel",
              true, 1);
            UIDataTable.AddPanelData(
                UIID.MorePlanePanel,
                null,
                "GamePanel/MorePlanePanel",
                true, 1);
            UIDataTable.AddPanelData(
              UIID.UnlockPlanePanel,
              null,
              "GamePanel/UnlockPlanePanel",
              true, 1);

            UIDataTable.AddPanelData(
              UIID.FreeLevelUpPanel,
              null,
              "GamePanel/FreeLevelUpPanel",
              true, 1);
            UIDataTable.AddPanelData(
              UIID.SurprisePanel,
              null,
              "GamePanel/SurprisePanel",
              true, 1);
            UIDataTable.AddPanelData(
              UIID.TaskPanel,
              null,
              "GamePanel/TaskPanel",
              true, 1);
            // The ID TaskDoubleValue is paired with the path GamePanel/TaskDoublePanel, so the ID
            // and prefab names differ here.
            UIDataTable.AddPanelData(
              UIID.TaskDoubleValue,
              null,
              "GamePanel/TaskDoublePanel",
              true, 1);
            // A new game panel needs one more AddPanelData call in this method with its UIID
            // member and GamePanel path; RegisterStaticPanel only covers LogoPanel.
            UIDataTable.AddPanelData(
              UIID.PrivacyPanel,
              null,
              "GamePanel/PrivacyPanel",
              true, 1);
        }
    }
}
