/*
 * Drives the SmartExecutor plugin's toolbar and dialogs end to end, with each test loading its own
 * plugin, then checks what lands in that plugin's instance store. Most tests go through a CSV
 * load: LoadCsv writes a temporary file, clicks LoadFromCSV, answers the file dialog and presses
 * LOAD, while StartGateway opens a listener on the host and port named in SmartExecutorConfig.ini
 * so the plugin can register its AFL names there. Create makes instances directly, using the same
 * name pattern the CSV load produces, for tests of the per-instance dialogs. Results are read back
 * through Param, the executed-action log and the message-box texts Ui.Run collects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BlitzCSVExecutorStrategyPlugin;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using QX.Common.Lib;
using SmartExecutorUI;
using Xunit;

namespace Plugins.Tests
{
    public class SmartExecutorUITests
    {
        /// <summary>
        /// Command IDs that the plugin's actions carry; tests compare
        /// ExecutedAction.Command.StaticID against them to tell a parameter change from a manual
        /// signal.
        /// </summary>
        private static readonly Guid ChangeParameters = new Guid("9E411F1E-7E28-4995-98E6-B32406044C52");
        private static readonly Guid ManualSignal = new Guid("741D24E0-B0B1-4E71-881A-8190899A599A");

        /// <summary>
        /// Each call yields a separate plugin whose instance store starts empty, so one test does
        /// not see another test's instances.
        /// </summary>
        private static LoadedPlugin Load() => PluginLoader.Load("5C7E2A41");

        /// <summary>
        /// Reads from the stored instance via Find rather than from info, because the values under
        /// test are written after info was taken; First throws if the name is absent, which fails
        /// the test.
        /// </summary>
        private static object Param(LoadedPlugin plugin, StrategyInstanceInfo info, string name) =>
            plugin.Store.Find(info.StrategyInstanceID).StrategyParameters.First(p => p.Name == name).Value;

        /// <summary>The gateway stand-in on the host and port of the plugin's setting.</summary>
        private static SignalGateway StartGateway()
        {
            // Keeps only lines that split into exactly two parts on '=', so section headers and
            // blank lines drop out; a repeated key makes ToDictionary throw, and a missing EsbHost
            // or EsbPort throws on lookup.
            var setting = File.ReadAllLines(Path.Combine(PluginLoader.ConfigDirectory, "SmartExecutorConfig.ini"))
                .Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
            // Listening at the address the plugin reads lets the registration the plugin sends
            // during a load reach this object; callers wrap it in using so it is disposed when the
            // test block ends.
            var gateway = new SignalGateway(setting["EsbHost"], int.Parse(setting["EsbPort"]));
            gateway.Start();
            return gateway;
        }

        /// <summary>LoadFromCSV with a file of these rows (after a header): symbol,expiry,optionType,strike,client,product,AFL;
        /// its path is typed into the dialog of the Browse button the user sees.</summary>
        private static List<string> LoadCsv(LoadedPlugin plugin, string extension, params string[] rows)
        {
            // A fresh random name per call keeps files from earlier calls from being picked up;
            // the extension is passed in so tests can check that a non-.csv file is refused.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            // The header row is written first, so the given rows become the data lines that follow
            // it.
            File.WriteAllLines(file, new[] { "Symbol,Expiry,OptionType,Strike,Client,ProductType,AFL" }.Concat(rows));
            var messages = new List<string>();
            // Ui.Run presses the toolbar item, gathers message-box texts into messages, runs the
            // handler when FileBrowser opens and answers the open-file dialog with this file's
            // path.
            Ui.Run(() => Ui.ToolbarItem(plugin, "LoadFromCSV").PerformClick(), messages, null, Ui.On<FileBrowser>(form =>
            {
                Button browse = Ui.All<Button>(form).First(b => b.Text == "BrowseFile");
                browse.PerformClick();
                // The Browse button's caption changing to File Browsed is the test's sign that a
                // path was taken from the dialog.
                Assert.Equal("File Browsed", browse.Text);
                Ui.Click(form, "LOAD");
                // A refused or empty file can leave the form open; closing it here lets the run
                // finish either way.
                if (!form.IsDisposed) form.Close();
            }), f => Ui.OpenFile(f, file));
            return messages;
        }

        /// <summary>
        /// Skips the CSV path and makes one instance directly, named in the SE
        /// $afl$symbol$client$time pattern the load also produces, so that the per-instance dialogs
        /// and the AFL and symbol lists find it.
        /// </summary>
        private static StrategyInstanceInfo Create(LoadedPlugin plugin, string afl, long instrumentID, string client)
        {
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            string display = CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer.GetInstrumentFromID(instrumentID).DisplayName;
            // Cloning the first IVObject gives the instance its own leg object, bound to
            // instrumentID; on failure, error becomes the assertion message.
            Assert.True(plugin.Store.CreateStrategyInstance("SE $" + afl + "$" + display + "$" + client + "$" + DateTime.Now.ToString("H:m:s"), strategy.ConstantID, client,
                new[] { new KeyValuePair<IVObject, long>(strategy.IVObjects[0].Clone(), instrumentID) },
                strategy.StrategyParameters, out string error), error);
            // Relies on the store appending, so the last instance is the one just made.
            return plugin.Store.GetStrategyInstances().Last();
        }

        /// <summary>
        /// Toolbar views that are not opened modally are found through Application.OpenForms; Last
        /// picks the newest one if several of that type are open.
        /// </summary>
        private static T Opened<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

        [Fact]
        public void LoadFromCsv_CreatesOneInstancePerRow_AndRegistersAflNamesWithGateway()
        {
            LoadedPlugin plugin = Load();
            var provider = (MainUIClass)plugin.Provider;
            // A start time one minute ahead is distinct from the default, so the later check can
            // show that it is copied into each new instance.
            provider._startTime.Text = DateTime.Now.AddMinutes(1).ToString("HH:mm:ss");
            using (SignalGateway gateway = StartGateway())
            {
                // No message boxes means both rows loaded; the second row's expiry 20261231 is
                // expected to show as NIFTY 31Dec2026 in the instance name.
                Assert.Empty(LoadCsv(plugin, ".csv", "RELIANCE,NA,NA,0,CLIENT1,MIS,AFL1", "NIFTY,20261231,NA,0,CLIENT2,NRML,AFL2"));

                StrategyInstanceInfo[] instances = plugin.Store.GetStrategyInstances();
                Assert.Equal(2, instances.Length);
                Assert.StartsWith("SE $AFL1$RELIANCE$CLIENT1$", instances[0].InstanceName);
                Assert.StartsWith("SE $AFL2$NIFTY 31Dec2026$CLIENT2$", instances[1].InstanceName);
                Assert.Equal("CLIENT2", instances[1].ClientID);
                // The NIFTY row resolves to instrument 35010, and its product type NRML is taken
                // from that row.
                Assert.Equal(35010, Param(plugin, instances[1], "SecurityID"));
                Assert.Equal("NRML", Param(plugin, instances[1], "ProductType"));
                Assert.Equal(provider._startTime.Text, Param(plugin, instances[0], "_startTime"));
                // The provider keeps the distinct AFL names in row order.
                Assert.Equal(new[] { "AFL1", "AFL2" }, provider._AFLNameList);

                // Single: a load sends one registration for the whole file, carrying every AFL
                // name, not one registration per row.
                GatewayRegistration registration = gateway.Registrations.Single();
                Assert.Equal("SmartExecutor", registration.StrategyName);
                Assert.Equal("user1", registration.UserName);
                Assert.Contains("AFL1", registration.SignalNames);
                Assert.Contains("AFL2", registration.SignalNames);
                // The port the gateway received is the one the provider records as text in
                // _esbPort.
                Assert.Equal(registration.Port.ToString(), provider._esbPort);
            }
        }

        [Fact]
        public void LoadFromCsv_ReportsRowsWhoseInstrumentIsUnknown()
        {
            LoadedPlugin plugin = Load();
            using (StartGateway())
            {
                List<string> messages = LoadCsv(plugin, ".csv", "NOSUCH,NA,NA,0,CLIENT1,MIS,AFL1", "INFY,NA,NA,0,CLIENT1,MIS,AFL1");
                // The unknown symbol is reported by its position among the data rows (1 for the
                // first row after the header) and its name, and the load goes on: INFY on the next
                // row still becomes the only instance.
                Assert.Equal(new[] { "Error occure While reading rows 1_NOSUCH , " }, messages);
                Assert.StartsWith("SE $AFL1$INFY$", Assert.Single(plugin.Store.GetStrategyInstances()).InstanceName);
            }
        }

        [Fact]
        public void LoadFromCsv_RefusesAFileNotNamedCsvOrEmpty_AlsoAfterAGoodLoad()
        {
            // A first plugin loads a good file; the fresh plugin below must still refuse a .txt
            // file and a header-only file, so acceptance does not carry over from one load to the
            // next.
            LoadCsv(Load(), ".csv", "INFY,NA,NA,0,CLIENT1,MIS,AFL1");
            LoadedPlugin plugin = Load();
            Assert.Equal(new[] { "File Not Loaded" }, LoadCsv(plugin, ".txt", "INFY,NA,NA,0,CLIENT1,MIS,AFL1"));
            // A file holding only the header counts as empty.
            Assert.Equal(new[] { "Empty File" }, LoadCsv(plugin, ".csv"));
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        [Fact]
        public void LoadFromCsv_WithGatewayDown_KeepsTheInstancesWithoutPort()
        {
            // No StartGateway here, so nothing listens at the configured address; the instance is
            // still created and _esbPort stays an empty string.
            LoadedPlugin plugin = Load();
            Assert.Empty(LoadCsv(plugin, ".csv", "SBIN,NA,NA,0,CLIENT3,MIS,AFL9"));
            Assert.Single(plugin.Store.GetStrategyInstances());
            Assert.Equal("", ((MainUIClass)plugin.Provider)._esbPort);
        }

        [Fact]
        public void Parameters_SetBiddingSettingsOfTheNextLoad()
        {
            LoadedPlugin plugin = Load();
            // The Parameters dialog sets values held by the provider rather than by any instance;
            // they only show up in instances created by a later load.
            Ui.Run(() => Ui.ToolbarItem(plugin, "Parameters").PerformClick(), null, null, Ui.On<ChangePeraView>(form =>
            {
                Ui.Field<TextBox>(form, "textBiddingTick").Text = "2";
                Ui.Field<TextBox>(form, "textTimeOut").Text = "7";
                Ui.Field<TextBox>(form, "textAttempt").Text = "4";
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxFinalAction"), "Cancel");
                Ui.Field<Button>(form, "buttonSubmit").PerformClick();
            }));
            // The gateway is needed only for the load, so it is disposed right after it.
            using (StartGateway()) LoadCsv(plugin, ".csv", "INFY,NA,NA,0,CLIENT1,MIS,AFL1");

            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            // Bidding tick, timeout and attempt are stored as ints on this path, parsed from the
            // text boxes.
            Assert.Equal(2, Param(plugin, info, "biddingTick"));
            Assert.Equal(7, Param(plugin, info, "timeout"));
            Assert.Equal(4, Param(plugin, info, "attempt"));
            Assert.Equal("Cancel", Param(plugin, info, "finalAction"));
        }

        [Fact]
        public void ChangePara_SavesParameters_AndRunsChangeParametersAction()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = Create(plugin, "AFL1", 1001, "CLIENT1");
            // The change dialog is built from one instance and its runtime properties, then shown
            // modally so the ChangePara handler can fill it in.
            Form dialog = plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));
            Ui.Run(() => dialog.ShowDialog(), null, null, Ui.On<ChangePara>(form =>
            {
                Ui.Field<TextBox>(form, "textExitQty").Text = "5";
                Ui.Field<TextBox>(form, "textBiddingTick").Text = "3";
                // Saving writes the values into the instance, closes the dialog and runs one
                // ChangeParameters action; exitQty and biddingTick are stored as strings here.
                Ui.Field<Button>(form, "saveBtn").PerformClick();
            }));

            Assert.True(dialog.IsDisposed);
            Assert.Equal("5", Param(plugin, info, "exitQty"));
            Assert.Equal("3", Param(plugin, info, "biddingTick"));
            Assert.Equal(ChangeParameters, Assert.Single(plugin.Store.ExecutedActions).Command.StaticID);
        }

        [Fact]
        public void ChangePara_SendManualOrder_SendsTheSignalToThatInstance()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = Create(plugin, "AFL1", 35010, "CLIENT1");
            Form dialog = plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));
            // Two handlers chain: sendBtn on ChangePara opens ManualOrder, where signal SE with 2
            // lots is picked and sent.
            Ui.Run(() => dialog.ShowDialog(), null, null,
                Ui.On<ChangePara>(form => Ui.Field<Button>(form, "sendBtn").PerformClick()),
                Ui.On<ManualOrder>(form =>
                {
                    Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSignal"), "SE");
                    Ui.Field<NumericUpDown>(form, "numericUpDownLot").Value = 2;
                    Ui.Field<Button>(form, "buttonSend").PerformClick();
                }));

            Assert.True(dialog.IsDisposed);
            Assert.Equal("SE", Param(plugin, info, "manualEntry"));
            // The 2 lots picked are expected as a quantity of 100 for instrument 35010.
            Assert.Equal(100, Param(plugin, info, "qty"));
            // One ManualSignal action goes to this instance only, and the parent change dialog is
            // closed as well.
            Assert.Equal(ManualSignal, Assert.Single(plugin.Store.ExecutedActions).Command.StaticID);
        }

        [Fact]
        public void AflPosition_ShowsPositionAndPlPerAfl_AndSquaresOffItsLiveInstances()
        {
            LoadedPlugin plugin = Load();
            // Three instances: two for AFL1 (INFY and SBIN, both CLIENT1) and one for AFL2 (INFY,
            // CLIENT2).
            using (StartGateway()) LoadCsv(plugin, ".csv", "INFY,NA,NA,0,CLIENT1,MIS,AFL1", "SBIN,NA,NA,0,CLIENT1,MIS,AFL1", "INFY,NA,NA,0,CLIENT2,MIS,AFL2");
            StrategyInstanceInfo[] instances = plugin.Store.GetStrategyInstances();
            // Only the first instance publishes a Position and a PL, and only it is started; the
            // third also gets a PL, but it belongs to AFL2 and must not count toward AFL1.
            plugin.Store.SetPublishedParameter(instances[0].StrategyInstanceID, "Position", 10);
            plugin.Store.SetPublishedParameter(instances[0].StrategyInstanceID, "PL", 250.5);
            plugin.Store.SetPublishedParameter(instances[2].StrategyInstanceID, "PL", 99.0);
            plugin.Store.StartStrategyInstance(instances[0].StrategyInstanceID, out _);

            // AFLPositionView opens without a modal loop, so it is fetched from the open forms.
            Ui.ToolbarItem(plugin, "AFLPosition").PerformClick();
            AFLPositionView view = Opened<AFLPositionView>();
            Ui.Pick(Ui.Field<ComboBox>(view, "comboBoxAFLList"), "AFL1");
            // Picking AFL1 lists its two instances; the bounds check keeps the grid clear of
            // panel1.
            Assert.Equal(2, Ui.Field<DataGridView>(view, "dg_Positions").RowCount);
            Assert.False(Ui.Field<DataGridView>(view, "dg_Positions").Bounds.IntersectsWith(Ui.Field<Panel>(view, "panel1").Bounds));
            // AFL1 totals: position 10 and PL 250.5 come only from the first instance, since the
            // second published nothing and the AFL2 PL of 99 is left out.
            Assert.Equal("10", Ui.Field<TextBox>(view, "textBoxNetPosition").Text);
            Assert.Equal("250.5", Ui.Field<TextBox>(view, "textBoxNetPL").Text);

            // Answering Yes squares off AFL1's started instance only: the first gets _sqOff 1,
            // while the unstarted AFL1 instance and the AFL2 instance keep 0.
            Ui.Run(() => Ui.Field<Button>(view, "sqrOffButton").PerformClick(), null, new[] { "Yes" });
            view.Close();
            Assert.Equal("1", Param(plugin, instances[0], "_sqOff"));
            Assert.Equal("0", Param(plugin, instances[1], "_sqOff"));
            Assert.Equal("0", Param(plugin, instances[2], "_sqOff"));
        }

        [Fact]
        public void AflPosition_FlatInstanceWithTrades_ShowsRealisedPl()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = Create(plugin, "AFL1", 1001, "CLIENT1");
            var statistics = ((MainUIClass)plugin.Provider).OrderBookProvider.StatisticsContainer;
            // Buying 4 at 2500 and selling 4 at 2510 leaves a flat position and a realised PL of 4
            // × (2510 − 2500) = 40, with no published PL involved.
            statistics.AddTrade(info.StrategyInstanceID, info.IVObjectToInstrumentIDMap[0].Key, OrderSide.BUY, 4, 2500);
            statistics.AddTrade(info.StrategyInstanceID, info.IVObjectToInstrumentIDMap[0].Key, OrderSide.SELL, 4, 2510);

            Ui.ToolbarItem(plugin, "AFLPosition").PerformClick();
            AFLPositionView view = Opened<AFLPositionView>();
            // No AFL is picked here, yet the boxes already hold this lone instance's values.
            Assert.Equal("0", Ui.Field<TextBox>(view, "textBoxNetPosition").Text);
            Assert.Equal("40", Ui.Field<TextBox>(view, "textBoxNetPL").Text);
            view.Close();
        }

        [Fact]
        public void ManualSignal_SendsToTheInstancesOfSymbolAndAfl()
        {
            LoadedPlugin plugin = Load();
            // Four instances: two match both the symbol and the AFL, one differs only in AFL and
            // one only in instrument (1002).
            StrategyInstanceInfo one = Create(plugin, "AFL1", 1001, "CLIENT1");
            StrategyInstanceInfo two = Create(plugin, "AFL1", 1001, "CLIENT2");
            StrategyInstanceInfo otherAfl = Create(plugin, "AFL2", 1001, "CLIENT1");
            StrategyInstanceInfo otherSymbol = Create(plugin, "AFL1", 1002, "CLIENT1");

            Ui.ToolbarItem(plugin, "ManualSignal").PerformClick();
            ManualSignalStrategyLevel form = Opened<ManualSignalStrategyLevel>();
            // Instrument 1001 is expected to be listed as RELIANCE in the symbol box.
            Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSymbol"), "RELIANCE");
            Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxAFL"), "AFL1");
            Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSignal"), "LE");
            Ui.Field<NumericUpDown>(form, "numericUpDownLot").Value = 3;
            // Sending closes the form and runs one ManualSignal action per matching instance, in
            // creation order.
            Ui.Field<Button>(form, "buttonSend").PerformClick();

            Assert.True(form.IsDisposed);
            Assert.Equal(new[] { one.StrategyInstanceID, two.StrategyInstanceID }, plugin.Store.ExecutedActions.Select(a => a.StrategyInstanceID));
            Assert.All(plugin.Store.ExecutedActions, a => Assert.Equal(ManualSignal, a.Command.StaticID));
            Assert.Equal("LE", Param(plugin, two, "manualEntry"));
            // Here 3 lots are stored as qty 3 on instrument 1001, whereas 2 lots on instrument
            // 35010 became 100 in the manual-order test.
            Assert.Equal(3, Param(plugin, two, "qty"));
            // The non-matching instance keeps its default manualEntry of NA.
            Assert.Equal("NA", Param(plugin, otherAfl, "manualEntry"));
        }

        [Fact]
        public void ManualSignal_WithoutInstances_SaysSo()
        {
            LoadedPlugin plugin = Load();
            var messages = new List<string>();
            // With no instances, the toolbar item only shows a message box and opens no form.
            Ui.Run(() => Ui.ToolbarItem(plugin, "ManualSignal").PerformClick(), messages);
            Assert.Equal(new[] { "No instance loaded" }, messages);
        }
    }
}
