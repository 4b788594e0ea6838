/*
 * Tests for enemy waves, shooting, kill rewards, defeats and grade changes, and the Play helpers
 * they share. Play.FirstSession plays the guided opening so that a level-1 plane sits on the first
 * shooting cell, and Play.Shoot calls a tower's Fire and the bullet's trigger by reflection, so
 * each hit is deterministic. PromoteByPanel and StepUntilDefeat build on Shoot and frame stepping
 * to move the grade and the waves. Enemies are found with FindObjectsOfType, so only active ones
 * are counted.
 */
using System.Linq;
using System.Reflection;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>J19 enemy waves, shooting, drops and defeat; J21 grade up and down.</summary>
    public class PlayJobTests
    {
        [Fact]
        public void J19_PlaneOnShootingRowFiresAndKillPaysCoinsAndExp()
        {
            GridItem shoot = Play.FirstSession();
            // Grade 0 starts with three enemies.
            Assert.Equal(3, Play.Enemies().Length);
            BigInteger coins = PlayerInfoMgr.playerCoins;
            BigInteger dmg = new BigInteger(TDPlaneTable.GetData(shoot.Info.level).dmg);
            Assert.Equal(1f, TowerMgr.S.PowerRate);
            Assert.True(MergeMgr.S.CanShoot(shoot.Id));
            // A locked cell, as during a merge, must not shoot.
            MergeMgr.S.SetGridLockState(shoot.Id, true);   // held by a merge
            Assert.False(MergeMgr.S.CanShoot(shoot.Id));
            MergeMgr.S.SetGridLockState(shoot.Id, false);

            EnermyBase enemy = Play.Enemies()[0];
            Play.Shoot(shoot, enemy);

            Assert.False(enemy.gameObject.activeSelf);
            // The killed enemy turns inactive and a new one takes its place, so three remain
            // active.
            Assert.Equal(3, Play.Enemies().Length);
            // A kill pays twice the enemy's worth in coins, and the damage dealt, here one shot's,
            // as exp.
            Assert.Equal(coins + dmg * 2, PlayerInfoMgr.playerCoins);
            Assert.Equal(dmg.ToString(), GameHarness.Data.currentExp);
            // The first kill after the guide drops the free diamond.
            Assert.Equal(1, PlayerInfoMgr.playerDiamond);
        }

        [Fact]
        public void J19_BigEnemySplitsWhenHitsReachItsHp()
        {
            GridItem shoot = Play.FirstSession();
            Play.PromoteByPanel();
            EnermyBase big = Play.Enemies().First(e => Play.EnemyId(e) == 1);
            // The grade-1 hp table gives the hp of kind 1, the big enemy.
            BigInteger hp = new BigInteger(TDGradeTable.GetData(1).LstGradeHp[1]);
            BigInteger dmg = new BigInteger(TDPlaneTable.GetData(shoot.Info.level).dmg);
            int count = Play.Enemies().Length;

            Play.Shoot(shoot, big);
            Assert.True(big.gameObject.activeSelf);
            // A hit that does not kill gives no exp.
            Assert.Equal("0", GameHarness.Data.currentExp);
            // The enemy's label shows the hp left, such as 120 − 20 = 100.
            Assert.Equal((hp - dmg).ToString(), big.m_Txt.text);

            BigInteger coins = PlayerInfoMgr.playerCoins;
            // Up to 20 shots, stopping once the big enemy dies.
            for (int i = 0; i < 20 && big.gameObject.activeSelf; i++)
            {
                Play.Shoot(shoot, big);
            }
            // The kill pays the whole hp as exp and twice the hp in coins.
            Assert.Equal(hp.ToString(), GameHarness.Data.currentExp);
            Assert.Equal(coins + hp * 2, PlayerInfoMgr.playerCoins);
            // It respawns and leaves two of the next smaller kind.
            Assert.Equal(count + 2, Play.Enemies().Length);
        }

        [Fact]
        public void J19_EnemyReachingTowersIsADefeatAndThirdOpensGradePanel()
        {
            GridItem shoot = Play.FirstSession();
            Play.PromoteByPanel();
            Play.Shoot(shoot, Play.Enemies().First(e => Play.EnemyId(e) == 0));
            Assert.NotEqual("0", GameHarness.Data.currentExp);

            // Grade 1: three of kind 0 (hp 1) and two of kind 1 (hp 120) pay hp*3 into the piggy on a defeat.
            BigInteger piggy = PlayerInfoMgr.playerPiggyCoins;
            Play.StepUntilDefeat();
            Assert.Equal("0", GameHarness.Data.currentExp);
            // 3 × 1 × 3 + 2 × 120 × 3 = 9 + 720 = 729 added.
            Assert.Equal(piggy + 3 * 3 + 2 * 360, PlayerInfoMgr.playerPiggyCoins);
            Assert.Equal(5, Play.Enemies().Length);
            // After a defeat the wave restarts beyond z = 15.
            Assert.True(Play.Enemies().All(e => e.transform.position.z > 15f));
            Assert.False(GameHarness.Panel<GradePanel>(UIID.GradePanel).isOpen);

            Play.StepUntilDefeat();
            Play.StepUntilDefeat();
            GradePanel panel = GameHarness.Panel<GradePanel>(UIID.GradePanel);
            Assert.True(panel.isOpen);
            // The third defeat offers a demotion: the toggle is off and the Low button is shown.
            Assert.False(Play.Child<Toggle>(panel, "m_TogChange").isOn);
            Assert.True(Play.Child<Button>(panel, "m_BtnLow").gameObject.activeSelf);
        }

        [Fact]
        public void J21_PromoteWithFullExpDemoteByAdAndFreeWheelFromGradeTwo()
        {
            Play.FirstSession();
            GameHarness.Click("m_BtnGrade");
            GradePanel panel = GameHarness.Panel<GradePanel>(UIID.GradePanel);
            // At grade 0 with no exp, neither Up nor Low is offered.
            Assert.False(Play.Child<Button>(panel, "m_BtnUp").gameObject.activeSelf);
            Assert.False(Play.Child<Button>(panel, "m_BtnLow").gameObject.activeSelf);
            Play.Press(panel, "m_BtnClose");
            GameHarness.Step(1f);

            Play.PromoteByPanel();
            Assert.Equal(1, GameHarness.Data.grade);
            Assert.Equal("0", GameHarness.Data.currentExp);
            Assert.Equal(5, Play.Enemies().Length);
            // The wheel only opens from grade 2.
            Assert.Null(GameHarness.Panel<WheelPanel>(UIID.WheelPanel));

            Play.PromoteByPanel();
            Assert.Equal(2, GameHarness.Data.grade);
            WheelPanel wheel = GameHarness.Panel<WheelPanel>(UIID.WheelPanel);
            Assert.True(wheel.isOpen);
            Assert.True(Play.Child<Transform>(wheel, "m_ObjFreeChance").gameObject.activeSelf);
            UIMgr.S.ClosePanel(wheel);

            GameHarness.Click("m_BtnGrade");
            Play.Press(GameHarness.Panel<GradePanel>(UIID.GradePanel), "m_BtnLow");
            Assert.Equal(1, GameHarness.Data.grade);
            Assert.Equal(5, Play.Enemies().Length);
            // The demotion respawns the wave at grade 1, so the big enemy has full hp again.
            Assert.Equal(new BigInteger(TDGradeTable.GetData(1).LstGradeHp[1]).ToString(),
                Play.Enemies().First(e => Play.EnemyId(e) == 1).m_Txt.text);
        }

        [Fact]
        public void J21_GradePanelOpensAtTopGrade()
        {
            Play.FirstSession();
            // A player at the last grade of the table (reaching it by play takes far longer than a test).
            int top = TDGradeTable.dataList.Count - 1;
            // The grade is set directly in the save data; the panel reads it when opened.
            GameHarness.Data.grade = top;

            GameHarness.Click("m_BtnGrade");
            GradePanel panel = GameHarness.Panel<GradePanel>(UIID.GradePanel);
            Assert.True(panel.isOpen);
            // Grades are shown from 1, so index top is displayed as top + 1.
            Assert.Equal((top + 1).ToString(), Play.Child<Text>(panel, "m_TxtCurrentGrade").text);
            Assert.True(Play.Child<Button>(panel, "m_BtnLow").gameObject.activeSelf);
        }
    }

    /// <summary>Playing as a player does, through the game's own objects.</summary>
    internal static class Play
    {
        /// <summary>
        /// Covers private, protected and public instance members for the reflection lookups.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// A new player's first session as guide 1 leads it: two planes bought, merged, and the level-1
        /// plane dragged to the shooting row (the drag's raycasts reach GridItem.OnEndDrag).
        /// </summary>
        public static GridItem FirstSession()
        {
            GameHarness.NewGame();
            GameHarness.Boot(() => GameHarness.BuildGrid(4, 2));
            // Both clicks press buttons named btnAction, buying two planes the way the guide shows
            // them.
            GameHarness.Click("btnAction");
            GameHarness.Click("btnAction");
            GameHarness.Step(1.5f);
            // The two level-0 planes merge on spawn cell 1.
            Cell(GridType.Spwan, 0).OnEndDrag(Cell(GridType.Spwan, 1).transform);
            // The wait is for the unlock panel's confirm button to become active, which can take
            // up to 10 seconds.
            GameHarness.StepUntil(() => UIMgr.S.FindPanel(UIID.UnlockPlanePanel) != null
                && Child<Button>(UIMgr.S.FindPanel(UIID.UnlockPlanePanel), "m_BtnConfirm").IsActive(), 10f);
            GameHarness.Click("m_BtnConfirm");
            GameHarness.Step(1f);
            Cell(GridType.Spwan, 1).OnEndDrag(Cell(GridType.Shoot, 0).transform);
            GameHarness.Step(1f);
            // The guide counts as finished only after the plane reaches the shooting row.
            Assert.True(GuideMgr.S.IsGuideFinish(1));
            return Cell(GridType.Shoot, 0);
        }

        /// <summary>A click on the panel's own button (names repeat across panels).</summary>
        public static void Press(AbstractPanel panel, string name)
        {
            GameHarness.Press(Child<Button>(panel, name));
        }

        public static GridItem Cell(GridType type, int index)
        {
            // Cells of one type are ordered by Id, so the index counts within that type; ElementAt
            // throws if the index is past the last cell.
            return Object.FindObjectsOfType<GridItem>().Where(g => g.GridType == type).OrderBy(g => g.Id).ElementAt(index);
        }

        public static EnermyBase[] Enemies()
        {
            return Object.FindObjectsOfType<EnermyBase>();
        }

        public static int EnemyId(EnermyBase enemy)
        {
            return (int)typeof(EnermyBase).GetField("m_EnermyId", Any).GetValue(enemy);
        }

        public static T Child<T>(Component root, string name) where T : Component
        {
            // Inactive children are searched too; First throws if no child has the name.
            return root.GetComponentsInChildren<T>(true).First(c => c.name == name);
        }

        /// <summary>
        /// The cell's tower finds the enemy (the stand-in's overlap query finds nothing, so the found
        /// enemy is handed to the tower's Fire) and the bullet the plane fires hits it (its trigger message).
        /// </summary>
        public static void Shoot(GridItem cell, EnermyBase enemy)
        {
            // A tower is matched to the cell by position, because the tower sits where its cell
            // is.
            TowerBase tower = Object.FindObjectsOfType<TowerBase>().First(t => t.transform.position == cell.transform.position);
            typeof(TowerBase).GetField("m_ClosestEnermy", Any).SetValue(tower, enemy);
            typeof(TowerBase).GetMethod("Fire", Any).Invoke(tower, null);
            // Single requires exactly one bullet in the scene, so the bullet of an earlier shot
            // must already be gone.
            BullectBase bullet = Object.FindObjectsOfType<BullectBase>().Single();
            // The tag is set so that the bullet's trigger accepts the enemy.
            enemy.gameObject.tag = "EnemyTag";
            typeof(BullectBase).GetMethod("OnTriggerEnter", Any).Invoke(bullet, new object[] { enemy.GetComponent<Collider>() });
        }

        /// <summary>Kills until the exp bar is full, then promotes through the HUD grade button.</summary>
        public static void PromoteByPanel()
        {
            GridItem cell = Cell(GridType.Shoot, 0);
            GameData data = GameHarness.Data;
            // The highest-id enemy, the biggest, is shot until the exp reaches the grade's
            // needExp; the 2000-shot cap stops the loop if it never does.
            for (int i = 0; i < 2000 && new BigInteger(data.currentExp) < new BigInteger(TDGradeTable.GetData(data.grade).needExp); i++)
            {
                Shoot(cell, Enemies().OrderByDescending(EnemyId).First());
            }
            GameHarness.Step(1f);
            // The grade panel's Up button is pressed once the exp bar is full.
            GameHarness.Click("m_BtnGrade");
            Press(UIMgr.S.FindPanel(UIID.GradePanel), "m_BtnUp");
            GameHarness.Step(1f);
        }

        /// <summary>Lets the waves walk until one reaches the towers.</summary>
        public static void StepUntilDefeat()
        {
            // Enemies walk toward lower z, so the smallest z is the front of the wave.
            float last = Enemies().Min(e => e.transform.position.z);
            GameHarness.StepUntil(() =>
            {
                float nearest = Enemies().Min(e => e.transform.position.z);
                // A jump back of more than 1 unit means the wave respawned after a defeat; for
                // example, a front at z = 2 that reads 20 on the next step.
                bool respawned = nearest > last + 1f;
                last = nearest;
                return respawned;
            }, 60f);
        }
    }
}
