using Ixberex;
using SydaTia.Game;
using Xunit;

namespace Game.Tests
{
    /// <summary>The tables and the reader (issue 4), the save data and the big coin counts (issues 4 and 5).</summary>
    public class FrameworkDataTests
    {
        // Issue 4: a table's own Parse over a file whose header has a column the table lacks and lacks
        // columns the table has, with a short row; then TableModule on the shipped files.
        [Fact]
        public void Tables_ParseOddFileByHeader_ThenTableModuleLoadsShippedRows()
        {
            GameHarness.NewGame();
            TDCannonUnlockTable.Parse(System.Text.Encoding.UTF8.GetBytes(
                "Level_main\tNoSuchField\tLevel_high\n3\t99\t5\n4\n7\t1\t8\n"));
            Assert.Equal(3, TDCannonUnlockTable.count);
            Assert.Equal(3, TDCannonUnlockTable.GetData(5).level_main);    // columns found by name
            Assert.Equal(0, TDCannonUnlockTable.GetData(5).level_Buy_Cash); // no column: default
            Assert.Equal(4, TDCannonUnlockTable.GetData(0).level_main);    // short row: the rest default
            Assert.Equal(7, TDCannonUnlockTable.GetData(8).level_main);    // the next row is read whole

            TableModule tables = GameMgr.S.AddCom<TableModule>();
            Assert.True(tables.isTableLoadFinish);
            TDPlane plane = TDPlaneTable.GetData(30);
            Assert.Equal("plane_icon_30", plane.iconName);
            Assert.Equal("10737418240", plane.dmg);
            Assert.Equal(3, TDCannonUnlockTable.GetData(5).level_main);
            Assert.Equal(4, TDCannonUnlockTable.GetData(5).level_Buy_Cash);
            Assert.Null(TDCannonUnlockTable.GetData(0));
            Assert.Equal(30, TDSignTable.GetData(6).amountReward);
            Assert.Equal("sign_day_7", TDSignTable.GetData(6).dayDes);
        }

        // Issues 4 and 5: a new player's coins (past long's range) and diamonds changed through
        // PlayerInfoMgr, spending more than held refused, and the counts kept across a restart.
        [Fact]
        public void PlayerInfo_ChangesBigCoinsAndDiamonds_RefusesOverspend_KeepsThemAfterRestart()
        {
            GameHarness.NewGame();
            GameHarness.Boot();
            BigInteger coins = PlayerInfoMgr.playerCoins;
            Assert.Equal("1000", coins.ToString());                        // InitWithEmptyData's
            Assert.Equal(0, PlayerInfoMgr.playerDiamond);

            Assert.False(PlayerInfoMgr.AddCoins(-(coins + 1)));
            Assert.Equal(coins, PlayerInfoMgr.playerCoins);
            BigInteger big = new BigInteger("98765432109876543210");       // > long.MaxValue
            Assert.True(PlayerInfoMgr.AddCoins(-(coins - 1)));
            Assert.True(PlayerInfoMgr.AddCoins(big * 4 - 1));
            Assert.Equal("395061728439506172840", PlayerInfoMgr.playerCoins.ToString());

            Assert.True(PlayerInfoMgr.AddDiamond(25));
            Assert.False(PlayerInfoMgr.AddDiamond(-26));
            Assert.Equal(25, PlayerInfoMgr.playerDiamond);
            Assert.True(PlayerInfoMgr.AddPiggyCoins(new BigInteger(3)));
            Assert.True(PlayerInfoMgr.AddDiamond(-5));
            Assert.Equal(new BigInteger(3), PlayerInfoMgr.playerPiggyCoins);   // spending diamonds leaves the piggy

            GamingPanel gaming = GameHarness.Restart();
            Assert.Equal("395061728439506172840", PlayerInfoMgr.playerCoins.ToString());
            Assert.Equal(20, PlayerInfoMgr.playerDiamond);
            Assert.Equal("20", FrameworkTests.TextOf(gaming, "m_TxtDiamond"));
        }

        // A save without task data or first start time, holding an item the table no longer has, loads
        // and drops the item; ResetData starts the coins again from a new player's.
        [Fact]
        public void Save_WithoutTaskDataOrFirstStart_AndAStaleItem_Loads_ThenResetDataStartsAgain()
        {
            GameHarness.NewGame();
            GameHarness.Boot();
            GameHarness.Data.taskData = null;
            GameHarness.Data.fistStartTimeString = null;
            GameHarness.Data.lstShopInfo.Add(new UpgradeInfo { m_ItemID = 999 });
            DataClassHandler<GameData>.Save();

            GameHarness.Restart();
            Assert.NotNull(GameHarness.Data.taskData);
            Assert.DoesNotContain(GameHarness.Data.lstShopInfo, info => info.m_ItemID == 999);

            PlayerInfoMgr.AddCoins(new BigInteger(500));
            GameHarness.Data.ResetData();
            Assert.Equal("1000", PlayerInfoMgr.playerCoins.ToString());
        }
    }
}
