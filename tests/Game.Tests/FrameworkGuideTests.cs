using System.Collections.Generic;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The first-play guide (issue 8).</summary>
    public class FrameworkGuideTests
    {
        // A new player's guide 1 finished by doing what each step asks; it stays finished after a
        // restart, and the first free diamond it held back drops.
        [Fact]
        public void Guide1_FinishedByPlaying_StaysFinished_AndLetsTheFreeDiamondDrop()
        {
            GameHarness.NewGame();
            GameHarness.Boot(() => GameHarness.BuildGrid(6, 3));
            GameHarness.Step(2f);
            SpawnMgr.S.FreeDiamondCheck(Vector3.zero);   // an enemy killed during the guide
            Assert.Equal(0, PlayerInfoMgr.playerDiamond);

            PlayGuide1();
            Assert.True(GuideMgr.S.IsGuideFinish(1));
            SpawnMgr.S.FreeDiamondCheck(Vector3.zero);
            Assert.Equal(1, PlayerInfoMgr.playerDiamond);
            // The finished merge step's command no longer listens.
            Assert.DoesNotContain(GameHarness.ListenerOwners(EventID.UpdatePlaneBuyLevel), o => o is MergeCommand);

            GameHarness.Restart(() => GameHarness.BuildGrid(6, 3));
            Assert.True(GuideMgr.S.IsGuideFinish(1));
            Assert.Equal(2, GuideMgr.S.currentGuideId);   // guide 1 is not shown again
        }

        // Guide 2's step waits on ExpMaxTrigger: exp short of the grade's need holds it back.
        [Fact]
        public void GuideStep_IsHeldBackWhileItsTriggerIsNotReady()
        {
            GameHarness.NewGame();
            GameHarness.Boot(() => GameHarness.BuildGrid(6, 3));
            GameHarness.Step(2f);
            PlayGuide1();
            Assert.Equal(2, GuideMgr.S.currentGuideId);

            GameHarness.Data.AddExp(1);
            GameHarness.Step(0.5f);
            Assert.False(WordsShown());
            GameHarness.Data.AddExp(new BigInteger(TDGradeTable.GetData(GameHarness.Data.grade).needExp));
            GameHarness.Step(0.5f);
            Assert.True(WordsShown());
        }

        /// <summary>Guide 1's steps: two taps on the buy button, a wait, a merge, the unlock panel
        /// closed, a plane moved to the shooting row.</summary>
        private static void PlayGuide1()
        {
            AssertStep(1);
            GameHarness.Click("btnAction");
            AssertStep(2);
            GameHarness.Click("btnAction");
            GameHarness.Step(1.2f);
            AssertStep(4);

            List<GridItem> same = MergeMgr.S.GetSameGridItem(true);
            same[0].OnBeginDrag();
            same[0].OnEndDrag(same[1].transform);
            GameHarness.Step(0.5f);
            AssertStep(5);

            // Step 5 waits for MoveEnableTrigger, which the unlock panel's close makes ready.
            GameHarness.Step(2f);
            Assert.False(WordsShown());
            GameHarness.Click("m_BtnConfirm");
            GameHarness.Step(1f);
            Assert.True(WordsShown());

            GridItem spawn = MergeMgr.S.GetGridGuide(GridType.Spwan);
            spawn.OnBeginDrag();
            spawn.OnEndDrag(MergeMgr.S.GetGridGuide(GridType.Shoot).transform);
            GameHarness.Step(0.5f);
        }

        private static void AssertStep(int step)
        {
            Assert.Equal(1, GuideMgr.S.currentGuideId);
            Assert.Equal(step, GuideMgr.S.currentStepId);
        }

        private static bool WordsShown()
        {
            AbstractPanel words = UIMgr.S.FindPanel(UIID.GuideWordsPanel);
            return words != null && words.isOpen;
        }
    }
}
