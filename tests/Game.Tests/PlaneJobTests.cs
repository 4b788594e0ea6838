/*
 * Tests for buying, the shop, merging, moving, deleting and gift boxes, run by pressing the HUD
 * and panel buttons and by calling the GridItem and MergeMgr entry points directly. Each test
 * starts a new game through Start or RestartWithPlanes with a chosen count of spawn and shooting
 * cells, then uses Buy and Drag, each of which steps the game one second. Cells are read from
 * MergeMgr's private cell dictionary, keyed by cell id. Private fields are reached through F,
 * which walks the type's base classes. Game state and player wallets live in static singletons, so
 * each test first resets them through GameHarness.NewGame.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The plane jobs (issue 10, J1-J11, J13, J24, J25): buying, the shop, merging, moving, deleting and
    /// the gift boxes, driven from the HUD's buttons, the panels' buttons, and the GridItem/MergeMgr calls a
    /// raycast hit would reach (the stand-in's physics hits nothing).
    /// </summary>
    public class PlaneJobTests
    {
        // ---- the jobs --------------------------------------------------------------------------------

        [Fact]
        public void J1_BuyButton_TakesThePrice_RaisesIt_AndPutsAPlaneOnTheFirstFreeSpawnCell()
        {
            // Start(3, 1) builds spawn cells 0 to 2 and shooting cell 3.
            UpgradeButton buy = BuyButton(Start(3, 1));
            // After this buy, cell 1 is the first free spawn cell, so the paid buy below must land
            // there.
            Buy(buy); // the first buy is the free ad plane (J3), on cell 0
            UpgradeHandler handler = GameHarness.Data.GetPlaneHandlerByLevel(0);
            // The price is kept as a string so that the BigInteger rebuilt from it can be compared
            // after the purchase.
            string price = handler.Price.ToString();
            BigInteger coins = PlayerInfoMgr.playerCoins;

            Buy(buy);

            // Coins fall by exactly the old price; for example, 500 before and a price of 100 must
            // leave "400".
            Assert.Equal((coins - new BigInteger(price)).ToString(), PlayerInfoMgr.playerCoins.ToString());
            // The handler's item level counts buys, including the free one, so two buys give 2.
            Assert.Equal(2, handler.Info.GetItemLevel());
            Assert.True(handler.Price > new BigInteger(price));
            Assert.Equal(0, Cell(1).Info.level);
            Assert.Equal(2, GameHarness.Data.gridInfo.Count);

            // The table's rate reads the same where a comma is the decimal separator.
            price = handler.Price.ToString();
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Under de-DE the decimal separator is a comma, so a rate parsed with the current
            // culture would give a different price string.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(price, handler.Price.ToString());
            }
            finally
            {
                // The culture is restored in finally, because CurrentCulture is per thread and
                // would leak into later tests.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void J2_ShopPlaneTab_RowsFollowTheUnlockTable_AndTheDiamondRowBuysWithDiamonds()
        {
            UpgradeButton buy = BuyButton(Start(4, 0));
            Buy(buy);
            Buy(buy);
            // Merging cells 0 and 1 leaves cell 0 empty and cell 1 at level 1, which sets
            // maxPlaneLevel to 1.
            Drag(Cell(0), Cell(1)); // maxPlaneLevel 1: CannonUnlock row 2 sells level 0 for coins, 1 for diamonds
            // The 15 diamonds match the diamond row's price: the balance is expected to be back at
            // 0 after the row is bought.
            PlayerInfoMgr.AddDiamond(15);

            UpgradeButton[] rows = OpenShopRows<PlaneShopPrefab>("m_PlaneItemListView");

            // The list holds one row per plane level, shown whether locked or not.
            Assert.Equal(42, rows.Length);
            Assert.Equal(ButtonState.CostCoin, rows[0].ButtonState);
            Assert.Equal(ButtonState.CostDiamond, rows[1].ButtonState);
            Assert.Equal(ButtonState.Lock, rows[2].ButtonState);
            // Locked rows must also refuse clicks, not only look locked.
            Assert.False(rows[2].btnAction.interactable);
            GameHarness.Press(rows[1].btnAction);
            GameHarness.Step(1f);
            Assert.Equal(0, PlayerInfoMgr.playerDiamond);
            // The diamond-bought level-1 plane goes to cell 0, the first free spawn cell after the
            // merge.
            Assert.Equal(1, Cell(0).Info.level);
        }

        [Fact]
        public void J3_FreePlaneByAd_AddsAPlaneWithoutCoins_AndIsOfferedAgainAfter60Ticks()
        {
            // The coins are read as a string before the ad buy, so that any change to the balance
            // shows up in the comparison.
            UpgradeButton buy = BuyButton(Start(3, 0));
            string coins = PlayerInfoMgr.playerCoins.ToString();
            Assert.Equal(ButtonState.Ad, buy.ButtonState);

            Buy(buy);

            Assert.Equal(coins, PlayerInfoMgr.playerCoins.ToString());
            Assert.Equal(0, Cell(0).Info.level);
            // Taking the free plane clears the timer flag, and the button falls back to a coin
            // price.
            Assert.False(TSingleton<TimerControllMgr>.S.FreeBuyPlane);
            Assert.Equal(ButtonState.CostCoin, buy.ButtonState);
            Assert.Equal(1, GameHarness.Data.GetPlaneHandlerByLevel(0).Info.GetItemLevel());
            Buy(buy);
            // A merge is needed here because the free-plane timer only runs once a level-1 plane
            // exists; 61 seconds passes the 60-tick period by one.
            Drag(Cell(0), Cell(1)); // the timers run from plane level 1 on
            GameHarness.Step(61f);
            Assert.Equal(ButtonState.Ad, buy.ButtonState); // offered again after 60 ticks
        }

        [Fact]
        public void J4_ShopSpecialTab_StrengthRowTakesItsPrice_AndRaisesTowerMgrsPowerRate()
        {
            Start(1, 0);
            // 15000 is the strength row's price, added so that the purchase cannot fail for want
            // of coins.
            PlayerInfoMgr.AddCoins(new BigInteger(15000));
            // The special rows' buttons have no lock toggle (their ids are past every plane unlock
            // level); the shop keeps its rows, so the next open renders them so.
            foreach (UpgradeButton row in OpenShopRows<SpecialShopPrefab>("m_SpecialItemListView"))
            {
                // The rows exist only after the first open, so the toggle is cleared on them, and
                // the shop is then reopened so that they render without it.
                row.togLock = null;
            }
            GameHarness.Click("m_BtnClose");
            GameHarness.Step(0.5f);
            UpgradeButton[] rows = OpenShopRows<SpecialShopPrefab>("m_SpecialItemListView");
            // The plane toggle starts on, so this one click switches the list to the special rows.
            GameHarness.Click("m_TogglePlane"); // off: the special list shows
            Assert.Equal(3, rows.Length);
            BigInteger coins = PlayerInfoMgr.playerCoins;

            // ShopSpecialType values index the rows in list order.
            GameHarness.Press(rows[(int)ShopSpecialType.strengh].btnAction);

            Assert.Equal((coins - new BigInteger(15000)).ToString(), PlayerInfoMgr.playerCoins.ToString());
            // One strength level raises PowerRate from 1.0 to 1.1, compared to 3 decimal places to
            // absorb float rounding.
            Assert.Equal(1.1f, TMonoSingleton<TowerMgr>.S.PowerRate, 3);
            // The level label lives on the row's SpecialShopPrefab, a parent of the button.
            Assert.Equal("Lv.1", F<Text>(rows[1].GetComponentInParent<SpecialShopPrefab>(), "m_TxtLevel").text);
        }

        [Fact]
        public void J5_DragOntoTheSameLevel_MergesIntoTheNextLevel_AndSendsTheMergeEvent()
        {
            UpgradeButton buy = BuyButton(Start(3, 0));
            Buy(buy);
            Buy(buy);
            int merges = 0;
            // The handler counts each CheckMerge dispatch, so a merge that sent the event twice
            // would fail the final assertion.
            TSingleton<Ixberex.EventSystem>.S.Register(EventID.CheckMerge, (key, args) => merges++); // the task's event

            Drag(Cell(0), Cell(1));

            // A merge empties the dragged-from cell and removes its GridInfo, leaving a single
            // entry.
            Assert.Null(Cell(0).PlanlPrefab);
            Assert.Equal(1, Cell(1).Info.level);
            Assert.Single(GameHarness.Data.gridInfo);
            Assert.Equal(1, merges);
        }

        [Fact]
        public void J6_DragOntoTheShootingRow_MovesThePlane_AndTowerMgrRegistersIt()
        {
            // With 2 spawn cells and 1 shooting cell, the shooting cell has id 2, which is also
            // TowerMgr's tower key.
            Buy(BuyButton(Start(2, 1)));
            TowerBase tower = F<Dictionary<int, TowerBase>>(TMonoSingleton<TowerMgr>.S, "m_DicTower")[2];

            Drag(Cell(0), Cell(2));

            Assert.Null(Cell(0).PlanlPrefab);
            Assert.Equal((int)GridType.Shoot, Cell(2).Info.type);
            // Assert.Same checks that the tower holds the cell's own GridInfo object, not a copy
            // with equal fields.
            Assert.Same(Cell(2).Info, F<GridInfo>(tower, "m_Info"));
            Drag(Cell(2), Cell(1));
            // Moving the plane back off the shooting row must clear the tower's info, or the tower
            // would keep firing for an empty cell.
            Assert.Null(F<GridInfo>(tower, "m_Info"));
            Assert.Equal(0, Cell(1).Info.level);
        }

        [Fact]
        public void J7_DoubleTap_MergesAnotherPlaneOfTheSameLevelIntoTheTappedCell()
        {
            UpgradeButton buy = BuyButton(Start(3, 0));
            Buy(buy);
            Buy(buy);

            // The tapped cell 1 stays in place, and the other level-0 plane, on cell 0, is pulled
            // into it.
            TSingleton<MergeMgr>.S.DoubleTapMerge(Cell(1)); // what PlaneGridMgr.OnDoubleTap's hit reaches
            GameHarness.Step(1f);

            Assert.Null(Cell(0).PlanlPrefab);
            Assert.Equal(1, Cell(1).Info.level);
            // The one-second step lets the merge finish; IsMerge still true would mean the cell
            // stayed held.
            Assert.False(Cell(1).IsMerge);
        }

        [Fact]
        public void J8_DropOnTheBin_OpensDeletePanel_AndConfirmRefundsTheInitPrice()
        {
            Buy(BuyButton(Start(2, 0)));
            BigInteger coins = PlayerInfoMgr.playerCoins;
            Cell(0).OnBeginDrag();
            // The second argument marks the drop as over the bin, so no target transform is
            // passed.
            Cell(0).OnEndDrag(null, true); // PlaneGridMgr.OnTouchUp over the bin
            GameHarness.Step(0.5f);
            DeletePanel panel = GameHarness.Panel<DeletePanel>(UIID.DeletePanel);

            GameHarness.Press(F<Button>(panel, "m_BtnConfirm"));
            GameHarness.Step(0.5f);

            Assert.Null(Cell(0).PlanlPrefab);
            Assert.Empty(GameHarness.Data.gridInfo);
            // The refund is the plane's initial price, 100 here, not the current buy price, which
            // has risen after one buy.
            Assert.Equal((coins + new BigInteger(100)).ToString(), PlayerInfoMgr.playerCoins.ToString());
        }

        [Fact]
        public void J9_TappingAGiftBox_OpensItIntoItsPlane()
        {
            // Four spawn cells leave two free after ReachLevel1 uses cells 0 and 1, so a box has
            // room to appear.
            ReachLevel1(Start(4, 0));
            GameHarness.StepUntil(() => BoxCell() != null, 12f); // the free box (J10)
            GridItem box = BoxCell();
            // A box must not be picked up by a drag; MovedByDrag returns false and leaves no drag
            // open.
            Assert.False(MovedByDrag(box));

            box.OnPointerClick(); // PlaneGridMgr.OnTouchStart's hit
            GameHarness.Step(0.1f);

            Assert.False(box.IsBox);
            Assert.False(box.IsLock);
            // StartsWith is used because Unity appends "(Clone)" to the names of instantiated
            // objects.
            Assert.StartsWith(GameHarness.Data.GetPlaneHandlerByLevel(box.Info.level).data.modelName, Model(box));
        }

        [Fact]
        public void J10_FreeBox_ComesOnTheTimer_OpensItself_AndComesAgainAfterTheFirstIsOpened()
        {
            ReachLevel1(Start(5, 0));
            // No box is expected in the first 7 seconds; the next 4 seconds must bring one, so the
            // timer fires between 7 and 11 seconds.
            GameHarness.Step(7f);
            Assert.Null(BoxCell());
            GameHarness.StepUntil(() => BoxCell() != null, 4f);
            GridItem first = BoxCell();
            Assert.StartsWith("giftBoxPrefab(", Model(first)); // the small model of BoxType.Free

            // 5.5 seconds lets the box open itself without a tap; the next box must follow within
            // 11 seconds.
            GameHarness.Step(5.5f);
            Assert.False(first.IsBox);
            GameHarness.StepUntil(() => BoxCell() != null, 11f);
        }

        [Fact]
        public void J11_FlyingGift_OpensMorePlanePanel_AndItsAdGivesFourBigBoxes()
        {
            // 14 spawn cells leave room for the four big boxes next to the level-1 plane; the
            // flying gift may take up to 50 seconds to appear.
            ReachLevel1(Start(14, 0));
            GameHarness.StepUntil(() => Object.FindObjectOfType<FlyGiftItem>() != null, 50f);

            Object.FindObjectOfType<FlyGiftItem>().ClickBtn(); // PlaneGridMgr.OnTouchStart's hit
            GameHarness.Step(0.5f);
            GameHarness.Press(F<Button>(GameHarness.Panel<MorePlanePanel>(UIID.MorePlanePanel), "m_BtnAd"));
            GameHarness.Step(0.5f);

            // The box type is read from the cell's plane prefab, so small free boxes on other
            // cells are not counted.
            Assert.Equal(4, Cells().Count(c => c.IsBox && F<BoxType>(c.PlanlPrefab, "m_BoxType") == BoxType.BigBox));
            GameHarness.Step(5.5f);
            Assert.DoesNotContain(Cells(), c => c.IsBox && F<BoxType>(c.PlanlPrefab, "m_BoxType") == BoxType.BigBox);
        }

        [Fact]
        public void J13_AutoMerge_ByAd_MergesPairsEachSecond_ForItsDuration()
        {
            GamingPanel hud = Start(5, 0);
            UpgradeButton buy = BuyButton(hud);
            // Four buys fill cells 0 to 3 with level-0 planes; the first is the free ad plane.
            for (int i = 0; i < 4; i++)
            {
                Buy(buy);
            }
            GameHarness.Click("m_BtnAutoMerge");
            GameHarness.Press(F<Button>(GameHarness.Panel<AutoMergePanel>(UIID.AutoMergePanel), "m_BtnAd"));

            // Pairs merge one per second: 0 and 1 give level 1, 2 and 3 give level 1, and the two
            // level-1 planes give the one level-2 plane checked below.
            GameHarness.Step(3.5f); // 0+1 -> 1, 2+3 -> 3, then the two level-1 planes
            Assert.Single(GameHarness.Data.gridInfo);
            Assert.Equal(2, GameHarness.Data.gridInfo[0].level);
            Button hudButton = F<Button>(hud, "m_BtnAutoMerge");
            Assert.False(hudButton.interactable);
            // 3.5 + 297 = 300.5 seconds passes the auto-merge duration, after which the HUD button
            // becomes usable again.
            GameHarness.Step(297f);
            Assert.True(hudButton.interactable);
        }

        [Fact]
        public void J24_ANewTopLevel_OpensUnlockPlanePanel_AndSurprisePanelFromLevel40()
        {
            // Both planes start at level 39, so one merge makes level 40 the new top level.
            UpgradeButton buy = BuyButton(RestartWithPlanes(39, 39));

            Drag(Cell(0), Cell(1));

            Assert.Equal(40, GameHarness.Data.maxPlaneLevel);
            // Reaching level 40 opens both panels at once, with the surprise panel on top of the
            // unlock panel.
            Assert.True(GameHarness.Panel<SurprisePanel>(UIID.SurprisePanel).isOpen);
            UnlockPlanePanel unlock = GameHarness.Panel<UnlockPlanePanel>(UIID.UnlockPlanePanel);
            Assert.True(unlock.isOpen);
            Assert.Equal(38, F<UpgradeHandler>(buy, "m_Handler").Info.m_ItemID); // CannonUnlock 41: main 39
            // The two-second step comes before the confirm press, like the wait for the confirm
            // button in Play.FirstSession.
            GameHarness.Step(2f);
            GameHarness.Press(F<Button>(unlock, "m_BtnConfirm"));
            GameHarness.Step(1f);
            Assert.False(GameHarness.Panel<SurprisePanel>(UIID.SurprisePanel).isOpen);
            Assert.False(unlock.isOpen);
        }

        [Fact]
        public void J25_FreeLevelUpOffer_ByAd_RaisesTheJustBoughtPlane()
        {
            UpgradeButton buy = BuyButton(Start(8, 0));
            // hud is null because the buy button is passed; ReachLevel1 has already made two of
            // the five buys.
            ReachLevel1(null, buy);
            for (int i = 0; i < 3; i++)
            {
                Buy(buy); // five buys in all
            }
            // 31 seconds of play makes the free level-up offer available.
            GameHarness.Step(31f);
            Assert.True(TSingleton<TimerControllMgr>.S.FreeLevelUpAvaliable);
            // The roll is seeded below the table's rate, so the next buy is sure to offer the
            // level-up.
            SeedSoNextRollIsBelow(TDFreeLevelUpTable.GetData(1).rate);

            Buy(buy);
            FreeLevelUpPanel panel = GameHarness.Panel<FreeLevelUpPanel>(UIID.FreeLevelUpPanel);
            // The panel keeps the GridInfo of the plane just bought, so the level-up below can be
            // checked on that same object.
            GridInfo bought = F<GridInfo>(panel, "m_Info");
            Assert.Equal(0, bought.level);
            GameHarness.Press(F<Button>(panel, "m_BtnAd"));
            GameHarness.Step(1f);

            Assert.Equal(1, bought.level);
            // The cell is found by its GridInfo reference, and its model must be rebuilt for level
            // 1, not only relabelled.
            Assert.StartsWith("plane_1(", Model(Cells().First(c => c.Info == bought)));
        }

        // ---- rules and error paths the jobs rest on ---------------------------------------------------

        [Fact]
        public void BuyButton_WithTooFewCoins_ShowsNotEnoughMoney_AndWithAFullGrid_NotEnoughGrid_KeepingTheCoins()
        {
            // Two spawn cells: the free plane takes cell 0 and the next buy fills cell 1, which
            // makes the grid full.
            GamingPanel hud = Start(2, 0);
            UpgradeButton buy = BuyButton(hud);
            Buy(buy);
            // The HUD button is the one ButtonUpdate_Normal only colours and whose failures GamingPanel
            // shows: its prefab has no coin or lock toggle, so it stays clickable.
            buy.togCostCoin = null;
            buy.togLock = null;
            // An Image on the button gives the colouring in ButtonUpdate_Normal a graphic to tint.
            buy.btnAction.gameObject.AddComponent<Image>();
            Text warning = F<Text>(hud, "m_TxtWaingBuy");
            Buy(buy);
            // The coins are read after the grid is full; the failed buy below must leave this
            // value unchanged.
            string coins = PlayerInfoMgr.playerCoins.ToString();

            Buy(buy); // grid full
            Assert.Equal(TDLanguageTable.Get("NotEnoughGrid"), warning.text);
            Assert.Equal(coins, PlayerInfoMgr.playerCoins.ToString());

            Drag(Cell(1), Cell(0)); // a merge frees cell 1
            // Adding the negative of the balance brings the coins to zero, so any price is too
            // high.
            PlayerInfoMgr.AddCoins(-PlayerInfoMgr.playerCoins);
            Buy(buy);
            Assert.Equal(TDLanguageTable.Get("NotEnoughMoney"), warning.text);
            // The failed buy must not place a plane in the cell the merge freed.
            Assert.Null(Cell(1).PlanlPrefab);
        }

        [Fact]
        public void Drag_OntoAnotherLevelSwaps_OntoABoxOrNothingSnapsBack_AndABoxCannotBeDragged()
        {
            UpgradeButton buy = BuyButton(Start(4, 0));
            Buy(buy);
            Buy(buy);
            Drag(Cell(0), Cell(1));
            // This buy lands on cell 0, freed by the merge, which gives different levels on cells
            // 0 and 1.
            Buy(buy); // level 0 on cell 0, level 1 on cell 1

            // A drop onto a plane of another level swaps the two planes between the cells.
            Drag(Cell(0), Cell(1));
            Assert.Equal(1, Cell(0).Info.level);
            Assert.Equal(0, Cell(1).Info.level);

            GameHarness.StepUntil(() => BoxCell() != null, 12f);
            GridItem box = BoxCell();
            // A drop onto a box snaps the plane back to cell 0, and the plane can still be picked
            // up afterwards.
            Drag(Cell(0), box);
            Assert.Equal(1, Cell(0).Info.level);
            Assert.True(MovedByDrag(Cell(0)));
            Assert.False(MovedByDrag(box));
            Cell(1).OnBeginDrag();
            // Ending a drag with no target must release the cell's lock, or the cell would stay
            // unusable.
            Cell(1).OnEndDrag(null);
            Assert.False(Cell(1).IsLock);
        }

        [Fact]
        public void DeletePanel_Cancel_KeepsThePlaneAndTheCoins()
        {
            Buy(BuyButton(Start(2, 0)));
            string coins = PlayerInfoMgr.playerCoins.ToString();
            Cell(0).OnBeginDrag();
            Cell(0).OnEndDrag(null, true);
            GameHarness.Step(0.5f);

            GameHarness.Press(F<Button>(GameHarness.Panel<DeletePanel>(UIID.DeletePanel), "m_BtnCancle"));

            Assert.Equal(0, Cell(0).Info.level);
            Assert.False(Cell(0).IsLock);
            Assert.Equal(coins, PlayerInfoMgr.playerCoins.ToString());
        }

        [Fact]
        public void Planes_AreRestoredOnTheirCellsAfterARestart_WithTheShootingRowRegistered()
        {
            UpgradeButton buy = BuyButton(Start(2, 1));
            Buy(buy);
            Buy(buy);
            // Cell 2 is the shooting cell; the plane from cell 1 moves there because the empty
            // cell gives nothing to merge with.
            Drag(Cell(1), Cell(2)); // can't merge onto an empty cell: moves

            // Restart rebuilds the same 2 + 1 grid, so the saved cell ids map back to the same
            // cells.
            GameHarness.Restart(() => GameHarness.BuildGrid(2, 1));

            Assert.Equal(0, Cell(0).Info.level);
            Assert.Null(Cell(1).PlanlPrefab);
            TowerBase tower = F<Dictionary<int, TowerBase>>(TMonoSingleton<TowerMgr>.S, "m_DicTower")[2];
            Assert.Same(Cell(2).Info, F<GridInfo>(tower, "m_Info"));
        }

        // ---- helpers -----------------------------------------------------------------------------------

        private static GamingPanel Start(int spawn, int shoot)
        {
            GameHarness.NewGame();
            // The grid-building delegate is passed to Boot, so the cells exist when the game loads
            // its save.
            return GameHarness.Boot(() => GameHarness.BuildGrid(spawn, shoot));
        }

        /// <summary>A returning player's save with two planes on spawn cells 0 and 1.</summary>
        private static GamingPanel RestartWithPlanes(int a, int b)
        {
            Start(3, 0);
            // The GridInfo entries are added to the save data directly, which is how a returning
            // player's save reaches the game.
            GameHarness.Data.gridInfo.Add(new GridInfo { id = 0, level = a, type = (int)GridType.Spwan });
            GameHarness.Data.gridInfo.Add(new GridInfo { id = 1, level = b, type = (int)GridType.Spwan });
            GameHarness.Data.maxPlaneLevel = Mathf.Max(a, b);
            // The data is saved before Restart, so the new session loads these planes rather than
            // the empty grid.
            DataClassHandler<GameData>.Save(true);
            GamingPanel hud = GameHarness.Restart(() => GameHarness.BuildGrid(3, 0));
            // The one-second step lets the restored planes appear on their cells before the caller
            // drags them.
            GameHarness.Step(1f);
            return hud;
        }

        private static void ReachLevel1(GamingPanel hud, UpgradeButton buy = null)
        {
            // A caller that already holds the buy button passes hud as null.
            buy = buy ?? BuyButton(hud);
            Buy(buy);
            Buy(buy);
            // Two level-0 planes on cells 0 and 1 merge into one level-1 plane on cell 1.
            Drag(Cell(0), Cell(1));
            Assert.Equal(1, GameHarness.Data.maxPlaneLevel);
        }

        private static UpgradeButton BuyButton(GamingPanel hud)
        {
            return F<UpgradeButton>(hud, "m_BtnBuyPlane");
        }

        private static void Buy(UpgradeButton buy)
        {
            GameHarness.Press(buy.btnAction);
            // One second per buy lets the plane appear before the next press or assertion.
            GameHarness.Step(1f);
        }

        /// <summary>A drag from one cell dropped on another, as PlaneGridMgr's touch handlers pass it on.</summary>
        private static void Drag(GridItem from, GridItem to)
        {
            from.OnPointerClick();
            from.OnBeginDrag();
            // Passing the target transform stands in for what the raycast would return under the
            // finger.
            from.OnEndDrag(to.transform);
            GameHarness.Step(1f);
        }

        private static bool MovedByDrag(GridItem cell)
        {
            cell.OnBeginDrag();
            // A successful pick-up locks a non-box cell, so IsLock serves as the sign that the
            // drag started.
            bool picked = cell.IsLock && !cell.IsBox;
            if (picked)
            {
                // Ending with no target snaps the plane back and releases the lock, leaving the
                // cell as it was.
                cell.OnEndDrag(null);
            }
            return picked;
        }

        private static List<GridItem> Cells()
        {
            return F<Dictionary<int, GridItem>>(TSingleton<MergeMgr>.S, "m_DicAllGridItem").Values.ToList();
        }

        private static GridItem Cell(int id)
        {
            return F<Dictionary<int, GridItem>>(TSingleton<MergeMgr>.S, "m_DicAllGridItem")[id];
        }

        private static GridItem BoxCell()
        {
            return Cells().FirstOrDefault(c => c.IsBox);
        }

        private static string Model(GridItem cell)
        {
            return F<GameObject>(cell.PlanlPrefab, "m_ObjPlane").name;
        }

        /// <summary>Opens the shop from the HUD; returns each shown row's button.</summary>
        private static UpgradeButton[] OpenShopRows<TRow>(string list) where TRow : UListItemView
        {
            GameHarness.Click("m_BtnShop");
            UGridListView view = F<UGridListView>(GameHarness.Panel<ShopPanel>(UIID.ShopPanel), list);
            // Inactive rows are searched too, then dropped, so the array holds only the rows the
            // list shows, in hierarchy order.
            return view.GetComponentsInChildren<TRow>(true).Where(r => r.gameObject.activeSelf)
                .Select(r => F<UpgradeButton>(r, "m_Button")).ToArray();
        }

        /// <summary>Seeds the game's generator so that its next Range(0, 100) is below rate.</summary>
        private static void SeedSoNextRollIsBelow(int rate)
        {
            // Seeds are tried from 1 upward until Range(0, 100) returns a value under rate, which
            // counts as a roll that passes.
            int seed = 0;
            do
            {
                RandomHelper.seed = ++seed;
            }
            while (RandomHelper.Range(0, 100) >= rate);
            // The passing seed is set again so the generator restarts and the game's next roll
            // repeats the one that passed.
            RandomHelper.seed = seed;
        }

        private static T F<T>(object o, string name)
        {
            // GetField with NonPublic does not return private fields declared on a base type, so
            // each base class is searched in turn.
            for (System.Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                {
                    return (T)f.GetValue(o);
                }
            }
            // No class in the hierarchy declares the field; a field of the wrong type throws
            // InvalidCastException in the cast above.
            throw new System.MissingFieldException(name);
        }
    }
}
