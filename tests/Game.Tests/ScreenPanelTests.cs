/*
 * Opens every panel the UI table knows through UIMgr and checks that each gets its own class,
 * closes again and logs no exception. Further tests cover the task list's claim panel, the fly
 * gift refusing a short balance, and the release of event listeners when objects are destroyed.
 * They also check that task handlers count only while their task is active. The boot, click,
 * child-lookup and logging helpers come from ScreenJobTests through using static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.GameHarness;
using static Game.Tests.ScreenJobTests;

namespace Game.Tests
{
    /// <summary>
    /// The panels UIDataModule registers, the task list's claim (TaskDoublePanel) and the task handlers' counts.
    /// </summary>
    public class ScreenPanelTests
    {
        [Fact]
        public void EveryRegisteredPanel_OpensAndClosesThroughUIMgr_NoClassGetsTheBlankPanel()
        {
            BootWithGrid();
            // Prefab content the float message panel reads at init: its message template is a text.
            Child(Resources.Load<GameObject>("UI/Panels/GamePanel/CoinFloatMessagePanel").transform, "m_Prefab")
                .gameObject.AddComponent<Text>();
            List<string> faults = new List<string>();
            // IDs from the three enums are merged and kept only if the UI table has an entry for
            // them. The HUD and the logo panel are left out.
            IEnumerable<int> ids = Enum.GetValues(typeof(UIID)).Cast<int>()
                .Concat(Enum.GetValues(typeof(EngineUI)).Cast<int>())
                .Concat(Enum.GetValues(typeof(SDKUI)).Cast<int>())
                .Where(id => UIDataTable.Get(id) != null && id != (int)UIID.GamingPanel && id != (int)UIID.LogoPanel)
                .ToList();
            // Requiring more than 70 IDs guards against a filter that quietly drops most panels.
            Assert.True(ids.Count() > 70);
            foreach (int id in ids)
            {
                string path = UIDataTable.Get(id).path;
                // The prefab name is the text after the last slash:
                // "UI/Panels/GamePanel/CoinFloatMessagePanel" gives "CoinFloatMessagePanel", which
                // the panel class must match.
                string name = path.Substring(path.LastIndexOf('/') + 1);
                Type own = typeof(GameplayMgr).Assembly.GetTypes()
                    .FirstOrDefault(t => t.Name == name && typeof(AbstractPanel).IsAssignableFrom(t));
                // A prefab without a class gets the blank base (UIMgr meant MyMaskPanel for the mask panel).
                Type expected = own ?? typeof(AbstractPanel);
                string seen = "not opened";
                AbstractPanel panel = null;
                string log = Logged(() =>
                {
                    panel = UIMgr.S.OpenPanel(id, ArgsFor(id));
                    if (panel != null && panel.isOpen)
                    {
                        seen = panel.GetType().Name;
                    }
                    Step(0.3f);
                    UIMgr.S.ClosePanel(panel);
                    Step(0.3f);
                });
                // A panel counts as a fault if the wrong class opened (MyMaskPanel is allowed for
                // the mask panel), if it is still open after closing, or if the log mentions an
                // exception. Faults are collected so one run lists them all.
                if ((seen != expected.Name && !(id == (int)EngineUI.MaskPanel && seen == nameof(MyMaskPanel))) || (panel != null && panel.isOpen) || log.Contains("Exception"))
                {
                    faults.Add(path + ": " + seen + " " + log);
                }
            }
            Assert.True(faults.Count == 0, string.Join("\n", faults));
            // After the sweep, the HUD's settings button must still open the settings, so the UI
            // is left usable.
            Click("m_BtnSetting");
            Assert.True(Panel<SettingPanel>(UIID.SettingPanel).isOpen);
        }

        [Fact]
        public void TaskDoublePanel_OpensFromATaskRowClaimWithItsTask()
        {
            BootWithGrid();
            TaskPanel tasks = (TaskPanel)UIMgr.S.OpenPanel(UIID.TaskPanel);
            // TaskPanel never sets its list's count (UpdateListViewCount is empty): one row, drawn by its renderer.
            Child(tasks, "m_DailyItemListView").GetComponent<UGridListView>().SetDataCount(1);
            Click("m_BtnClaim");
            TaskDoublePanel claim = Panel<TaskDoublePanel>(UIID.TaskDoubleValue);
            Assert.True(claim.isOpen);

            int diamonds = Data.diamonds;
            Click("m_BtnGet");
            // Get on the claim panel leaves the balance unchanged in this state, while Press
            // reaches the close button directly.
            Assert.Equal(diamonds, Data.diamonds);
            Press(Child(claim, "m_BtnClose").GetComponent<Button>());
            Step(0.5f);
            Assert.False(claim.isOpen);
        }

        // J12's cost button with fewer diamonds than the gift's 30 gives no gift.
        [Fact]
        public void FlyGiftPanel_CostButton_WithTooFewDiamonds_GivesNoGift()
        {
            BootWithGrid();
            AbstractPanel gift = UIMgr.S.OpenPanel(UIID.FlyGiftPanel);
            Press(Btn(gift, "m_BtnCost"));
            Assert.Equal(0, Data.diamonds);
            // With too few diamonds, the gift time stays unset and the panel stays open.
            Assert.Null(Data.flyGiftTime);
            Assert.True(gift.isOpen);
        }

        // A sign-in day cell and an upgrade button stop hearing the game's events once destroyed.
        [Fact]
        public void SignCellAndUpgradeButton_ReleaseTheirEvents_WhenDestroyed()
        {
            BootWithGrid();
            SignPrefab cell = new GameObject("Day").AddComponent<SignPrefab>();
            cell.Init(0, null);
            UpgradeButton button = new GameObject("Buy").AddComponent<UpgradeButton>();
            UpgradeHandler handler = Data.GetPlaneHandlerByLevel(0);
            button.SetHandler(handler, 0);

            UnityEngine.Object.Destroy(cell.gameObject);
            UnityEngine.Object.Destroy(button.gameObject);
            // Destroy takes effect at the end of the frame, so one frame is stepped before
            // listeners are checked.
            Step(Frame);
            Assert.DoesNotContain(ListenerOwners(EventID.GetSignReward), o => ReferenceEquals(o, cell));
            foreach (EventID id in new[] { EventID.OnCoinsAdd, EventID.UpdatePlaneBuyLevel, EventID.FreeBuyPlane })
            {
                Assert.DoesNotContain(ListenerOwners(id), o => ReferenceEquals(o, button));
            }
            // The button must also have left the handler's price delegate, checked through its
            // invocation list targets.
            Assert.DoesNotContain(handler.On_ActionUpdatePrice.GetInvocationList(), d => ReferenceEquals(d.Target, button));
        }

        [Fact]
        public void TaskHandlers_CountTheirEvents_OnlyWhileActive()
        {
            BootWithGrid();
            foreach (TaskRecorder task in Data.taskData.lstDailyTasks)
            {
                // Each task is activated and sent its handler's own event with a value of 1. The
                // grade task must equal the grade, while the others must grow or complete.
                task.SetActive(true);
                EventID id = task.GetHandler().EventId;
                string before = task.current;
                Ixberex.EventSystem.S.Send(id, 1);
                // The grade task mirrors the grade; the others add up.
                Assert.True(id == EventID.CheckGradeCount ? task.current == Data.grade.ToString()
                    : new BigInteger(task.current) > new BigInteger(before) || task.state == TaskStateEnum.Completed,
                    "task " + task.id + " did not count " + id);
                // Once deactivated, the task reads "0" and the same event adds nothing.
                task.SetActive(false);
                Ixberex.EventSystem.S.Send(id, 1);
                Assert.Equal("0", task.current);
            }

            // A plane level task counts each new top plane level.
            TaskRecorder levelTask = Data.taskData.lstDailyTasks[0];
            levelTask.SetActive(true);
            // Registering the level handler on task 0 means a single UpdatePlaneBuyLevel event
            // sets its count to "1".
            new TaskHandler_CheckLevelId().RegisterHandler(levelTask);
            Ixberex.EventSystem.S.Send(EventID.UpdatePlaneBuyLevel);
            Assert.Equal("1", levelTask.current);
        }

        /// <summary>The arguments the game's own callers open these panels with.</summary>
        private static object[] ArgsFor(int id)
        {
            // Panels that need arguments get them here, and all others get an empty array.
            switch ((UIID)id)
            {
                case UIID.DeletePanel:
                    // A plane is added first, so that a grid item holding a plane exists to pass
                    // to the delete panel.
                    MergeMgr.S.AddNewPlane(0);
                    return new object[] { UnityEngine.Object.FindObjectsOfType<GridItem>().First(g => g.PlanlPrefab != null) };
                case UIID.FreeLevelUpPanel:
                    return new object[] { MergeMgr.S.AddNewPlane(0), TDFreeLevelUpTable.GetData(0) };
                case UIID.OffPanel:
                    // The offline panel gets a timestamp 3600 s, one hour, before now.
                    return new object[] { GameExtensions.GetTimeStampAfterSec(GameExtensions.GetTimeStamp(), -3600) };
                case UIID.TaskDoubleValue:
                    return new object[] { TaskMgr.S.GetCurrentTask() };
                default:
                    return new object[0];
            }
        }
    }
}
