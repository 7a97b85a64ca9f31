/*
 * Tests the HFTJobbingX5 plugin and also holds the HftPlugin helpers that the HFTScalpingX2 tests
 * reuse. The Upload helper optionally writes a scripts CSV into a fresh temporary config
 * directory, clicks Upload Scripts, waits for the provider's background worker, and returns the
 * log text written meanwhile. The other helpers create instances directly in the store, run the
 * toolbar actions that touch every instance, and read a custom grid cell as the host grid would
 * ask for it. The tests cover header and row validation of the CSV, instrument picking and numeric
 * entry in the creation form, parameter editing and the custom columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTJobbingX5;
using HostStandIn;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>What the tests of the HFT plugins (HFTJobbingX5, HFTScalpingX2) share.</summary>
    internal static class HftPlugin
    {
        /// <summary>
        /// First throws when the name is missing, so a wrong name fails the test.
        /// </summary>
        public static object Param(StrategyInstanceInfo info, string name) => info.StrategyParameters.First(p => p.Name == name).Value;

        /// <summary>Clicks Upload Scripts and waits for the plugin's background upload to end; returns what it logged.</summary>
        public static string Upload(LoadedPlugin plugin, params string[] scriptsCsv)
        {
            // With no rows given, the provider keeps its current config directory, so the upload
            // reads whatever scripts it already points at; the argument-less upload tests expect
            // three instances from there.
            if (scriptsCsv.Length > 0)
            {
                // A new GUID-named directory per call keeps files from different uploads apart.
                string dir = Path.Combine(Path.GetTempPath(), "hft-tests-" + Guid.NewGuid().ToString("N"));
                // The rows are written as ScriptFile/Scripts.csv under the directory handed to the
                // provider, the layout this helper expects the upload to read.
                Directory.CreateDirectory(Path.Combine(dir, "ScriptFile"));
                File.WriteAllLines(Path.Combine(dir, "ScriptFile", "Scripts.csv"), scriptsCsv);
                plugin.Provider.StrategyPluginsConfigDirectory = new DirectoryInfo(dir);
            }
            // The log length before the click marks where this upload's text begins.
            long logStart = new FileInfo(HostEnvironment.Logger.LogFile).Length;
            // The provider's private _backGroundWorker is fetched before the click, so that its
            // IsBusy can be polled once the upload is under way.
            var worker = Ui.Field<BackgroundWorker>(plugin.Provider, "_backGroundWorker");
            Ui.ToolbarItem(plugin, "Upload Scripts").PerformClick();
            // The wait is bounded at thirty seconds; if the worker is still busy then, the
            // assertion fails the test.
            Assert.True(Ui.WaitFor(() => !worker.IsBusy, 30000));
            return Ui.LogAfter(logStart);
        }

        /// <summary>Instances made straight in the store from the catalogue's parameters.</summary>
        public static StrategyInstanceInfo[] CreateInstances(LoadedPlugin plugin, params string[] names)
        {
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            // Every leg of the catalogue's IV objects is mapped to instrument 35010, so instances
            // can be made without an upload.
            var map = strategy.IVObjects.Select(iv => new KeyValuePair<IVObject, long>(iv, 35010)).ToArray();
            foreach (string name in names)
                Assert.True(plugin.Store.CreateStrategyInstance(name, strategy.ConstantID, "CLIENT1", map, strategy.StrategyParameters, out string error), error);
            // Returns every instance in the store, including any made before this call.
            return plugin.Store.GetStrategyInstances();
        }

        public static void EnablesRoutingOfEveryInstance(LoadedPlugin plugin)
        {
            CreateInstances(plugin, "A", "B");
            Ui.ToolbarItem(plugin, "Enable Order Routing").PerformClick();
            // Checks every instance in the store, not just the two made here.
            Assert.All(plugin.Store.GetStrategyInstances(), i => Assert.Equal(true, Param(i, "Order Routing Enabled")));
        }

        public static void SquaresOffAndStopsEveryInstance(LoadedPlugin plugin)
        {
            StrategyInstanceInfo[] instances = CreateInstances(plugin, "A", "B");
            Ui.ToolbarItem(plugin, "Square Off All & Stop").PerformClick();
            // One action per instance, in the store's order, is expected, and no action for any
            // other instance.
            Assert.Equal(instances.Select(i => i.StrategyInstanceID), plugin.Store.ExecutedActions.Select(a => a.StrategyInstanceID));
            Assert.All(plugin.Store.ExecutedActions, a => Assert.Equal(new Guid("69C29758-39EA-4246-8158-5A4A94D1AEC7"), a.Command.StaticID));
        }

        /// <summary>The custom column's cell as the host's grid asks the plugin for it.</summary>
        public static CellInfo Cell(LoadedPlugin plugin, StrategyInstanceInfo info, string column, bool totalRow = false)
        {
            // IsTotalRow lets the same call ask for the grid's total row instead of an instance
            // row.
            var cell = new CellInfo { IsTotalRow = totalRow };
            // The provider writes its value and flags into the passed cell, which is then returned
            // for the asserts.
            plugin.Provider.UpdateColumnValueAndStyle(column, info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID), cell);
            return cell;
        }
    }

    public class HFTJobbingX5Tests
    {
        private static LoadedPlugin Load() => PluginLoader.Load("3E3D1D0B");

        /// <summary>
        /// Twenty-three columns: nine that identify the instrument, side, pair and client, then
        /// fourteen trading settings.
        /// </summary>
        private const string Header = "Segment,SymbolName,InstrumentType,Expiry,OptionType,StrikePrice,OrderSide,PairID,ClientID,FailureCount,MaxOpenPosition,ScalpEntryDiffPercentage,ScalpExitDiffPercentage,ScalpLastStopLoss,JobbingWithoutScalping,JobbingEntryDiffPercentage,JobbingEntryDiffFromTrigger,JobbingSLPercentage,JobbingProfitPercentage,StartTime,SquareOffTime,JumpPriceDifference,TriggerFromJump";
        /// <summary>
        /// Appended after the ClientID cell, this supplies the fourteen columns from FailureCount
        /// to TriggerFromJump, so nine leading cells plus this string match the header's 23.
        /// </summary>
        private const string Settings = ",3,5,0.5,0.3,0.2,false,0.4,0.1,0.3,0.6,09:20:00,15:10:00,50,10";

        [Fact]
        public void UploadScripts_CreatesAnInstancePerRowWhoseInstrumentIsFound()
        {
            LoadedPlugin plugin = Load();
            // Without rows, the scripts already configured for the plugin are uploaded.
            HftPlugin.Upload(plugin);

            StrategyInstanceInfo[] instances = plugin.Store.GetStrategyInstances();
            // Names follow PairID_SymbolName_side_ClientID, with the side written as BUY or SELL.
            Assert.Equal(new[] { "1_RELIANCE_BUY_CLIENT1", "1_NIFTY_SELL_CLIENT1", "2_NIFTY_BUY_CLIENT2" }, instances.Select(i => i.StrategyInstanceName));
            StrategyInstanceInfo option = instances[2];
            // The option row's single leg is mapped to instrument 35020.
            Assert.Equal(35020, option.IVObjectToInstrumentIDMap.Single().Value);
            Assert.Equal("CLIENT2", option.ClientID);
            // An upload turns profiling on and leaves order routing off, whatever the row says.
            Assert.Equal(true, HftPlugin.Param(option, "Activate Profiling"));
            Assert.Equal(false, HftPlugin.Param(option, "Order Routing Enabled"));
            // The side is stored as a number: 1 for the BUY instance and 2 for the SELL one on the
            // next line.
            Assert.Equal(1, HftPlugin.Param(option, "Side"));
            Assert.Equal(2, HftPlugin.Param(instances[1], "Side"));
            Assert.Equal(4, HftPlugin.Param(option, "MaxOpenPosition"));
            Assert.Equal(true, HftPlugin.Param(instances[1], "JobbingWithoutScalping"));
            // The square-off time is stored as text under the parameter name SqareOffTime.
            Assert.Equal("15:05:00", HftPlugin.Param(option, "SqareOffTime"));
            // An uploaded instrument is also subscribed for quotes.
            Assert.True(Ui.Quotes.IsSubscribed(35020));
        }

        [Fact]
        public void UploadScripts_BadHeaderRefusesTheFile()
        {
            LoadedPlugin plugin = Load();
            // A header lacking most of the expected columns makes the whole file be refused before
            // any row is read.
            string log = HftPlugin.Upload(plugin, "Segment,SymbolName,ClientID", "NSECM,RELIANCE,CLIENT1");
            Assert.Contains("Has Invalid Columns!", log);
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        [Fact]
        public void UploadScripts_ShortRowRefusesTheWholeFile()
        {
            LoadedPlugin plugin = Load();
            // The second row has only ten cells against 23 columns, and the exception it raises
            // discards the whole file, so even the valid first row makes no instance.
            string log = HftPlugin.Upload(plugin, Header, "NSECM,RELIANCE,Equity,,,0,1,1,CLIENT1" + Settings, "NSECM,INFY,Equity,,,0,1,1,CLIENT1,3");
            Assert.Contains("Exception occured in GetScriptListFromFile", log);
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        [Fact]
        public void UploadScripts_SkipsRowsWithABadInstrument()
        {
            LoadedPlugin plugin = Load();
            // The first three rows are bad and only the last is valid: an option with strike 0,
            // futures with no expiry, and the unknown type Bond.
            string log = HftPlugin.Upload(plugin, Header,
                "NSEFO,NIFTY,Option,31-Dec-26,CE,0,1,1,CLIENT1" + Settings,
                "NSEFO,NIFTY,Futures,,,0,1,1,CLIENT1" + Settings,
                "NSECM,INFY,Bond,,,0,1,1,CLIENT1" + Settings,
                "NSECM,INFY,Equity,,,0,2,4,CLIENT3" + Settings);
            // Each bad row logs its own reason and is skipped, while the remaining rows are still
            // processed.
            Assert.Contains("Invalid Strike Price Provided.", log);
            Assert.Contains("Invalid Expiry Date Provided.", log);
            Assert.Contains("Invalid Instrument Type", log);
            // The surviving row has OrderSide 2 and PairID 4, giving 4_INFY_SELL_CLIENT3.
            Assert.Equal("4_INFY_SELL_CLIENT3", Assert.Single(plugin.Store.GetStrategyInstances()).StrategyInstanceName);
        }

        [Fact]
        public void EnableOrderRouting_TurnsRoutingOnForEveryInstance() => HftPlugin.EnablesRoutingOfEveryInstance(Load());

        [Fact]
        public void SquareOffAllAndStop_SendsTheCommandToEveryInstance() => HftPlugin.SquaresOffAndStopsEveryInstance(Load());

        /// <summary>New: picks NIFTY 24000 PE of the first expiry, sets it as the leg's instrument, runs the test's own
        /// steps and clicks Create; returns the creation dialog.</summary>
        private static Form NewWithNiftyPut(LoadedPlugin plugin, Action<Form> then)
        {
            // Returned to the caller so tests can check what became of the dialog after Create.
            Form dialog = plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo);
            Ui.Run(() => dialog.ShowDialog(), null, null, Ui.On<Form>(form =>
            {
                Ui.Pick(Ui.Field<ComboBox>(form, "cbxExchangeSegment"), "NSEFO");
                Ui.Pick(Ui.Field<ComboBox>(form, "cbxInstrumentType"), "Option");
                Ui.Pick(Ui.Field<ComboBox>(form, "cbxInstrument"), "NIFTY");
                Ui.Field<RadioButton>(form, "rdbPut").Checked = true;
                Ui.Pick(Ui.Field<ComboBox>(form, "cbxStrike"), "24000");
                // Pressing the set-leg button fixes the instrument before the test's own steps
                // run, so later changes to the pickers do not alter the leg.
                Ui.Field<Button>(form, "btnSetSelectedInstrumentLeg1").PerformClick();
                then(form);
                // Create is pressed after the test's steps, so everything done in then reaches the
                // new instance.
                Ui.Field<Button>(form, "btnCreate").PerformClick();
            }));
            return dialog;
        }

        [Fact]
        public void New_CreatesTheChosenInstrumentsInstanceAndOnlyHides()
        {
            LoadedPlugin plugin = Load();
            string name = null;
            // The instance name is read after the leg is set, by which time the form has filled it
            // in.
            Form dialog = NewWithNiftyPut(plugin, form => name = Ui.Field<TextBox>(form, "txtInstanceName").Text);

            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            // The name joins the pair, the instrument's display text, the side and the client, as
            // in 1_..._BUY_CLIENT1.
            Assert.Equal("1_NIFTY 31Dec2026 PE 24000_BUY_CLIENT1", name);
            Assert.Equal(name, info.StrategyInstanceName);
            Assert.Equal(35021, info.IVObjectToInstrumentIDMap.Single().Value);
            // After Create the dialog is only hidden, and the provider hands out the same dialog
            // object on the next request.
            Assert.False(dialog.IsDisposed);
            Assert.Same(dialog, plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo));
        }

        [Fact]
        public void New_TypedNumbersLeftByFocusChangeArriveInTheInstance()
        {
            LoadedPlugin plugin = Load();
            NewWithNiftyPut(plugin, form =>
            {
                // Typed into the box's edit part, one change a keystroke. Mono's NumericUpDown drops the first change
                // after it wrote its own text, so a one-key entry ("7") is lost there (the shell mends that for the
                // plugin's windows); it is not typed here.
                foreach (var (box, typed) in new[] { ("nudMaxOpenPosition", "12"), ("nudScalpingEntryPer", "0.25") })
                {
                    // Single asserts that the NumericUpDown holds exactly one TextBox, its edit
                    // part.
                    TextBox edit = Ui.All<TextBox>(Ui.Field<NumericUpDown>(form, box)).Single();
                    edit.Focus();
                    // Sets each growing prefix of the text in turn ("1", then "12"), one change
                    // for each key.
                    for (int i = 1; i <= typed.Length; i++) edit.Text = typed.Substring(0, i);
                    // Moving the focus away is what makes the box take the typed text.
                    Ui.Field<TextBox>(form, "txtInstanceName").Focus();
                }
            });

            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            // Both values arrive as typed: 12 as an int, and 0.25 as a double under
            // ScalpEntryDiffPercentage.
            Assert.Equal(12, HftPlugin.Param(info, "MaxOpenPosition"));
            Assert.Equal(0.25, HftPlugin.Param(info, "ScalpEntryDiffPercentage"));
        }

        [Fact]
        public void New_CreatesTheInstrumentSetForTheLegNotALaterPick()
        {
            LoadedPlugin plugin = Load();
            // The strike is changed to 24100 after the leg was set, yet the instance must still
            // use the 24000 put, instrument 35021.
            NewWithNiftyPut(plugin, form => Ui.Pick(Ui.Field<ComboBox>(form, "cbxStrike"), "24100"));

            Assert.Equal(35021, Assert.Single(plugin.Store.GetStrategyInstances()).IVObjectToInstrumentIDMap.Single().Value);
        }

        [Fact]
        public void New_TypeSwitchedStraightToEquityCreatesTheShownSymbol()
        {
            LoadedPlugin plugin = Load();
            Form dialog = plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo);
            Ui.Run(() => dialog.ShowDialog(), null, null, Ui.On<Form>(form =>
            {
                Ui.Pick(Ui.Field<ComboBox>(form, "cbxExchangeSegment"), "NSECM");
                // No symbol is picked after switching to Equity, so the symbol the box shows at
                // that point becomes the leg.
                Ui.Pick(Ui.Field<ComboBox>(form, "cbxInstrumentType"), "Equity");
                Ui.Field<Button>(form, "btnSetSelectedInstrumentLeg1").PerformClick();
                Ui.Field<Button>(form, "btnCreate").PerformClick();
                // Closes the form only if Create left it open, so that ShowDialog returns.
                if (form.Visible) form.Close();
            }));

            Assert.Equal(1002, Assert.Single(plugin.Store.GetStrategyInstances()).IVObjectToInstrumentIDMap.Single().Value);
        }

        [Fact]
        public void Change_SavesTheEditedParameters()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = HftPlugin.CreateInstances(plugin, "A").Single();
            Form dialog = plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));
            Ui.Run(() => dialog.ShowDialog(), null, null, Ui.On<Form>(form =>
            {
                DataGridView grid = Ui.Field<DataGridView>(form, "dgvParameters");
                // The new value is typed as text into the value cell of the MaxOpenPosition row.
                grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "MaxOpenPosition").Cells[1].Value = "7";
                Ui.Field<Button>(form, "btnSave").PerformClick();
            }));

            // The value is read from the store's current record by ID, so it shows what Save
            // stored.
            Assert.Equal(7, HftPlugin.Param(plugin.Store.Find(info.StrategyInstanceID), "MaxOpenPosition"));
        }

        [Fact]
        public void Grid_ShowsTheCustomColumnsFromParametersAndPublishedValues()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = HftPlugin.CreateInstances(plugin, "A").Single();
            // A value published by the running strategy, which the NextJump column is expected to
            // show.
            plugin.Store.SetPublishedParameter(info.StrategyInstanceID, "NextJump", 24060.5);

            Assert.Equal(18, plugin.Provider.StrategyPageCustomColumns.Length);
            // Custom column names carry the "$#" prefix before the parameter or published value's
            // name.
            Assert.Equal(24060.5, HftPlugin.Cell(plugin, info, "$#NextJump").CellValue);
            // Order routing, stored as false, is shown as the text "Off".
            Assert.Equal("Off", HftPlugin.Cell(plugin, info, "$#Order Routing Enabled").CellValue);
            // Every custom column asks the grid to refresh its cell; the column name is the
            // failure message.
            Assert.All(plugin.Provider.StrategyPageCustomColumns, c => Assert.True(HftPlugin.Cell(plugin, info, c.Name).RequireToupdate, c.Name));
            // The total row shows "N/A" for RealizedMTM instead of a sum.
            Assert.Equal("N/A", HftPlugin.Cell(plugin, info, "$#RealizedMTM", totalRow: true).CellValue);
        }
    }
}
