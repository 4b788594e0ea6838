using System;
using System.Collections.Generic;
using System.IO;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start (issues 2 and 9), the panels and the object pools (issue 6).</summary>
    public class FrameworkTests
    {
        // Issues 2, 7 and 9: AppLoader's frame steps run ApplicationMgr's three init steps in order, the
        // start process's nodes in the order StartProcessModule appends them, then open the main screen.
        [Fact]
        public void Start_RunsInitStepsAndNodesInOrder_ThenShowsNewPlayersCounts()
        {
            GameHarness.NewGame();
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            List<string> lines = CaptureOutput(() => GameHarness.Boot());

            // Each line carries the sleep timeout at the time it was logged: InitAppEnvironment sets it.
            AssertInOrder(lines,
                "Init[ApplicationMgr]|" + SleepTimeout.SystemSetting,
                "Init[SDKMgr]",                                                   // InitThirdLibConfig
                "Init[AdsAdapter] valvivex done|" + SleepTimeout.SystemSetting,   // ... its InitSDK
                "Init[GameMgr]|" + SleepTimeout.NeverSleep,                       // StartGame, after InitAppEnvironment
                "ExecuteNode:InitEnvironmentNode",
                "ExecuteNode:LoadTableNode",
                "ExecuteNode:InitModuleNode",
                "ExecuteNode:LoginNode");
            Assert.Equal(60, Application.targetFrameRate);

            GamingPanel gaming = GameHarness.Panel<GamingPanel>(UIID.GamingPanel);
            Assert.True(gaming.isOpen);
            Assert.True(UIMgr.S.FindPanel(UIID.WorldUIPanel).isOpen);
            AbstractPanel logo = UIMgr.S.FindPanel(UIID.LogoPanel);
            Assert.True(logo == null || !logo.isOpen);
            Assert.Equal("1K", TextOf(gaming, "m_TxtCoin"));             // InitWithEmptyData's 1000
            Assert.Equal("0", TextOf(gaming, "m_TxtDiamond"));
        }

        // Issue 6: opened by id with arguments after UIDataModule registered it; its close button (wired
        // in OnUIInit) closes it and the event it registered no longer reaches it.
        [Fact]
        public void Panel_OpensWithArgs_ClosesAndStopsGettingItsEvents()
        {
            GameHarness.NewGame();
            GameHarness.Boot();

            GradePanel grade = (GradePanel)UIMgr.S.OpenPanel(UIID.GradePanel, true);
            Assert.True(grade.isOpen);
            Assert.False(grade.transform.Find("m_TogChange").GetComponent<Toggle>().isOn);   // args[0] true
            string next = TextOf(grade, "m_TxtNextValue");

            GameHarness.Click("m_BtnClose");
            GameHarness.StepUntil(() => !grade.isOpen, 3f);
            GameHarness.Data.AddGrade(1);   // sends UpdateGrade, which the open panel shows
            Assert.Equal(next, TextOf(grade, "m_TxtNextValue"));
        }

        // Issue 6: a pool of the game's (max 2) hands back a recycled object and refuses past its max.
        [Fact]
        public void Pool_ReusesRecycledObject_AndRefusesPastMax()
        {
            GameHarness.NewGame();
            GameHarness.Boot();
            GameObjectPoolMgr pools = GameObjectPoolMgr.S;

            GameObject a = pools.Allocate("flyGiftPrefab");
            GameObject b = pools.Allocate("flyGiftPrefab");
            Assert.NotNull(a);
            Assert.NotNull(b);
            Assert.NotSame(a, b);
            Assert.Null(pools.Allocate("flyGiftPrefab"));

            pools.Recycle(a);
            Assert.False(a.activeSelf);
            GameObject again = pools.Allocate("flyGiftPrefab");
            Assert.Same(a, again);
            Assert.True(again.activeSelf);
        }

        internal static string TextOf(Component panel, string child)
        {
            return panel.transform.Find(child).GetComponent<Text>().text;
        }

        /// <summary>The lines written to standard output while run runs, each with "|sleepTimeout" added.</summary>
        internal static List<string> CaptureOutput(Action run)
        {
            LineRecorder recorder = new LineRecorder();
            TextWriter old = Console.Out;
            Console.SetOut(recorder);
            try
            {
                run();
            }
            finally
            {
                Console.SetOut(old);
            }
            return recorder.lines;
        }

        /// <summary>Each expected text starts a line, and they come in this order.</summary>
        internal static void AssertInOrder(List<string> lines, params string[] expected)
        {
            int at = 0;
            foreach (string text in expected)
            {
                while (at < lines.Count && !lines[at].StartsWith(text, StringComparison.Ordinal))
                {
                    ++at;
                }
                Assert.True(at < lines.Count, "no line '" + text + "' in order in:\n" + string.Join("\n", lines));
                ++at;
            }
        }

        private class LineRecorder : StringWriter
        {
            public readonly List<string> lines = new List<string>();

            public override void WriteLine(string value)
            {
                lines.Add(value + "|" + Screen.sleepTimeout);
            }
        }
    }
}
