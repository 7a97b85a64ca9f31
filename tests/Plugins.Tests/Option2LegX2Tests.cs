/*
 * Exercises the Option2LegX2 plugin through its host: the creation form, the parameter-change
 * form, the grid cell provider and the spread arithmetic in StrategyCalculation. Each test loads
 * the plugin itself. The tests build or drive an instance on the two option legs 35020 and 35022,
 * then read back the store, the form labels or the grid cells. Ui.Run shows a modal form, and its
 * handler returns false for any form other than the one under test. The answer list given to
 * Ui.Run replies to message boxes in the order they appear. Every spread in the asserts follows
 * one rule, traced in the last test: signed leg costs times lots, divided by the leg-1 lots.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Strategy.Option2LegX2;
using HostStandIn;
using QX.Common.Lib;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>Option2LegX2 (040, 21444BAF): creation form, parameter form, grid and the spread rules.</summary>
    public class Option2LegX2Tests
    {
        /// <summary>
        /// Loads the plugin by its key; each test calls this to get its own provider and store.
        /// </summary>
        private static LoadedPlugin Load() => PluginLoader.Load("21444BAF");

        /// <summary>
        /// Reads the value the store now holds for a named parameter of the instance; First throws
        /// if no parameter has that name, which fails the test.
        /// </summary>
        private static object Param(LoadedPlugin plugin, long id, string name) => plugin.Store.Find(id).StrategyParameters.First(p => p.Name == name).Value;

        /// <summary>An instance on NIFTY 31Dec2026 CE 24000 (35020, lot 50) and CE 24100 (35022) with these lots, made as the creation form makes it.</summary>
        private static long NewInstance(LoadedPlugin plugin, int lotsLeg1, int lotsLeg2)
        {
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            // Clones the parameter list item by item and sets only the two lot counts, so every
            // other parameter keeps the strategy's default.
            var parameters = strategy.StrategyParameters.Select(p => p.Clone()).ToArray();
            parameters.First(p => p.Name == "FirstLegOrderQuantityInLots").Value = lotsLeg1;
            parameters.First(p => p.Name == "SecondLegOrderQuantityInLots").Value = lotsLeg2;
            // The store's error text becomes the assert message, so a refused creation reports
            // why. Leg 1 is bound to 35020 and leg 2 to 35022, in IVObjects order.
            Assert.True(plugin.Store.CreateStrategyInstance("o2l", strategy.ConstantID, "CLIENT1", new[]
            {
                new KeyValuePair<IVObject, long>(strategy.IVObjects[0].Clone(), 35020), new KeyValuePair<IVObject, long>(strategy.IVObjects[1].Clone(), 35022),
            }, parameters, out string error), error);
            // Takes the last listed instance, which relies on the store listing the newest
            // instance last.
            return plugin.Store.GetStrategyInstances().Last().StrategyInstanceID;
        }

        [Fact]
        public void New_CreatesInstanceOnTwoOptionLegs_RefusingAMissingLeg()
        {
            LoadedPlugin plugin = Load();
            // Drops the subscription held under this key before the form opens, so the final
            // IsSubscribed check on 35020 depends on what the creation form does.
            Ui.Quotes.Unsubscribe("35020-Option2LegX1CustomizationProvider");
            string missing = null;
            Form form = plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo);
            // The handler acts only on the creation form. The first Create click, with leg 2 still
            // empty, must be refused, and its error label is captured then. Leg 2 and the lot
            // counts are filled in only for the second click.
            Ui.Run(() => form.ShowDialog(), null, null, f =>
            {
                if (f != form) return false;
                Ui.Pick(Ui.Field<ComboBox>(form, "cbxSymbol"), "NIFTY");
                Ui.Pick(Ui.Field<ComboBox>(form, "cbxLeg1"), "NIFTY 31Dec2026 CE 24000");
                Ui.Field<Button>(form, "btnCreate").PerformClick();
                missing = Ui.Field<Label>(form, "lblError").Text;
                Ui.Pick(Ui.Field<ComboBox>(form, "cbxLeg2"), "NIFTY 31Dec2026 CE 24100");
                Ui.Field<NumericUpDown>(form, "nudQtyLeg1").Value = 2;
                Ui.Field<NumericUpDown>(form, "nudQtyLeg2").Value = 3;
                Ui.Field<Button>(form, "btnCreate").PerformClick();
                return true;
            });

            Assert.Equal("Please select the second leg.", missing);
            // Exactly one instance exists, so the refused first click stored nothing.
            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            Assert.Equal("O2L_CLIENT1:NIFTY 31Dec2026 CE 24000/NIFTY 31Dec2026 CE 24100", info.StrategyInstanceName);
            Assert.Equal(new long[] { 35020, 35022 }, info.IVObjectToInstrumentIDMap.Select(p => p.Value));
            // Both sides stay at their default values 1 and 2, while the lot counts 2 and 3 come
            // from the two NumericUpDown fields.
            Assert.Equal(new object[] { 1, 2, 2, 3 }, new[] { "FirstLegOrderSide", "SecondLegOrderSide", "FirstLegOrderQuantityInLots", "SecondLegOrderQuantityInLots" }
                .Select(n => Param(plugin, info.StrategyInstanceID, n)));
            // Creating the instance leaves both leg instruments subscribed for quotes.
            Assert.True(Ui.Quotes.IsSubscribed(35020) && Ui.Quotes.IsSubscribed(35022));
        }

        [Fact]
        public void Change_ShowsMarketAndPositions_RefusesOddMaxPosition_AndConfirmsAnOffRatio()
        {
            LoadedPlugin plugin = Load();
            // Sets two lots on leg 1 and one on leg 2. With leg 1 bought at 101 and leg 2 sold at
            // 94, the market spread is (2×101 − 1×94)/2 = 54, the value the label must reach.
            long id = NewInstance(plugin, 2, 1);
            Ui.Quotes.SetQuote(35020, 100, 99, 101);
            Ui.Quotes.SetQuote(35022, 95, 94, 96);
            // A fill of 100 on leg 1, whose lot is 50, shows as 2 lots in the position label.
            plugin.Provider.OrderBookProvider.StatisticsContainer.AddTrade(id, "IV-Option-FirstLeg", plugin.Store.GetStrategyInstanceRuntimePropertyInfo(id).GetInstrument("IV-Option-FirstLeg"), 100);
            var messages = new List<string>();
            string spread = null, position = null, leg1Price = null;
            bool ratioWarning = false;
            object afterNo = null;
            Form form = plugin.Provider.GetStrategyParameterChangeDialog(plugin.Store.Find(id), plugin.Store.GetStrategyInstanceRuntimePropertyInfo(id));
            // Three message boxes are answered in order: OK to the max-position error, No to the
            // prompt of the second save, and Yes to the ratio prompt of the third save.
            Ui.Run(() => form.ShowDialog(), messages, new[] { "OK", "No", "Yes" }, f =>
            {
                if (f != form) return false;
                // The handler waits, with a limit of 3000, until the spread label shows 54.00,
                // because the label may still be unfilled when the form first appears.
                Ui.WaitFor(() => Ui.Field<Label>(form, "lblMarketSpread").Text == "54.00", 3000);
                spread = Ui.Field<Label>(form, "lblMarketSpread").Text;
                position = Ui.Field<Label>(form, "lblPositionInfoLeg1").Text;
                leg1Price = Ui.Field<Label>(form, "lblLeg1BiddingPrice").Text;
                ratioWarning = Ui.Field<Label>(form, "lblRatioError").Visible;
                // 5 is not a multiple of leg 1's 2 lots, so this save is refused with the first
                // message.
                Ui.Field<NumericUpDown>(form, "nudMaxPosition").Value = 5;
                Ui.Field<Button>(form, "btnSave").PerformClick();
                Ui.Field<NumericUpDown>(form, "nudMaxPosition").Value = 6;
                Ui.Field<NumericUpDown>(form, "nudBenchmarkSpread").Value = 2.5m;
                Ui.Field<RadioButton>(form, "rdbExitTypeBidding").Checked = true;
                // With 6 the multiple rule holds, but answering No to this save's prompt leaves
                // MaxPosition at its stored 10, which afterNo captures.
                Ui.Field<Button>(form, "btnSave").PerformClick();
                afterNo = Param(plugin, id, "MaxPosition");
                // Saves the same values again; answering Yes to the ratio prompt commits them and
                // closes the form.
                Ui.Field<Button>(form, "btnSave").PerformClick();
                return true;
            });

            Assert.Equal("54.00", spread);
            Assert.Equal("PosLeg1: 2", position);
            // 47.00 is the leg-1 price that gives a spread of 0 against leg 2 sold at 94: (2×47 −
            // 1×94)/2 = 0.
            Assert.Equal("47.00", leg1Price);
            Assert.True(ratioWarning);
            Assert.Equal(10, afterNo);
            Assert.Equal(3, messages.Count);
            Assert.Equal("Max Position must be in the multiple of order quantity of Leg1", messages[0]);
            Assert.StartsWith("Defined ratio is not sync with current market condition.", messages[2]);
            Assert.Equal(6, Param(plugin, id, "MaxPosition"));
            Assert.Equal(2.5, Param(plugin, id, "BenchMarkSpread"));
            Assert.Equal((int)ExitTypeLogic.Bidding, Param(plugin, id, "ExitTypeLogic"));
            // A parameter the form never touches keeps its value of 75 through the save.
            Assert.Equal(75.0, Param(plugin, id, "ConvertEntryOrderToMarketAfterPercentageFill"));
            Assert.False(form.Visible);
        }

        [Fact]
        public void Grid_FifteenCustomColumns_WithSidesSpreadDirectionAndLegPositions()
        {
            LoadedPlugin plugin = Load();
            long id = NewInstance(plugin, 1, 1);
            // A leg-2 fill of −150 is −3 lots of 50 in the SL Pos column; leg 1 has no fill, so
            // its column shows a dash.
            plugin.Provider.OrderBookProvider.StatisticsContainer.AddTrade(id, "IV-Option-SecondLeg", plugin.Store.GetStrategyInstanceRuntimePropertyInfo(id).GetInstrument("IV-Option-SecondLeg"), -150);
            // Fills a new CellInfo for one column from the instance's current stored and runtime
            // values, as the grid would.
            CellInfo Cell(string column)
            {
                var cell = new CellInfo();
                plugin.Provider.UpdateColumnValueAndStyle(column, plugin.Store.Find(id), plugin.Store.GetStrategyInstanceRuntimePropertyInfo(id), cell);
                return cell;
            }

            Assert.Equal(15, plugin.Provider.StrategyPageCustomColumns.Length);
            Assert.Equal("BUY", Cell("$#FirstLegOrderSide").CellValue);
            Assert.Equal(Color.Blue, Cell("$#FirstLegOrderSide").CellBackColor);
            Assert.Equal(Color.Red, Cell("$#SecondLegOrderSide").CellBackColor);
            Assert.Equal("Leg1", Cell("$#BiddingLeg").CellValue);
            Assert.Equal(-3, Cell("##SL Pos").CellValue);
            Assert.Equal("-", Cell("##FL Pos").CellValue);
            // Reads the spread column once at 2.5 so that the next read, at 1.0, is a fall, which
            // shows as 1.00 in red.
            plugin.Store.SetPublishedParameter(id, "MarketSpread", 2.5);
            Cell("#$MarketSpread");
            plugin.Store.SetPublishedParameter(id, "MarketSpread", 1.0);
            CellInfo down = Cell("#$MarketSpread");
            Assert.Equal("1.00", down.CellValue);
            Assert.Equal(Color.Red, down.CellForeColor);
        }

        [Fact]
        public void StrategyCalculation_SpreadIsSignedCostPerLegOneLot_AndReferencePricesSolveIt()
        {
            // The second quote value is what a seller gets and the third is what a buyer pays:
            // 35016 sells at 9.5 and buys at 10, and 35017 sells at 4 and buys at 5.
            Ui.Quotes.SetQuote(35016, 10, 9.5, 10);
            Ui.Quotes.SetQuote(35017, 4.5, 4, 5);
            IMarketDataContainerInfo leg1 = Ui.Quotes.GetMarketDataContainer(35016), leg2 = Ui.Quotes.GetMarketDataContainer(35017);

            // Buying leg 1 and selling leg 2 with lots 2 and 4 gives (2×10 − 4×4)/2 = 2; the
            // reverse sides give (−2×9.5 + 4×5)/2 = 0.5. The signed cost is divided by the leg-1
            // lots.
            Assert.Equal(2, StrategyCalculation.GetMarketSpread(OrderSide.Buy, OrderSide.Sell, leg1, leg2, 2, 4));
            Assert.Equal(0.5, StrategyCalculation.GetMarketSpread(OrderSide.Sell, OrderSide.Buy, leg1, leg2, 2, 4));
            // The reference prices solve the same formula for one leg, given the spread 2 and the
            // other leg's price. (2×p − 4×4)/2 = 2 gives p = 10, and (2×10 + 4×q)/2 = 2 gives the
            // signed q = −4 for the sold leg.
            Assert.Equal(10, StrategyCalculation.GetReferenceBiddingPriceLeg1(OrderSide.Buy, OrderSide.Sell, 2, 4, 2, 4));
            Assert.Equal(-4, StrategyCalculation.GetReferenceBiddingPriceLeg2(OrderSide.Buy, OrderSide.Sell, 2, 10, 2, 4));
            // The _SL variants return the same prices with the opposite sign.
            Assert.Equal(-10, StrategyCalculation.GetReferenceBiddingPriceLeg1_SL(OrderSide.Buy, OrderSide.Sell, 2, 4, 2, 4));
            Assert.Equal(4, StrategyCalculation.GetReferenceBiddingPriceLeg2_SL(OrderSide.Buy, OrderSide.Sell, 2, 10, 2, 4));
            // Zero leg-1 lots divide by zero in double arithmetic, giving positive infinity
            // instead of an exception.
            Assert.Equal(double.PositiveInfinity, StrategyCalculation.GetMarketSpread(OrderSide.Buy, OrderSide.Buy, leg1, leg2, 0, 4));
        }
    }
}
