/*
 * Tests for offline earnings, speed-up, the piggy bank, daily diamonds and the play-time timer.
 * The game is driven through Play's helpers and GameHarness, and pause, focus and restart are
 * simulated through PlayerLoop messages and the saved data. Time away is faked by moving the saved
 * last play timestamp, held as a millisecond string, back by the wanted number of seconds. The
 * frame clock cannot advance that value.
 */
using System;
using System.IO;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>J20 offline earnings, J14 speed-up, J18 piggy bank, J15 get diamonds, and the time-driven parts.</summary>
    public class PlayJobProgressTests
    {
        /// <summary>
        /// Seconds in an hour, used for away times; AwayFor turns them into milliseconds.
        /// </summary>
        private const long Hour = 3600;

        [Fact]
        public void J20_OffPanelOnStartPaysTimeAwayOnClose()
        {
            Play.FirstSession();
            // FirstSession puts one level-1 plane on the shooting row; its damage, 20 a second, is
            // the earning rate.
            BigInteger dmg = MergeMgr.S.GetDmg();
            Assert.Equal(new BigInteger(20), dmg);
            AwayFor(2 * Hour);
            DataClassHandler<GameData>.Save();

            GameHarness.Restart(() => GameHarness.BuildGrid(4, 2));
            OffPanel panel = WaitOffPanel();
            // Collect is disabled here; no diamonds have been claimed yet in this session.
            Assert.False(Play.Child<Button>(panel, "m_BtnCollect").interactable);
            BigInteger coins = PlayerInfoMgr.playerCoins;
            Play.Press(panel, "m_BtnClose");
            BigInteger paid = PlayerInfoMgr.playerCoins - coins;
            // 2 hours at 20 a second pays 144000; up to 3 extra seconds (144060) allow for
            // wall-clock time passing between AwayFor and the payout.
            Assert.True(paid >= dmg * (2 * Hour) && paid <= dmg * (2 * Hour + 3), paid.ToString());
            GameHarness.Step(1f);
            Assert.False(panel.isOpen);
        }

        [Fact]
        public void J20_ResumeAfterPausePaysCappedEarningsX2ForDiamondsX3ByAd()
        {
            Play.FirstSession();
            BigInteger dmg = MergeMgr.S.GetDmg();
            GetDiamonds();
            int diamonds = PlayerInfoMgr.playerDiamond;

            // 8 hours away is more than the 5-hour cap, so the payout is exact: 20 × 18000 =
            // 360000, doubled to 720000 for 5 diamonds.
            OffPanel panel = PauseAndResume(8 * Hour);
            BigInteger coins = PlayerInfoMgr.playerCoins;
            Play.Press(panel, "m_BtnCollect");
            Assert.Equal(coins + dmg * (5 * Hour) * 2, PlayerInfoMgr.playerCoins);
            Assert.Equal(diamonds - 5, PlayerInfoMgr.playerDiamond);
            GameHarness.Step(1f);

            panel = PauseAndResume(8 * Hour);
            coins = PlayerInfoMgr.playerCoins;
            Play.Press(panel, "m_BtnAd");
            // The ad triples the capped amount: 360000 × 3 = 1080000.
            Assert.Equal(coins + dmg * (5 * Hour) * 3, PlayerInfoMgr.playerCoins);
        }

        [Fact]
        public void J20_NoEarningsWithoutAPlaneOnTheShootingRow()
        {
            GameHarness.NewGame();
            GameHarness.Boot(() => GameHarness.BuildGrid(4, 2));
            AwayFor(2 * Hour);
            // A pause and resume that would pay earnings with a plane on the shooting row must
            // open no panel without one.
            PlayerLoop.SendApplicationPause(true);
            PlayerLoop.SendApplicationPause(false);
            GameHarness.Step(3f);
            Assert.Null(GameHarness.Panel<OffPanel>(UIID.OffPanel));
        }

        [Fact]
        public void J14_SpeedUpForDiamondsOrAdCountsDownAndSurvivesRestart()
        {
            Play.FirstSession();
            GetDiamonds();
            int diamonds = PlayerInfoMgr.playerDiamond;

            GameHarness.Click("m_BtnSpeedUp");
            SpeedUpPanel panel = GameHarness.Panel<SpeedUpPanel>(UIID.SpeedUpPanel);
            Play.Press(panel, "m_BtnCost");
            // The speed-up costs 10 diamonds and gives about 150 seconds; 149 allows for one
            // second of wall clock passing.
            Assert.Equal(diamonds - 10, PlayerInfoMgr.playerDiamond);
            long left = TimerControllMgr.S.LeftSpeedTime;
            Assert.InRange(left, 149, 150);
            GameHarness.Step(3f);
            Assert.Equal(left - 3, TimerControllMgr.S.LeftSpeedTime);

            Play.Press(panel, "m_BtnAd");
            // After 3 steps, the ad adds another 150 seconds: left − 3 + 150 = left + 147, with
            // one second of slack.
            Assert.InRange(TimerControllMgr.S.LeftSpeedTime, left + 146, left + 147);
            Assert.Equal(diamonds - 10, PlayerInfoMgr.playerDiamond);
            for (int i = 0; i < 10; i++)
            {
                Play.Press(panel, "m_BtnAd");
            }
            // The eleven ad presses in all exhaust the speed-up, and once it is exhausted both
            // buttons are disabled.
            Assert.False(Play.Child<Button>(panel, "m_BtnAd").interactable);
            Assert.False(Play.Child<Button>(panel, "m_BtnCost").interactable);
            left = TimerControllMgr.S.LeftSpeedTime;
            DataClassHandler<GameData>.Save();

            GameHarness.Restart(() => GameHarness.BuildGrid(4, 2));
            // The remaining time is restored from the save; the ±3 seconds allows for time passing
            // during the restart.
            Assert.InRange(TimerControllMgr.S.LeftSpeedTime, left - 3, left + 3);
        }

        [Fact]
        public void J18_PiggyFillsOnDefeatAndPaysByAdOrForDiamonds()
        {
            Play.FirstSession();
            Play.StepUntilDefeat();
            BigInteger piggy = PlayerInfoMgr.playerPiggyCoins;
            // One defeat in grade 0 fills the piggy with 9: three kind-0 enemies of 1 hp, each
            // paying hp × 3.
            Assert.Equal(new BigInteger(3 * 3), piggy);

            GameHarness.Click("m_BtnPiggy");
            PiggyPanel panel = GameHarness.Panel<PiggyPanel>(UIID.PiggyPanel);
            // Collect needs diamonds, which this player has none of yet, so only the ad works.
            Assert.False(Play.Child<Button>(panel, "m_BtnCollect").interactable);
            BigInteger coins = PlayerInfoMgr.playerCoins;
            Play.Press(panel, "m_BtnAd");
            Assert.Equal(coins + piggy, PlayerInfoMgr.playerCoins);
            Assert.Equal(new BigInteger(0), PlayerInfoMgr.playerPiggyCoins);
            GameHarness.Step(1f);

            GetDiamonds();
            int diamonds = PlayerInfoMgr.playerDiamond;
            Play.StepUntilDefeat();
            // The second click is expected to reopen the same panel instance, since the earlier
            // panel reference is used again.
            GameHarness.Click("m_BtnPiggy");
            coins = PlayerInfoMgr.playerCoins;
            Play.Press(panel, "m_BtnCollect");
            Assert.Equal(coins + piggy, PlayerInfoMgr.playerCoins);
            // Collecting for diamonds takes the grade-0 piggy cost from the table.
            Assert.Equal(diamonds - TDGradeTable.GetData(0).piggyCost, PlayerInfoMgr.playerDiamond);
            Assert.Equal(new BigInteger(0), PlayerInfoMgr.playerPiggyCoins);
        }

        [Fact]
        public void J15_GetDiamondsTwiceADayAndKeptAfterRestart()
        {
            GameHarness.NewGame();
            GameHarness.Boot(() => GameHarness.BuildGrid(4, 2));
            GameHarness.Click("m_BtnDiamond");
            GetDiamondPanel panel = GameHarness.Panel<GetDiamondPanel>(UIID.GetDiamondPanel);
            // The label counts the claims left for the day, starting from two.
            Assert.Equal("2/2", Play.Child<Text>(panel, "m_BtnDes").text);

            Play.Press(panel, "m_BtnAd");
            // Each claim pays 5 diamonds.
            Assert.Equal(5, PlayerInfoMgr.playerDiamond);
            Assert.Equal("1/2", Play.Child<Text>(panel, "m_BtnDes").text);
            Play.Press(panel, "m_BtnAd");
            Assert.Equal("0/2", Play.Child<Text>(panel, "m_BtnDes").text);
            Assert.False(Play.Child<Button>(panel, "m_BtnAd").interactable);

            GameHarness.Restart(() => GameHarness.BuildGrid(4, 2));
            // Both the diamonds and the spent claims survive a restart, so the button stays
            // disabled.
            Assert.Equal(10, PlayerInfoMgr.playerDiamond);
            GameHarness.Click("m_BtnDiamond");
            Assert.False(Play.Child<Button>(GameHarness.Panel<GetDiamondPanel>(UIID.GetDiamondPanel), "m_BtnAd").interactable);
        }

        [Fact]
        public void Timers_PlayTimeIsRecordedAndSavedEveryMinute()
        {
            GameHarness.NewGame();
            GameHarness.Boot(() => GameHarness.BuildGrid(4, 2));
            long first = long.Parse(GameHarness.Data.lastPlayTimeString);
            // The 20 ms sleep makes the next millisecond timestamp later than the first.
            System.Threading.Thread.Sleep(20);
            GameHarness.Step(59f);
            // 59 seconds is under the one-minute period, so the recorded time must not move yet.
            Assert.Equal(first, long.Parse(GameHarness.Data.lastPlayTimeString));

            GameHarness.Step(2f);
            long second = long.Parse(GameHarness.Data.lastPlayTimeString);
            Assert.True(second > first);
            string save = File.ReadAllText(Path.Combine(Application.persistentDataPath, "GameData.json"));
            // The new value must also be written to GameData.json in the persistent data path, not
            // only held in memory.
            Assert.Contains(second.ToString(), save);
        }

        /// <summary>Wall-clock time away: the saved last play time moved back (the frame clock can't pass it).</summary>
        private static void AwayFor(long seconds)
        {
            // GetTimeStamp is in milliseconds, so seconds × 1000 moves the last play time that far
            // into the past; 2 hours moves it back by 7200000.
            GameHarness.Data.lastPlayTimeString = (long.Parse(GameExtensions.GetTimeStamp()) - seconds * 1000).ToString();
        }

        private static OffPanel PauseAndResume(long seconds)
        {
            // The messages follow a backgrounding order: focus lost, then pause, the clock moved
            // while paused, then unpause and focus.
            PlayerLoop.SendApplicationFocus(false);
            PlayerLoop.SendApplicationPause(true);
            AwayFor(seconds);
            PlayerLoop.SendApplicationPause(false);
            PlayerLoop.SendApplicationFocus(true);
            return WaitOffPanel();
        }

        private static OffPanel WaitOffPanel()
        {
            // The panel is looked up twice, because it may not exist yet or may still be opening.
            GameHarness.StepUntil(() => GameHarness.Panel<OffPanel>(UIID.OffPanel) != null
                && GameHarness.Panel<OffPanel>(UIID.OffPanel).isOpen, 3f);
            return GameHarness.Panel<OffPanel>(UIID.OffPanel);
        }

        /// <summary>The HUD diamond button's panel, claimed once.</summary>
        private static void GetDiamonds()
        {
            GameHarness.Click("m_BtnDiamond");
            GetDiamondPanel panel = GameHarness.Panel<GetDiamondPanel>(UIID.GetDiamondPanel);
            Play.Press(panel, "m_BtnAd");
            // Two ad presses use up the day's two claims, giving 10 diamonds.
            Play.Press(panel, "m_BtnAd");
            Play.Press(panel, "m_BtnClose");
            GameHarness.Step(1f);
        }
    }
}
