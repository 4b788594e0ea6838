/*
 * Drives whole player jobs through the main screen: each test boots a fresh game with
 * BootWithGrid, clicks buttons by name, advances simulated time with Step, and checks saved data,
 * panels and console output. The helpers at the bottom build on one another. MeetSignIn and
 * GradeUp repeat Kill until a panel opens, and Logged redirects Console.Out so the lines the
 * game's managers log can be asserted. Child, Btn and Text find UI elements by name under a
 * component, inactive ones included. PrizeId turns the wheel's final rotation into a wheel table
 * row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.GameHarness;

namespace Game.Tests
{
    /// <summary>
    /// Issue 12's jobs, run from the main screen: daily sign-in (J16), lucky wheel (J17), daily tasks (J22),
    /// settings (J26), the More menu (J28), rating (J30), interstitials (J31), sounds and music (J32).
    /// </summary>
    public class ScreenJobTests
    {
        [Fact]
        public void SignIn_FirstDiamondOpensIt_PaysOnceADay_NextDayOpensItselfAndAdDoubles()
        {
            BootWithGrid();
            MeetSignIn();
            SignPanel sign = Panel<SignPanel>(UIID.SignPanel);
            Assert.True(sign.isOpen);
            // MeetSignIn's first kill has dropped exactly one diamond, so the balance starts at 1
            // before any reward.
            Assert.Equal(1, Data.diamonds);

            Click("m_BtnGetNormal");
            Step(0.5f);
            // The normal claim pays row 0's amount once, and the half second lets the panel finish
            // closing.
            Assert.Equal(1 + TDSignTable.GetData(0).amountReward, Data.diamonds);
            Assert.False(sign.isOpen);
            Assert.Equal(0, Data.signData.signId);

            // The panel is reopened from the HUD after today's claim, and both claim buttons must
            // then be disabled.
            Click("m_BtnSign");
            Assert.False(Btn(sign, "m_BtnGetNormal").interactable);
            Assert.False(Btn(sign, "m_BtnAd").interactable);

            // A day later: the claim is due again and the panel opens by itself at the start.
            Data.fistStartTimeString = DateTime.Now.AddDays(-1).ToLongDateString();
            // Together with the back-dated first start, marking the sign data dirty makes the
            // restart treat the claim as due again.
            Data.signData.SetDataDirty();
            int before = Data.diamonds;
            Restart(() => BuildGrid(8, 2));
            sign = Panel<SignPanel>(UIID.SignPanel);
            Assert.True(sign != null && sign.isOpen);
            Click("m_BtnAd");
            Step(0.5f);
            // The ad claim doubles row 1's amount, so a row paying 3 would raise the balance by 6.
            Assert.Equal(before + 2 * TDSignTable.GetData(1).amountReward, Data.diamonds);
            Assert.Equal(1, Data.signData.signId);
        }

        [Fact]
        public void Wheel_DrawCostsFive_PrizeLands_NoSecondSpinWhileOneRuns()
        {
            BootWithGrid();
            MeetSignIn();
            // The sign-in is claimed and closed first, leaving the HUD's wheel button reachable.
            Click("m_BtnGetNormal");
            Step(0.5f);
            Click("m_BtnWheel");
            WheelPanel wheel = Panel<WheelPanel>(UIID.WheelPanel);
            int diamonds = Data.diamonds;
            BigInteger coins = PlayerInfoMgr.playerCoins;

            Click("m_BtnDraw");
            // A paid draw takes its 5 diamonds as soon as the spin starts, not when it lands.
            Assert.Equal(diamonds - 5, Data.diamonds);
            // Still spinning: the ad spin and closing are refused.
            Click("m_BtnAd");
            Click("m_BtnClose");
            // The ad count still at the day's 3 and the panel still open show that both clicks
            // during the spin were ignored.
            Assert.Equal(3, Data.wheelDailyCount);
            Assert.True(wheel.isOpen);

            // Five seconds lets the spin finish, so the wheel's angle is final when PrizeId reads
            // it.
            Step(5f);
            TDWheel prize = TDWheelTable.GetData(PrizeId(wheel));
            // The text after the last dot of the handler name picks the effect to check. A
            // RewardHandler row with amount 60 and GetDmg of 10 should add 600 coins.
            switch (prize.handlerName.Split('.').Last())
            {
                case "RewardHandler": Assert.Equal(coins + MergeMgr.S.GetDmg() * prize.amount, PlayerInfoMgr.playerCoins); break;
                case "DiamondHandler": Assert.Equal(diamonds - 5 + prize.amount, Data.diamonds); break;
                case "SpeedUpHandler": Assert.True(TimerControllMgr.S.LeftSpeedTime > 0); break;
                case "PlaneHandler": Assert.Equal(prize.amount, Data.gridInfo.Count); break;
                // Any other handler shows its prize through the reward panel.
                default: Assert.NotNull(UIMgr.S.FindPanel(UIID.RewardPanel)); break;
            }

            // The ad spin uses one of the day's three.
            Click("m_BtnAd");
            Assert.Equal(2, Data.wheelDailyCount);
            Step(5f);
            // After the ad spin, the draw button is enabled exactly when at least 5 diamonds
            // remain.
            Assert.Equal(Data.diamonds >= 5, Btn(wheel, "m_BtnDraw").interactable);

            // Opened for a free spin, as a grade up does: its free chance is refused while a paid spin runs.
            UIMgr.S.OpenPanel(UIID.WheelPanel, (int)WheelState.Free);
            // Five diamonds are added so the paid draw can start in the free-state panel.
            PlayerInfoMgr.AddDiamond(5);
            Click("m_BtnDraw");
            Click("m_BtnFreeChance");
            // DOKill returns how many tweens it killed, so exactly 1 means the free chance started
            // no second rotation.
            Assert.Equal(1, Child(wheel, "m_BgTrans").DOKill());
        }

        [Fact]
        public void Wheel_EachPrizeLandsThroughHandlerMgr_AndAdSpinsRefill()
        {
            BootWithGrid();
            // This one plane, plus the planes from the plane prizes, makes up the 1 + 2 + 4 grid
            // entries checked below.
            MergeMgr.S.AddNewPlane(1, -1, GridType.Shoot);
            // The two coin rows pay 60 and 120 times GetDmg. Damage is read after the plane is
            // added, because it may depend on the planes.
            BigInteger coins = PlayerInfoMgr.playerCoins + MergeMgr.S.GetDmg() * (60 + 120);
            foreach (TDWheel row in TDWheelTable.dataList)
            {
                // Each row's handler is looked up by name and called with the row's amount,
                // skipping the spin entirely.
                HandlerMgr.S.GetHandlerByName(row.handlerName).handler(row.amount);
            }
            Step(0.2f);
            Assert.Equal(coins, PlayerInfoMgr.playerCoins);
            // The balance starts at zero after boot, so 15 is the sum of the diamond prizes.
            Assert.Equal(15, Data.diamonds);
            Assert.True(Data.SpeedUpChecker() > 0);
            Assert.Equal(1 + 2 + 4, Data.gridInfo.Count);
            Assert.NotNull(UIMgr.S.FindPanel(UIID.RewardPanel));

            // Taking away all three daily spins leaves none for the recovery timer to start from.
            Data.AddWheelCount(-3);
            Assert.Equal(0, Data.wheelDailyCount);
            // Moving the recovery stamp back two 480-second periods (960,000 ms) plus one extra
            // second should let one timer check restore two spins.
            Data.wheelRecoverTimeStamp = (long.Parse(Data.wheelRecoverTimeStamp) - 2 * 480 * 1000L - 1000).ToString();
            Step(1.1f);
            Assert.Equal(2, Data.wheelDailyCount);
        }

        [Fact]
        public void Tasks_HudShowsProgress_RewardPaidOnce_NextTaskFollows()
        {
            BootWithGrid();
            MeetSignIn();
            Click("m_BtnGetNormal");
            Step(0.5f);
            GamingPanel hud = Panel<GamingPanel>(UIID.GamingPanel);
            TaskRecorder task = TaskMgr.S.GetCurrentTask();
            // A new player's first daily task is id 0 and already active.
            Assert.Equal(0, task.id);
            Assert.Equal(TaskStateEnum.Active, task.state);

            // Each round merges two level-0 planes, adding one to the task. Before round i the HUD
            // reads i/5, e.g. "Merge planes 2/5" before the third merge.
            for (int i = 0; i < 5; i++)
            {
                // While the task is unfinished, the task button only toggles its bubble and
                // neither claims nor changes the state.
                Click("m_BtnTask");
                Assert.Equal(TaskStateEnum.Active, task.state);
                Assert.Equal("Merge planes " + i + "/5", Text(hud, "m_TxtDesTask"));
                // Two planes bought, then dropped one on the other (where the drag's hit test would lead).
                Click("btnAction");
                Click("btnAction");
                // Only unboxed level-0 items are kept, so the merge joins the two just bought and
                // not crates or other planes.
                GridItem[] pair = UnityEngine.Object.FindObjectsOfType<GridItem>()
                    .Where(g => g.Info != null && g.Info.level == 0 && !g.IsBox).ToArray();
                MergeMgr.S.Merge(pair[0], pair[1]);
                Step(0.5f);
            }
            Assert.Equal("Merge planes 5/5", Text(hud, "m_TxtDesTask"));
            int diamonds = Data.diamonds;
            Click("m_BtnTask");
            // Claiming pays 5 diamonds and counts one reward. Task 1 then becomes current, with
            // its "+6" reward shown on the HUD.
            Assert.Equal(diamonds + 5, Data.diamonds);
            Assert.Equal(1, Data.taskData.rewardCount);
            Assert.Equal(1, TaskMgr.S.GetCurrentTask().id);
            Assert.Equal("+6", Text(hud, "m_TxtReward"));
            Click("m_BtnTask");
            // A second click on the claimed task pays nothing more.
            Assert.Equal(diamonds + 5, Data.diamonds);
        }

        [Fact]
        public void Settings_TogglesKeptAcrossRestart_SoundOffSilences_PrivacyOpensTheUrl()
        {
            BootWithGrid();
            Click("m_BtnSetting");
            // Both toggles start on, so one click each turns sound and shake off.
            Click("m_TogSound");
            Click("m_TogShake");
            // Shake is stored under "Buzz_State" with a default of 1, so reading 0 proves the off
            // state was written.
            Assert.Equal(0, PlayerPrefs.GetInt("Buzz_State", 1));
            Assert.True(Music().mute);
            // With sound off, PlaySound refuses and returns -1 instead of playing.
            Assert.Equal(-1, AudioMgr.S.PlaySound("button"));
            // The privacy button's page opening is seen only through the line it logs.
            string log = Logged(() => Click("m_BtnPrivacy"));
            Assert.Contains("Application.OpenURL: https://www.publisher.example/privacy/policy.html", log);

            // Reopening the settings after a restart must read both toggles back as off from saved
            // state. The music must still be muted, and turning sound back on unmutes it.
            Restart(() => BuildGrid(8, 2));
            Click("m_BtnSetting");
            SettingPanel settings = Panel<SettingPanel>(UIID.SettingPanel);
            Assert.False(Child(settings, "m_TogSound").GetComponent<Toggle>().isOn);
            Assert.False(Child(settings, "m_TogShake").GetComponent<Toggle>().isOn);
            Assert.True(Music().mute);
            Click("m_TogSound");
            Assert.False(Music().mute);
            Click("m_BtnClose");
            Step(0.5f);
            Assert.False(settings.isOpen);
        }

        [Fact]
        public void MoreMenu_OpensAndClosesItsSubElements_TaskBubbleHidesAfterFiveSeconds()
        {
            BootWithGrid();
            GamingPanel hud = Panel<GamingPanel>(UIID.GamingPanel);
            // The menu's content is prefab content: one sub element named as the code shows it.
            GameObject more = new GameObject("GamingPanel_More");
            // The element starts inactive, so the open button's effect shows directly in
            // activeSelf.
            more.transform.SetParent(hud.transform, false);
            more.SetActive(false);
            Click("m_BtnOpenMore");
            Assert.True(more.activeSelf);
            Click("m_BtnCloseMore");
            Assert.False(more.activeSelf);

            // The task bubble: the task button toggles it while the task runs; shown, it hides after 5 s.
            GameObject bubble = new GameObject("Gamingpanel_TaskDes");
            bubble.transform.SetParent(hud.transform, false);
            MeetSignIn();
            Click("m_BtnClose");
            // The bubble's starting visibility is not assumed. The click must flip it, and if the
            // flip hid it, a second click shows it again.
            bool shown = bubble.activeSelf;
            Click("m_BtnTask");
            Assert.NotEqual(shown, bubble.activeSelf);
            if (!bubble.activeSelf)
            {
                Click("m_BtnTask");
            }
            // The bubble is still shown after 4.5 s and hidden after 5.1 s, which puts the
            // five-second hide between the two checks.
            Step(4.5f);
            Assert.True(bubble.activeSelf);
            Step(0.6f);
            Assert.False(bubble.activeSelf);
        }

        [Fact]
        public void Rating_ReviewAskedFromGradeThree_OnRateOpensRatePanel()
        {
            BootWithGrid();
            string log = Logged(() =>
            {
                // The first two grade-ups, to grades 1 and 2, must not ask for a review.
                GradeUp();
                GradeUp();
            });
            Assert.DoesNotContain("review requested", log);
            log = Logged(GradeUp);
            Assert.Equal(3, Data.grade);
            Assert.Contains("RateMgr: review requested", log);

            // Sending OnRate straight through the event system, without the review flow, is enough
            // to open the rate panel.
            Ixberex.EventSystem.S.Send(EventID.OnRate);
            Assert.True(UIMgr.S.FindPanel(UIID.RatePanel).isOpen);
        }

        [Fact]
        public void Interstitials_AfterFreeWheelSpin_AndCoinPlaneBuyOnceReady()
        {
            BootWithGrid();
            // The second grade-up opens the wheel in its free state, with the free chance shown.
            GradeUp();
            GradeUp();
            WheelPanel wheel = Panel<WheelPanel>(UIID.WheelPanel);
            Assert.True(wheel.isOpen);
            Assert.True(Child(wheel, "m_ObjFreeChance").gameObject.activeSelf);
            string log = Logged(() =>
            {
                Click("m_BtnFreeChance");
                Step(5f);
            });
            // The free spin ends with the wheel interstitial and uses none of the day's three ad
            // spins.
            Assert.Contains("AdsMgr: show MainInter for WheelInter", log);
            Assert.Equal(3, Data.wheelDailyCount);

            Click("m_BtnClose");
            // After 46 simulated seconds, TimerControllMgr has set its interstitial-ready flag.
            Step(46f);
            Assert.True(TimerControllMgr.S.isInterReardy);
            log = Logged(() =>
            {
                // Two coin buys show the buy-plane interstitial once and clear the ready flag.
                Click("btnAction");
                Click("btnAction");
            });
            Assert.Contains("AdsMgr: show MainInter for BuyPlaneInter", log);
            Assert.False(TimerControllMgr.S.isInterReardy);
        }

        [Fact]
        public void Sounds_TapOnButtonPlaysClickOrClose_MusicLoops()
        {
            BootWithGrid();
            AudioSource music = Music();
            // Background music is the looping source, playing at volume 0.7 from boot.
            Assert.Equal("BMG-normal", music.clip.name);
            Assert.True(music.isPlaying && music.loop);
            Assert.Equal(0.7f, music.volume);

            GamingPanel hud = Panel<GamingPanel>(UIID.GamingPanel);
            // TapRaycaster makes every touch land on its hit object. A plain button plays
            // "button", a CustomAudioSound set to Close plays "close", and a non-button image
            // plays nothing.
            TapRaycaster ray = new GameObject("Raycaster").AddComponent<TapRaycaster>();
            // A button of the HUD's content (the stand-in's blank ones report any behaviour asked for, CustomAudioSound too).
            ray.hit = new GameObject("BtnPlain").AddComponent<Button>().gameObject;
            ray.hit.transform.SetParent(hud.transform, false);
            Assert.Contains("AudioMgr.PlaySound: button", Logged(Tap));
            ray.hit = Child(hud, "m_BtnShop").gameObject;
            ray.hit.AddComponent<CustomAudioSound>().SoundType = SoundType.Close;
            Assert.Contains("AudioMgr.PlaySound: close", Logged(Tap));
            ray.hit = Child(hud, "m_ImgCoin").gameObject;
            Assert.DoesNotContain("AudioMgr.PlaySound", Logged(Tap));
        }

        private static void Tap()
        {
            // A touch start at the screen origin; where it lands comes only from TapRaycaster's
            // hit.
            EasyTouch.RaiseTouchStart(new Gesture(Vector2.zero, true));
        }

        private static AudioSource Music()
        {
            // The music is taken as the first looping AudioSource on the AudioMgr object, and
            // First throws if none loops.
            return AudioMgr.S.GetComponents<AudioSource>().First(s => s.loop);
        }

        /// <summary>The engine's UI hit test, which the stand-in doesn't make: the touch lands on one object.</summary>
        private class TapRaycaster : BaseRaycaster
        {
            public GameObject hit;

            public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
            {
                // One result is reported whatever the pointer position, so the touch always
                // reaches the object in hit.
                resultAppendList.Add(new RaycastResult { gameObject = hit, module = this });
            }
        }

        /// <summary>A new player past the tutorial (the guide framework's own record), on an 8+2 grid.</summary>
        internal static void BootWithGrid()
        {
            NewGame();
            // Both guide keys are written before Boot, so the game reads them at start.
            PlayerPrefs.SetInt("ps_guide_finish_1", 1);
            PlayerPrefs.SetInt("ps_guide_finish_2", 1);
            Boot(() => BuildGrid(8, 2));
        }

        /// <summary>The first kill (what a shot's hit reaches) drops the first diamond, which opens the sign-in.</summary>
        internal static void MeetSignIn()
        {
            Kill();
            // This waits up to 2 s for the sign panel to exist, then 2.5 s more before its buttons
            // are clicked.
            StepUntil(() => Panel<SignPanel>(UIID.SignPanel) != null, 2f);
            Step(2.5f);
        }

        internal static void GradeUp()
        {
            // Experience and the grade's need are parsed from strings into BigInteger, so large
            // values compare by number, not as text. Kills repeat until the need is met.
            while (new BigInteger(Data.currentExp) < new BigInteger(TDGradeTable.GetData(Data.grade).needExp))
            {
                Kill();
            }
            // The grade panel is opened and its up button pressed, with half a second for the
            // panel changes.
            Click("m_BtnGrade");
            Click("m_BtnUp");
            Step(0.5f);
        }

        internal static void Kill()
        {
            // The first active enemy is taken, and First throws if none is active.
            EnermyBase enemy = UnityEngine.Object.FindObjectsOfType<EnermyBase>().First(e => e.gameObject.activeInHierarchy);
            // A hit of 10^30 kills any enemy at once, and 0.1 s lets the death and its drops play
            // out.
            enemy.Hit(new BigInteger("1000000000000000000000000000000"));
            Step(0.1f);
        }

        internal static int PrizeId(WheelPanel wheel)
        {
            float z = Child(wheel, "m_BgTrans").eulerAngles.z;
            // With 8 rows each slice is 45°. At z = 270, (360 − 270) % 360 = 90 and 90 / 45 = 2,
            // giving row 2. At z = 1, 359 / 45 ≈ 7.98 rounds to 8, and the final % 8 folds it back
            // to row 0.
            return (int)Math.Round((360f - z) % 360f / (360f / TDWheelTable.count)) % TDWheelTable.count;
        }

        internal static Transform Child(Component root, string name)
        {
            // Inactive children are searched too. The first match in hierarchy order wins, and
            // First throws if the name is absent.
            return root.GetComponentsInChildren<Transform>(true).First(t => t.name == name);
        }

        internal static Button Btn(Component root, string name)
        {
            return Child(root, name).GetComponent<Button>();
        }

        internal static string Text(Component root, string name)
        {
            return Child(root, name).GetComponent<Text>().text;
        }

        internal static string Logged(Action act)
        {
            // Console.Out is restored in the finally block even if the action throws, so later
            // output is not left captured.
            TextWriter old = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                act();
            }
            finally
            {
                Console.SetOut(old);
            }
            return log.ToString();
        }
    }
}
