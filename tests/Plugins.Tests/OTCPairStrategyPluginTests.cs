/*
 * Tests an order-slicing pair strategy plugin through its creation form OTCUI, its ChangeParameter
 * dialog and its square-off-all toolbar item. OTCUI is filled through cascading combo picks, the
 * traded instrument first and then the underlying. Its text boxes show the last price and the
 * limits taken from quotes. FillOrderSlicer adds the client, total quantity and slice, then clicks
 * place order. Tests that need an instance without the form use CreateInstance, which maps the
 * strategy's first instrument slot to id 1001 and uses default parameters. Each fact loads its own
 * plugin, and refusals are checked through the messages Ui.Run collects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using OTCPairStrategyPlugin.Forms;
using Xunit;

namespace Plugins.Tests
{
    public class OTCPairStrategyPluginTests
    {
        /// <summary>
        /// Each fact loads a new plugin, so instance counts start at zero.
        /// </summary>
        private static LoadedPlugin Load() => PluginLoader.Load("2E92F677");

        private static object Param(StrategyInstanceInfo info, string name) => info.StrategyParameters.First(p => p.Name == name).Value;

        /// <summary>Fills OTCUI through its cascades: trading INFY future on NSEFO, underlying INFY equity on NSECM.</summary>
        private static void FillOrderSlicer(OTCUI form, string slice)
        {
            Ui.Pick(Ui.Field<ComboBox>(form, "cbxClientID"), "CLIENT2");
            Ui.Pick(Ui.Field<ComboBox>(form, "tradeExchange"), "NSEFO");
            Ui.Pick(Ui.Field<ComboBox>(form, "tradeSymbol"), "INFY");
            // Index 0 takes the first expiry that the symbol cascade listed.
            Ui.Field<ComboBox>(form, "tradeExpiry").SelectedIndex = 0;
            Ui.Pick(Ui.Field<ComboBox>(form, "underExchange"), "NSECM");
            Ui.Pick(Ui.Field<ComboBox>(form, "underSymbol"), "INFY");
            Ui.Field<TextBox>(form, "totalQtytxt").Text = "10";
            Ui.Field<TextBox>(form, "sliceQtytxt").Text = slice;
            // A refusal shows a message and leaves the form open, so callers that expect one close
            // the form themselves.
            Ui.Field<Button>(form, "placeOrderBtn").PerformClick();
        }

        [Fact]
        public void New_OrderSlicer_CreatesInstanceWithLimitsFromUnderlyingLtp()
        {
            LoadedPlugin plugin = Load();
            string ltp = null, upper = null, lower = null;
            Ui.Run(() => plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo), null, null,
                Ui.On<OTCUI>(form =>
                {
                    Ui.Pick(Ui.Field<ComboBox>(form, "tradeExchange"), "NSEFO");
                    Ui.Pick(Ui.Field<ComboBox>(form, "tradeSymbol"), "INFY");
                    Ui.Field<ComboBox>(form, "tradeExpiry").SelectedIndex = 0;
                    ltp = Ui.Field<TextBox>(form, "txtLTP").Text;
                    Ui.Pick(Ui.Field<ComboBox>(form, "underExchange"), "NSECM");
                    Ui.Pick(Ui.Field<ComboBox>(form, "underSymbol"), "INFY");
                    upper = Ui.Field<TextBox>(form, "upperLimit").Text;
                    lower = Ui.Field<TextBox>(form, "lowerLimit").Text;
                    FillOrderSlicer(form, "2");
                }));

            // txtLTP shows the traded future's last price. The limits come from the underlying's
            // last price and sit 15 on either side of 1500.
            Assert.Equal("1510", ltp);
            Assert.Equal("1515", upper);
            Assert.Equal("1485", lower);
            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            // The instance name starts with OSP, the symbol and the client.
            Assert.StartsWith("OSP:INFY:CLIENT2:", info.StrategyInstanceName);
            Assert.Equal("CLIENT2", info.ClientID);
            // Parameters are stored as strings; instrumentID is the id the form resolved for the
            // chosen future.
            Assert.Equal("2", Param(info, "Slice"));
            Assert.Equal("10", Param(info, "TotalQty"));
            Assert.Equal("1515", Param(info, "UpperLimit"));
            Assert.Equal("NSEFO", Param(info, "Exchange"));
            Assert.Equal("1002", Param(info, "instrumentID"));
            Assert.Equal(true, Param(info, "Order Routing Enabled"));
        }

        [Fact]
        public void New_SliceOver50LotsOutsideNsecm_IsRefused()
        {
            LoadedPlugin plugin = Load();
            var messages = new List<string>();
            Ui.Run(() => plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo), messages, null,
                Ui.On<OTCUI>(form => { FillOrderSlicer(form, "60"); form.Close(); }));

            Assert.Contains("Max 50 slice lot allowed in F&O ", messages);
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        [Fact]
        public void New_UnreadableSliceOrNoUnderlyingSymbol_IsRefusedWithAMessage()
        {
            LoadedPlugin plugin = Load();
            var messages = new List<string>();
            Ui.Run(() => plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo), messages, null,
                Ui.On<OTCUI>(form =>
                {
                    // "two" is refused as a slice. After it is corrected, picking NSEFO as the
                    // underlying exchange leaves no underlying symbol chosen, which gives the
                    // second message.
                    FillOrderSlicer(form, "two");
                    Ui.Field<TextBox>(form, "sliceQtytxt").Text = "2";
                    Ui.Pick(Ui.Field<ComboBox>(form, "underExchange"), "NSEFO");
                    Ui.Field<Button>(form, "placeOrderBtn").PerformClick();
                    form.Close();
                }));

            // The messages come in the order of the two clicks, and neither click creates an
            // instance.
            Assert.Equal(new[] { "Please enter a valid Slice Quantity", "Please select Underlying Segment and Symbol" }, messages);
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        private static StrategyInstanceInfo CreateInstance(LoadedPlugin plugin, string name)
        {
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            // The name is the caller's, the client is always CLIENT1, and the parameters are
            // clones of the strategy defaults.
            Assert.True(plugin.Store.CreateStrategyInstance(name, strategy.ConstantID, "CLIENT1",
                new[] { new KeyValuePair<IVObject, long>(strategy.IVObjects[0].Clone(), 1001) },
                strategy.StrategyParameters.Select(p => p.Clone()).ToArray(), out string error), error);
            return plugin.Store.GetStrategyInstances().Last();
        }

        [Fact]
        public void Change_EditsLevels_AndRefusesOutOfOrderLevels()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = CreateInstance(plugin, "OSP:one");
            var messages = new List<string>();

            var dialog = (ChangeParameter)plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));
            decimal upperAfterRefusal = 0;
            Ui.Run(() => dialog.ShowDialog(), messages, null, Ui.On<ChangeParameter>(form =>
            {
                // 400 lies above the exit upper level, so the first click is refused. 250, with an
                // exit lower level of 60, is accepted and closes the dialog.
                Ui.Field<NumericUpDown>(form, "numericUpDownEntryUpper").Value = 400;
                Ui.Field<Button>(form, "buttonChange").PerformClick();
                // The value is read while the dialog is still open, to show that the refusal
                // stored nothing: it is still the default, 200.
                upperAfterRefusal = Convert.ToDecimal(Param(plugin.Store.Find(info.StrategyInstanceID), "EntryLevelUpper"));
                Ui.Field<NumericUpDown>(form, "numericUpDownEntryUpper").Value = 250;
                Ui.Field<NumericUpDown>(form, "numericUpDownExitLower").Value = 60;
                Ui.Field<Button>(form, "buttonChange").PerformClick();
            }));
            Assert.Equal(new[] { "Please enter Entry Upper Level should be Below Exit UpperLevel" }, messages);
            Assert.Equal(200, upperAfterRefusal);
            Assert.True(dialog.IsDisposed);
            Assert.Equal(250, Convert.ToDecimal(Param(plugin.Store.Find(info.StrategyInstanceID), "EntryLevelUpper")));
            Assert.Equal(60, Convert.ToDecimal(Param(plugin.Store.Find(info.StrategyInstanceID), "ExitLevelLower")));
        }

        [Fact]
        public void Change_RefusedByTheHost_ShowsItsErrorKeepsTheValuesAndStaysOpen()
        {
            LoadedPlugin plugin = Load();
            // The store never created instance 999. Its parameters are the strategy's own objects,
            // so the last check also shows the dialog did not write into them.
            var unknown = new StrategyInstanceInfo { StrategyInstanceID = 999, StrategyInstanceName = "gone", StrategyParameters = plugin.Provider.StrategyInfo.StrategyParameters };
            object upperBefore = Param(unknown, "EntryLevelUpper");
            var messages = new List<string>();
            bool openAfterRefusal = false;
            // Runtime properties are passed as null.
            var dialog = (ChangeParameter)plugin.Provider.GetStrategyParameterChangeDialog(unknown, null);
            Ui.Run(() => dialog.ShowDialog(), messages, null, Ui.On<ChangeParameter>(form =>
            {
                Ui.Field<NumericUpDown>(form, "numericUpDownEntryUpper").Value = 250;
                Ui.Field<Button>(form, "buttonChange").PerformClick();
                openAfterRefusal = !form.IsDisposed;
                form.Close();
            }));

            // The host's error is shown after a fixed prefix, and the form stays open until the
            // test closes it.
            Assert.Equal(new[] { "Parameter change failed: No instance 999" }, messages);
            Assert.True(openAfterRefusal);
            Assert.Equal(upperBefore, Param(unknown, "EntryLevelUpper"));
        }

        [Fact]
        public void SquareOffAll_RunsSquareOffOnStartedInstancesAfterYes()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo started = CreateInstance(plugin, "OSP:started");
            CreateInstance(plugin, "OSP:stopped");
            plugin.Store.StartStrategyInstance(started.StrategyInstanceID, out _);

            // Answering No executes nothing. Yes executes a single square-off command, for the
            // started instance only.
            Ui.Run(() => Ui.ToolbarItem(plugin, "SquareOffAll").PerformClick(), null, new[] { "No" });
            Assert.Empty(plugin.Store.ExecutedActions);

            Ui.Run(() => Ui.ToolbarItem(plugin, "SquareOffAll").PerformClick(), null, new[] { "Yes" });
            ExecutedAction action = Assert.Single(plugin.Store.ExecutedActions);
            Assert.Equal(started.StrategyInstanceID, action.StrategyInstanceID);
            Assert.Equal(new Guid("28E69529-8A51-4C7F-B57A-153AFFD330D5"), action.Command.StaticID);
        }
    }
}
