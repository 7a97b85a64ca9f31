/*
 * Exercises the order-slicer plugin through its own windows, driven by Ui.Run. Ui.Run answers
 * every window and message box that opens during an action, using handlers called from a timer.
 * Each test loads the plugin and opens a window from the provider: the creation dialog, the
 * parameter-change dialog, a touchline command or a toolbar item. It then fills or picks controls
 * by their private field names and checks the plugin's store for the instances created, their
 * parameters and mode, or the actions executed. Messages the plugin shows are collected and
 * compared exactly, so their text and order are part of what is tested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using DropBoxCallExecutorPlugin;
using HostStandIn;
using OtcStrategy.Forms;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>StandardStrategyPlugin (001): the order slicer OTCUI, its ChangeParameter window and SquareOffAll.</summary>
    public class StandardStrategyPluginTests
    {
        /// <summary>
        /// Every test begins with this call, and checks such as Assert.Empty or Assert.Single on
        /// the store assume that the loaded plugin's store holds nothing from earlier tests.
        /// </summary>
        private static LoadedPlugin Load() => PluginLoader.Load("A03C1C78");

        /// <summary>
        /// Looks up an instrument by numeric id in the shared client repository; the touchline test
        /// passes it to a command as the row the command acts on.
        /// </summary>
        private static QX.Base.Common.InstrumentInfo.Instrument Instrument(long id) => ClientRepositoryManager.Instance.InstrumentContainer.GetInstrumentFromID(id);

        /// <summary>
        /// Takes the first parameter with exactly this name; First throws when there is none, so a
        /// missing parameter fails the test instead of yielding null.
        /// </summary>
        private static object Param(StrategyInstanceInfo info, string name) => info.StrategyParameters.First(p => p.Name == name).Value;

        /// <summary>
        /// Null when nothing is selected; string.Join writes null as an empty field, which gives
        /// the two empty option-type and strike fields of the futures row.
        /// </summary>
        private static string Selected(OTCUI form, string combo) => Ui.Field<ComboBox>(form, combo).SelectedItem?.ToString();

        /// <summary>
        /// Besides the two quantities, writes fixed timeout, tick and limit values that reappear as
        /// "3", "2", "1490" and "1510.5" in the parameters expected by the Run test.
        /// </summary>
        private static void Fill(OTCUI form, string total, string slice)
        {
            Ui.Field<TextBox>(form, "totalQtytxt").Text = total;
            Ui.Field<TextBox>(form, "sliceQtytxt").Text = slice;
            Ui.Field<TextBox>(form, "timeOuttxt").Text = "3";
            Ui.Field<TextBox>(form, "tickSizeTxt").Text = "2";
            Ui.Field<TextBox>(form, "lowerLimit").Text = "1490";
            Ui.Field<TextBox>(form, "upperLimit").Text = "1510.5";
            // The click handler runs synchronously; any message box it raises is answered by the
            // Run timer before the click returns.
            Ui.Field<Button>(form, "placeOrderBtn").PerformClick();
        }

        /// <summary>Runs the order slicer on INFY (NSECM equity) from the New window with these quantities.</summary>
        private static void RunOnInfy(LoadedPlugin plugin, string total, string slice, List<string> messages = null)
        {
            // The dialog is created outside Run so that ShowDialog blocks inside it, where the
            // timer finds the OTCUI window and passes it to the handler.
            Form dialog = plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo);
            Ui.Run(() => dialog.ShowDialog(), messages, null, Ui.On<OTCUI>(form =>
            {
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxClient"), "CLIENT2");
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxExchange"), "NSECM");
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSymbol"), "INFY");
                Fill(form, total, slice);
                // A refused run leaves the window open, so it is closed here only while still
                // shown; otherwise Run would not return.
                if (form.Visible) form.Close();
            }));
        }

        [Fact]
        public void Touchline_BuyAndSell_OpenOrderSlicerPrefilled()
        {
            LoadedPlugin plugin = Load();
            // Assert.Equal compares sequences, so the order of the commands is checked too.
            Assert.Equal(new[] { "BuyCommand", "SellCommand" }, plugin.Provider.TouchlineContextCommands);
            Assert.Equal(Keys.F2, plugin.Provider.GetKeysForTouchlineContextCommand("SellCommand"));
            var seen = new List<string>();
            // One handler serves both commands: each OTCUI that opens appends one pipe-joined line
            // of side, exchange, segment, symbol, expiry, option type, strike and LTP, then closes
            // so that Run returns.
            Func<Form, bool> read = Ui.On<OTCUI>(form =>
            {
                seen.Add(string.Join("|", form.sideCombo.Text, Selected(form, "comboBoxExchange"), Selected(form, "comboBoxSegment"), Selected(form, "comboBoxSymbol"),
                    Selected(form, "comboBoxExpiry"), Selected(form, "comboBoxOptionType"), Selected(form, "comboBoxStrikePrice"), Ui.Field<TextBox>(form, "txtLTP").Text));
                form.Close();
            });

            Ui.Run(() => Assert.True(plugin.Provider.ExecuteTouchlineContextCommand("BuyCommand", Instrument(35080))), null, null, read);
            Ui.Run(() => Assert.True(plugin.Provider.ExecuteTouchlineContextCommand("SellCommand", Instrument(35004))), null, null, read);

            // Instrument 35080 opens as a BUY on the INFY 1500 CE option with LTP 100, and 35004
            // opens as a SELL on the INFY future with LTP 1510.
            Assert.Equal(new[] { "BUY|NSEFO|Option|INFY|31Dec2026|CE|1500|100", "SELL|NSEFO|Futures|INFY|31Dec2026|||1510" }, seen);
        }

        [Fact]
        public void New_CascadeFillsLtpAndRefusesMissingSelections()
        {
            LoadedPlugin plugin = Load();
            var messages = new List<string>();
            string side = null, ltp = null;
            string[] optionSymbols = null;
            Form dialog = plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo);
            // The dialog comes back hidden; showing it is up to the caller.
            Assert.False(dialog.Visible);
            Ui.Run(() => dialog.ShowDialog(), messages, null, Ui.On<OTCUI>(form =>
            {
                side = form.sideCombo.Text;
                // Place order is clicked after each partial selection, and each refused click
                // records one message, so the expected list gives the order of checks. With
                // nothing picked the message is "Select Segment", after the exchange it is "Select
                // Symbol", and so on up to "Select SP".
                Action run = () => Ui.Field<Button>(form, "placeOrderBtn").PerformClick();
                run();
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxExchange"), "NSEFO");
                run();
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSymbol"), "INFY");
                run();
                // Switching the segment to Option reloads the symbol list; those items must equal
                // the distinct, sorted names of the repository's option instruments.
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSegment"), "Option");
                optionSymbols = Ui.Field<ComboBox>(form, "comboBoxSymbol").Items.Cast<string>().ToArray();
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSymbol"), "NIFTY");
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxExpiry"), "31Dec2026");
                run();
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxOptionType"), "PE");
                run();
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxStrikePrice"), "24200");
                // Only once the strike is picked is the selection complete, and the LTP box then
                // holds "110" for NIFTY 24200 PE.
                ltp = Ui.Field<TextBox>(form, "txtLTP").Text;
                form.Close();
            }));

            // The side is read as the window opens, so SELL is the New window's default.
            Assert.Equal("SELL", side);
            Assert.Equal(new[] { "Select Segment", "Select Symbol", "Select Expiry", "Select OptionType", "Select SP" }, messages);
            Assert.Equal("110", ltp);
            Assert.Equal(ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.AvailableInstrument.Select(i => i.Name).Distinct().OrderBy(n => n), optionSymbols);
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        [Fact]
        public void Run_CreatesNamedInstanceWithFormValuesAndStartsIt()
        {
            LoadedPlugin plugin = Load();
            // A total of 10 and a slice of 2 become the Lot "10" and Slice_Lot "2" parameters,
            // stored as strings.
            RunOnInfy(plugin, "10", "2");

            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            // Accepts one or two digits per time field, so the check holds at any time of day.
            Assert.Matches(@"^OTC_INFY_CLIENT2_\d{1,2}:\d{1,2}:\d{1,2}$", info.StrategyInstanceName);
            Assert.Equal("CLIENT2", info.ClientID);
            // INFY on NSECM resolves to instrument 1002.
            Assert.Equal(1002, info.IVObjectToInstrumentIDMap[0].Value);
            // Everything except the routing flag (bool true) is stored as a string; "NRML" and
            // "100000" are not typed into the form by Fill.
            Assert.Equal(new object[] { true, "NRML", "SELL", "10", "2", "2", "3", "100000", "1490", "1510.5" },
                new[] { "Order Routing Enabled", "ProductType", "EntrySide", "Lot", "Slice_Lot", "biddingTick", "timeout", "attempt", "LowerLevel", "UpperLevel" }.Select(n => Param(info, n)));
            // A successful run also starts the instance, leaving it in Live mode.
            Assert.Equal(StrategyMode.Live, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID).StrategyMode);
        }

        [Fact]
        public void Run_WithoutSliceQty_IsRefusedAndCreatesNothing()
        {
            LoadedPlugin plugin = Load();
            var messages = new List<string>();
            RunOnInfy(plugin, "10", "", messages);

            // The exact comparison includes the message's trailing space; a refused run creates
            // nothing.
            Assert.Equal(new[] { "invalid Slice Qty " }, messages);
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        private static ChangeParameter ChangeDialog(LoadedPlugin plugin, StrategyInstanceInfo info) =>
            (ChangeParameter)plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));

        [Fact]
        public void Change_EditsTheSlicerParametersAndSavesThem()
        {
            LoadedPlugin plugin = Load();
            RunOnInfy(plugin, "10", "2");
            StrategyInstanceInfo info = plugin.Store.GetStrategyInstances()[0];

            ChangeParameter dialog = ChangeDialog(plugin, info);
            Ui.Run(() => dialog.ShowDialog(), null, null, Ui.On<ChangeParameter>(form =>
            {
                // Find searches child controls recursively (true); Lot shows 10, the value stored
                // by the earlier run.
                Assert.Equal(10, ((NumericUpDown)form.Controls.Find("Lot", true)[0]).Value);
                ((NumericUpDown)form.Controls.Find("Lot", true)[0]).Value = 20;
                ((NumericUpDown)form.Controls.Find("UpperLevel", true)[0]).Value = 1512.25m;
                Ui.Pick((ComboBox)form.Controls.Find("EntrySide", true)[0], "BUY");
                Ui.Click(form, "Change");
            }));

            // The store is read again because info is the object taken before the change.
            info = plugin.Store.Find(info.StrategyInstanceID);
            // Edited values come back as strings, for example 1512.25m as "1512.25"; the untouched
            // Slice_Lot and LowerLevel keep "2" and "1490".
            Assert.Equal(new object[] { "BUY", "20", "2", "1512.25", "1490" }, new[] { "EntrySide", "Lot", "Slice_Lot", "UpperLevel", "LowerLevel" }.Select(n => Param(info, n)));
        }

        [Fact]
        public void Change_RefusedByTheHost_ShowsItsErrorAndStaysOpen()
        {
            LoadedPlugin plugin = Load();
            // Id 999 is not in the store, so saving must be refused; the runtime properties are
            // passed as null.
            var unknown = new StrategyInstanceInfo { StrategyInstanceID = 999, StrategyInstanceName = "gone", StrategyParameters = plugin.Provider.StrategyInfo.StrategyParameters };
            var messages = new List<string>();
            bool openAfterRefusal = false;
            var dialog = (ChangeParameter)plugin.Provider.GetStrategyParameterChangeDialog(unknown, null);
            Ui.Run(() => dialog.ShowDialog(), messages, null, Ui.On<ChangeParameter>(form =>
            {
                Ui.Click(form, "Change");
                openAfterRefusal = form.Visible;
                form.Close();
            }));

            // The host's refusal text is the only message, and the window stays open, so the
            // handler has to close it.
            Assert.Equal(new[] { "No instance 999" }, messages);
            Assert.True(openAfterRefusal);
        }

        [Fact]
        public void SquareOffAll_RunsSquareOffOnStartedInstancesAfterYes()
        {
            LoadedPlugin plugin = Load();
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            // Both instances use instrument 1001 for CLIENT1; only the first one is started.
            foreach (string name in new[] { "started", "stopped" })
                Assert.True(plugin.Store.CreateStrategyInstance(name, strategy.ConstantID, "CLIENT1", new[] { new KeyValuePair<IVObject, long>(strategy.IVObjects[0], 1001) }, strategy.StrategyParameters, out _));
            long started = plugin.Store.GetStrategyInstances()[0].StrategyInstanceID;
            plugin.Store.StartStrategyInstance(started, out _);

            // The single "Yes" answers the confirmation; any further box would be answered "OK".
            Ui.Run(() => Ui.ToolbarItem(plugin, "SquareOffAll").PerformClick(), null, new[] { "Yes" });

            // Exactly one action is expected, for the started instance, carrying the plugin's
            // square-off command id; the stopped instance gets none.
            ExecutedAction action = Assert.Single(plugin.Store.ExecutedActions);
            Assert.Equal(started, action.StrategyInstanceID);
            Assert.Equal(new Guid("444B7FE1-4EBD-4FE7-852F-52D2BD6CDB68"), action.Command.StaticID);
        }
    }
}
