/*
 * Exercises the SolviDex plugin through its toolbar, its dialogs and its HTTP signal endpoint,
 * with each test loading its own plugin. Create builds instances directly, named with symbol, AFL
 * and client between '$' marks, and sets AFLName and AFLSymbolName on cloned parameters; LoadFile
 * drives the CSV path instead. Signals and square-offs are checked through the executed-action
 * log, where the command ID tells which action ran and the CurrentSignal input carries the signal
 * text. Some settings are static fields on MainUIClass, so the test that changes them puts them
 * back afterward.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using BlitzSolviDex;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using Newtonsoft.Json;
using SolviDex;
using Xunit;

namespace Plugins.Tests
{
    public class SolviDexTests
    {
        /// <summary>
        /// Command IDs for a signal and a square-off, matched against
        /// ExecutedAction.Command.StaticID.
        /// </summary>
        private static readonly Guid Signal = new Guid("741D24E0-B0B1-4E71-881A-8190899A599A");
        private static readonly Guid SquareOff = new Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD");

        private static LoadedPlugin Load() => PluginLoader.Load("F3CA0DF2");

        /// <summary>
        /// Reads from the info passed in; tests that check values changed after creation pass the
        /// result of plugin.Store.Find instead.
        /// </summary>
        private static object Param(StrategyInstanceInfo info, string name) => info.StrategyParameters.First(p => p.Name == name).Value;

        /// <summary>An instance named as FileBrowser names them (symbol and AFL between '$').</summary>
        private static StrategyInstanceInfo Create(LoadedPlugin plugin, string symbol, string afl, string aflSymbol)
        {
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            // Parameters are cloned so that setting AFLName and AFLSymbolName affects this
            // instance only, not the strategy's defaults used by later calls.
            StrategyParameterInfo[] parameters = strategy.StrategyParameters.Select(p => p.Clone()).ToArray();
            parameters.First(p => p.Name == "AFLName").Value = afl;
            parameters.First(p => p.Name == "AFLSymbolName").Value = aflSymbol;
            // The name puts symbol and AFL between '$' marks, and a new GUID keeps names unique;
            // every instance made here is for CLIENT1 on instrument 35010.
            Assert.True(plugin.Store.CreateStrategyInstance($"FenlaVik ${symbol}$ ${afl}$ $CLIENT1$ {Guid.NewGuid()}", strategy.ConstantID, "CLIENT1",
                new[] { new KeyValuePair<IVObject, long>(strategy.IVObjects[0].Clone(), 35010) }, parameters, out string error), error);
            return plugin.Store.GetStrategyInstances().Last();
        }

        /// <summary>
        /// Single throws unless the command carries exactly one CurrentSignal input.
        /// </summary>
        private static string SignalOf(ExecutedAction action) => (string)action.Command.InputFields.Single(f => f.Name == "CurrentSignal").Value;

        private static T OpenForm<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

        /// <summary>LoadFromCSV with a file of these rows after a header, its path typed into the one box the user sees.</summary>
        private static List<string> LoadFile(LoadedPlugin plugin, string extension, params string[] rows)
        {
            // Random temp name with the chosen extension; the header has 23 columns, and each row
            // must supply them in this order.
            string file = Path.Combine(Path.GetTempPath(), "solvidex-" + Guid.NewGuid() + extension);
            File.WriteAllLines(file, new[] { "Symbol,Segment,Expiry,OptionType,Strike,ClientID,ProductType,AFLName,Lot,Coeff,Coverage,P1L,P1P,P2L,P2P,P3L,P3P,P4L,P4P,StopLoss,TrailingB,TrailingS,AFLSymbolName" }.Concat(rows));
            var messages = new List<string>();
            Ui.Run(() => Ui.ToolbarItem(plugin, "LoadFromCSV").PerformClick(), messages, null, Ui.On<FileBrowser>(form =>
            {
                // This FileBrowser takes the path in its single text box, without a browse dialog;
                // Single fails the test if there is more than one text box.
                Ui.All<TextBox>(form).Single().Text = file;
                Ui.Click(form, "LOAD");
                // A refused or empty file can leave the form open; closing it lets the run finish.
                if (!form.IsDisposed) form.Close();
            }));
            return messages;
        }

        [Fact]
        public void LoadFromCsv_CreatesOneInstancePerMatchedRow_AndListsUnmatchedRows()
        {
            LoadedPlugin plugin = Load();
            // Five lines follow the header: two NIFTY rows with expiry 20261231, a blank line, an
            // SBIN cash row and an unknown XYZ row.
            List<string> messages = LoadFile(plugin, ".csv",
                "NIFTY,NSEFO,20261231,NA,0,CLIENT1,NRML,AFL1,2,1,0,1,10,1,20,0,0,0,0,5,1,1,NIFTY-I",
                "NIFTY,NSEFO,20261231,CE,24000,CLIENT2,NRML,AFL2,1,1,0,1,10,0,0,0,0,0,0,5,1,1,NIFTYCE",
                "", "SBIN,NSECM,NA,NA,0,CLIENT1,CNC,AFL1,3,1,0,1,10,0,0,0,0,0,0,5,1,1,SBIN",
                "XYZ,NSECM,NA,NA,0,CLIENT1,CNC,AFL1,3,1,0,1,10,0,0,0,0,0,0,5,1,1,XYZ");

            // Only XYZ is reported, as 4_XYZ, although it is the fifth line after the header when
            // the blank line is counted; the blank line itself raises no message.
            Assert.Equal(new[] { "Error occure While reading rows 4_XYZ , " }, messages);
            StrategyInstanceInfo[] instances = plugin.Store.GetStrategyInstances();
            // The three matched rows map to instruments 35010, 35020 and 1003, in file order.
            Assert.Equal(new long[] { 35010, 35020, 1003 }, instances.Select(i => i.IVObjectToInstrumentIDMap[0].Value));
            Assert.StartsWith("FenlaVik $NIFTY 31Dec2026$ $AFL1$ $CLIENT1$ ", instances[0].InstanceName);
            Assert.Equal("CLIENT2", instances[1].ClientID);
            Assert.Equal("NIFTYCE", Param(instances[1], "AFLSymbolName"));
            Assert.Equal("3", Param(instances[2], "Lot"));
            // CutTime has no CSV column; a freshly loaded plugin gives new instances 15:15:00.
            Assert.Equal("15:15:00", Param(instances[2], "CutTime"));
            // Instances created by the load have order routing switched on.
            Assert.Equal(true, Param(instances[0], "Order Routing Enabled"));
            // Distinct AFL names, in the order they first appear.
            Assert.Equal(new[] { "AFL1", "AFL2" }, ((MainUIClass)plugin.Provider)._AFLNameList);
        }

        [Fact]
        public void LoadFromCsv_RefusesAFileNotNamedCsvOrEmpty_AlsoAfterAGoodLoad()
        {
            string row = "SBIN,NSECM,NA,NA,0,CLIENT1,CNC,AFL1,3,1,0,1,10,0,0,0,0,0,0,5,1,1,SBIN";
            // A good load on one plugin first; the fresh plugin must still refuse a .txt file and
            // a header-only file and create nothing.
            LoadFile(Load(), ".csv", row);
            LoadedPlugin plugin = Load();
            Assert.Equal(new[] { "File Not Loaded" }, LoadFile(plugin, ".txt", row));
            Assert.Equal(new[] { "Empty File" }, LoadFile(plugin, ".csv"));
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        [Fact]
        public void PostedSignal_BecomesCurrentSignalOfMatchingInstances_AndEmptyRequestIsAnswered()
        {
            LoadedPlugin plugin = Load();
            // Both instances share AFLSymbolName NIFTY-I, so only the strategy ID AFL1 in the
            // posted data tells them apart.
            StrategyInstanceInfo match = Create(plugin, "NIFTY 31Dec2026", "AFL1", "NIFTY-I");
            Create(plugin, "NIFTY 31Dec2026", "AFL2", "NIFTY-I");
            // The endpoint address comes from the same ini the plugin reads, and the StartsWith
            // check keeps the posts on the local machine.
            var ini = new QX.Common.Helper.INIFileReader(Path.Combine(PluginLoader.ConfigDirectory, "BlitzFuseConfig.ini"));
            string url = $"http://{ini.GetKeyValue("BlitzFuseSetting", "ServerIP")}:{ini.GetKeyValue("BlitzFuseSetting", "ServerPort")}/AmiFuse/";
            Assert.StartsWith("http://127.0.0.1:", url);

            string Post(object request)
            {
                // Blocks on Result so that each post completes before the test goes on.
                using (var client = new HttpClient())
                    return client.PostAsync(url, new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
            }
            string SignalFor(string mode, string symbolKey = "name")
            {
                // The action count taken before posting lets WaitFor spot the one action this
                // signal adds, since that action can arrive after the reply.
                int seen = plugin.Store.ExecutedActions.Count;
                // Data is itself a JSON string inside the envelope; symbolKey lets the same
                // request carry its symbol under either name or Symbol.
                string data = JsonConvert.SerializeObject(new Dictionary<string, object> { [symbolKey] = "NIFTY-I", ["orderMode"] = mode, ["strategyID"] = "AFL1", ["quantity"] = 2, ["stopLoss"] = 5, ["profit"] = 10.5, ["limitPrice"] = 100 });
                // The reply text only confirms the request was non-null; the signal itself is
                // checked through the action it produces.
                Assert.Contains("Inbound Request is Not Null", Post(new { ID = "1", Type = "BlitzFuseSignal", Data = data }));
                Assert.True(Ui.WaitFor(() => plugin.Store.ExecutedActions.Count > seen));
                ExecutedAction action = plugin.Store.ExecutedActions.Last();
                Assert.Equal(match.StrategyInstanceID, action.StrategyInstanceID);
                Assert.Equal(Signal, action.Command.StaticID);
                return SignalOf(action);
            }

            // Traced: BUY with limitPrice 100, profit 10.5, stopLoss 5 and quantity 2 becomes
            // Buy&100&10.5&5&2 (price, profit, stop-loss, quantity); short gives the same with
            // Sell, while SELL and COVER map to the bare exit signals LX and SX.
            Assert.Equal("Buy&100&10.5&5&2", SignalFor("BUY"));
            Assert.Equal("Sell&100&10.5&5&2", SignalFor("short"));
            Assert.Equal("LX", SignalFor("SELL"));
            Assert.Equal("SX", SignalFor("COVER"));
            // The symbol is also accepted under the key Symbol.
            Assert.Equal("Buy&100&10.5&5&2", SignalFor("BUY", "Symbol"));
            // A request without Data gets an error text and runs nothing, so the count stays at
            // the five actions from above.
            Assert.Contains("REST Request Data Is Null", Post(new { ID = "2", Type = "BlitzFuseSignal" }));
            Assert.Equal(5, plugin.Store.ExecutedActions.Count);
        }

        [Fact]
        public void ManualSignal_GoesToInstancesOfThePickedSymbolAndAfl()
        {
            LoadedPlugin plugin = Load();
            // Two SBIN instances that differ only in AFL; picking AFL2 must reach just the second.
            Create(plugin, "SBIN", "AFL1", "SBIN");
            StrategyInstanceInfo match = Create(plugin, "SBIN", "AFL2", "SBIN");
            Ui.ToolbarItem(plugin, "ManualSignal").PerformClick();
            var form = OpenForm<ManualSignalStrategyLevel>();
            Ui.Pick(Ui.Field<ComboBox>(form, "symbolCombo"), "SBIN");
            Ui.Pick(Ui.Field<ComboBox>(form, "aflCombo"), "AFL2");
            Ui.Pick(Ui.Field<ComboBox>(form, "sideCombo"), "Sell");
            Ui.Field<NumericUpDown>(form, "priceNum").Value = 601.5m;
            Ui.Field<NumericUpDown>(form, "profitNum").Value = 4;
            Ui.Field<NumericUpDown>(form, "stopLossNum").Value = 2;
            Ui.Field<NumericUpDown>(form, "lotNum").Value = 3;
            Ui.Field<Button>(form, "sendBtn").PerformClick();

            ExecutedAction action = Assert.Single(plugin.Store.ExecutedActions);
            Assert.Equal(match.StrategyInstanceID, action.StrategyInstanceID);
            // The form's picks build the same text shape as a posted signal: side Sell, price
            // 601.5, profit 4, stop-loss 2, lots 3.
            Assert.Equal("Sell&601.5&4&2&3", SignalOf(action));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void SquareOffPart_SquaresOffThePickedSymbolAndAflOnly()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo match = Create(plugin, "SBIN", "AFL1", "SBIN");
            Create(plugin, "INFY", "AFL1", "INFY");
            Ui.ToolbarItem(plugin, "SquareOff(Part)").PerformClick();
            var form = OpenForm<SquareOffStrategyLevel>();
            var messages = new List<string>();
            // Pressing square-off with nothing picked shows a message and sends nothing.
            Ui.Run(() => Ui.Field<Button>(form, "squareOffBtn").PerformClick(), messages);
            Assert.Equal(new[] { "Select Symbol and AFL" }, messages);
            Ui.Pick(Ui.Field<ComboBox>(form, "symbolCombo"), "SBIN");
            Ui.Pick(Ui.Field<ComboBox>(form, "aflCombo"), "AFL1");
            // With SBIN and AFL1 picked, only that instance is squared off; INFY under the same
            // AFL is left alone.
            Ui.Field<Button>(form, "squareOffBtn").PerformClick();

            ExecutedAction action = Assert.Single(plugin.Store.ExecutedActions);
            Assert.Equal(match.StrategyInstanceID, action.StrategyInstanceID);
            Assert.Equal(SquareOff, action.Command.StaticID);
        }

        [Fact]
        public void SquareOffAll_SendsSquareOffToEveryInstanceAfterYes()
        {
            LoadedPlugin plugin = Load();
            Create(plugin, "SBIN", "AFL1", "SBIN");
            Create(plugin, "INFY", "AFL2", "INFY");
            // Answering No sends nothing; answering Yes squares off every instance, even though
            // neither was started.
            Ui.Run(() => Ui.ToolbarItem(plugin, "SquareOff(All)").PerformClick(), null, new[] { "No" });
            Assert.Empty(plugin.Store.ExecutedActions);
            Ui.Run(() => Ui.ToolbarItem(plugin, "SquareOff(All)").PerformClick(), null, new[] { "Yes" });
            // IDs 1 and 2, in ID order, because a freshly loaded store numbers its instances from
            // 1.
            Assert.Equal(new long[] { 1, 2 }, plugin.Store.ExecutedActions.Select(a => a.StrategyInstanceID));
            Assert.All(plugin.Store.ExecutedActions, a => Assert.Equal(SquareOff, a.Command.StaticID));
        }

        [Fact]
        public void Parameters_SetTheSettingsNewInstancesGet()
        {
            LoadedPlugin plugin = Load();
            // _maxLoss and _IPositional are static fields, shared across loaded plugins and tests,
            // so they are saved here and restored in finally.
            double maxLoss = MainUIClass._maxLoss;
            bool positional = MainUIClass._IPositional;
            try
            {
                Ui.Run(() => Ui.ToolbarItem(plugin, "Parameters").PerformClick(), null, null, Ui.On<ChangePara>(form =>
                {
                    // The dialog opens showing the current static MaxLoss.
                    Assert.Equal((decimal)maxLoss, Ui.Field<NumericUpDown>(form, "maxLoss").Value);
                    Ui.Field<NumericUpDown>(form, "maxLoss").Value = 1234;
                    Ui.Field<CheckBox>(form, "isPositional").Checked = !positional;
                    Ui.Field<Button>(form, "saveBtn").PerformClick();
                }));
                // Saving writes straight to the statics; the creation test below checks that a new
                // instance's MaxLoss comes from them.
                Assert.Equal(1234d, MainUIClass._maxLoss);
                Assert.Equal(!positional, MainUIClass._IPositional);
            }
            finally
            {
                MainUIClass._maxLoss = maxLoss;
                MainUIClass._IPositional = positional;
            }
        }

        [Fact]
        public void ChangePara_EditsTheSelectedInstances_AndNeedsASelection()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo first = Create(plugin, "SBIN", "AFL1", "SBIN");
            StrategyInstanceInfo second = Create(plugin, "INFY", "AFL1", "INFY");
            StrategyInstanceInfo other = Create(plugin, "NIFTY", "AFL1", "NIFTY");
            var messages = new List<string>();
            // With no instance selected on the instance page, ChangePara only shows a message.
            Ui.Run(() => Ui.ToolbarItem(plugin, "ChangePara").PerformClick(), messages);
            Assert.Equal(new[] { "Select atlest one instance" }, messages);

            ((InstancePage)plugin.Provider.StrategyInstancePageAccesor).SelectedInstanceIDs = () => new[] { first.StrategyInstanceID, second.StrategyInstanceID };
            // The selection is supplied by replacing the page's SelectedInstanceIDs delegate, and
            // the grid edit then reaches both selected instances.
            Ui.Run(() => Ui.ToolbarItem(plugin, "ChangePara").PerformClick(), null, null, Ui.On<ChangeParameter>(form =>
            {
                DataGridView grid = Ui.Field<DataGridView>(form, "parameterGrid");
                // Grid rows hold the parameter name in column 0 and its value in column 1;
                // StopLoss is set as text.
                grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "StopLoss").Cells[1].Value = "7";
                Ui.Field<Button>(form, "saveBtn").PerformClick();
            }));
            Assert.Equal("7", Param(plugin.Store.Find(first.StrategyInstanceID), "StopLoss"));
            Assert.Equal("7", Param(plugin.Store.Find(second.StrategyInstanceID), "StopLoss"));
            // The unselected instance keeps its StopLoss of 0.
            Assert.Equal("0", Param(plugin.Store.Find(other.StrategyInstanceID), "StopLoss"));
        }

        [Fact]
        public void Change_KeepsEachParametersType_AndRefusesAValueOfTheWrongType()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = Create(plugin, "SBIN", "AFL1", "SBIN");
            var messages = new List<string>();
            var dialog = plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));
            Ui.Run(() => dialog.ShowDialog(), messages, null, Ui.On<ChangeParameter>(form =>
            {
                // MaxLoss holds a double, and a typed value is checked against that type before
                // saving.
                DataGridViewRow row = Ui.Field<DataGridView>(form, "parameterGrid").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "MaxLoss");
                row.Cells[1].Value = "lots";
                // The first save, with lots, is refused with a message naming the parameter and
                // the value, and the form stays open for the second, valid save.
                Ui.Field<Button>(form, "saveBtn").PerformClick();
                row.Cells[1].Value = "2500.5";
                Ui.Field<Button>(form, "saveBtn").PerformClick();
            }));
            Assert.Equal(new[] { "Invalid value for MaxLoss: lots" }, messages);
            // Stored as the double 2500.5, not as text.
            Assert.Equal(2500.5d, Param(plugin.Store.Find(info.StrategyInstanceID), "MaxLoss"));
        }

        [Fact]
        public void New_RefusesCutTimeBeforeStartTime_ThenCreatesOneInstance()
        {
            LoadedPlugin plugin = Load();
            var provider = (MainUIClass)plugin.Provider;
            DateTime now = DateTime.Now;
            // Moves now away from midnight so that times one or two minutes on either side stay on
            // the same day and compare in the intended order.
            if (now.TimeOfDay > TimeSpan.FromHours(23.8)) now = now.AddMinutes(-20);
            else if (now.TimeOfDay < TimeSpan.FromMinutes(10)) now = now.AddMinutes(10);
            provider._startTime.Text = now.ToString("HH:mm:ss");
            // Cut time one minute before the start time.
            provider._cutTime.Text = now.AddMinutes(-1).ToString("HH:mm:ss");
            provider._endTime.Text = now.AddMinutes(2).ToString("HH:mm:ss");
            var messages = new List<string>();
            // The creation dialog is refused: null is returned and the message is shown.
            Ui.Run(() => Assert.Null(provider.GetStrategyCreationDialog(provider.StrategyInfo)), messages);
            Assert.Equal(new[] { "CUT Time Should be greater than strat time" }, messages);

            // A cut time one minute after the start is accepted, and the StrategyParameterView
            // form opens.
            provider._cutTime.Text = now.AddMinutes(1).ToString("HH:mm:ss");
            Ui.Run(() => provider.GetStrategyCreationDialog(provider.StrategyInfo), messages, null, Ui.On<StrategyParameterView>(form =>
            {
                // NSECM SBIN is expected to be instrument 1003; AFL name and AFL symbol name are
                // typed into the boxes keyed by parameter name.
                Ui.Pick(Ui.Field<ComboBox>(form, "instrumentCombo"), "NSECM SBIN");
                Ui.Pick(Ui.Field<ComboBox>(form, "clientCombo"), "CLIENT3");
                var boxes = Ui.Field<Dictionary<string, TextBox>>(form, "parameterBoxes");
                boxes["AFLName"].Text = "AFL9";
                boxes["AFLSymbolName"].Text = "SBIN-EQ";
                Ui.Field<Button>(form, "createBtn").PerformClick();
            }));
            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            // The new instance gets the same $-separated name shape as a CSV load, with the client
            // picked in the form.
            Assert.StartsWith("FenlaVik $SBIN$ $AFL9$ $CLIENT3$ ", info.InstanceName);
            Assert.Equal(1003, info.IVObjectToInstrumentIDMap[0].Value);
            Assert.Equal(provider._cutTime.Text, Param(info, "CutTime"));
            Assert.Equal("SBIN-EQ", Param(info, "AFLSymbolName"));
            // MaxLoss comes from the static setting, since the form did not set it.
            Assert.Equal(MainUIClass._maxLoss, Param(info, "MaxLoss"));
        }
    }
}
