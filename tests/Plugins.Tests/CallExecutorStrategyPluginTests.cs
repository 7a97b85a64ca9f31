/*
 * Tests the call-executor plugin, which on load asks for cut-off and end times, a square-off
 * choice, a CSV of calls and a CSV of per-client multipliers, and creates one instance per valid
 * call and client. Load answers that setup dialog and then waits for the entry orders. Reset
 * clears the provider's static times, timer and instance numbering, so every load starts as a new
 * process would. The tests then check instance names, scaled quantities, which lines are rejected
 * and logged, the timed entry, cut-off and square-off commands, and the toolbar, creation and
 * change dialogs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CallExecutorStrategyPlugin;
using CallExecutorStrategyPlugin.Forms;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using Xunit;

namespace Plugins.Tests
{
    public class CallExecutorStrategyPluginTests
    {
        /// <summary>
        /// Static IDs of the commands the plugin sends, named for the steps the tests expect them
        /// at.
        /// </summary>
        private static readonly Guid PlaceEntryOrder = new Guid("A9CEAA92-2CB6-4367-8E3C-AA533F552301"), CutOff = new Guid("7D7F9EBA-2918-46F1-AF5E-67EEA27FA74E"), SquareOff = new Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD");
        /// <summary>
        /// A valid call with 17 fields in the header's column order. For CLIENT1, with multiplier
        /// 1.5, its quantity of 75 becomes 112.5, which shows as 113.0.
        /// </summary>
        private const string Nifty = "CLIENT1,MIS,NSEFO,FUT,NIFTY,2026-12-31,,,BUY,LIMIT,75,24000,0,24100,23900,5,n1";

        /// <summary>
        /// HH:mm times relative to now. A cut-off at Later or Earlier is still to come or already
        /// passed when the test runs.
        /// </summary>
        private static string Later => DateTime.Now.AddMinutes(2).ToString("HH:mm");
        private static string Now => DateTime.Now.ToString("HH:mm");
        private static string Earlier => DateTime.Now.AddMinutes(-2).ToString("HH:mm");
        /// <summary>The first minute at least 3 s away: the start comes before it, the cut-off at it.</summary>
        private static string NextMinute => DateTime.Now.AddSeconds(63).ToString("HH:mm");

        private static object Param(StrategyInstanceInfo info, string name) => info.StrategyParameters.First(p => p.Name == name).Value;

        /// <summary>
        /// Each call leaves a new temp file behind.
        /// </summary>
        private static string Temp(params string[] lines) { string f = Path.GetTempFileName(); File.WriteAllLines(f, lines); return f; }

        /// <summary>Fills the InitializeForm as a user does: times, square-off choice, call file (header + lines), client file.</summary>
        private static Func<Form, bool> Setup(string cutOff, string end, bool squareOff, string[] calls) => Ui.On<InitializeForm>(form =>
        {
            Ui.Field<TextBox>(form, "txtCutOffTime").Text = cutOff;
            Ui.Field<TextBox>(form, "txtEndTime").Text = end;
            Ui.Field<CheckBox>(form, "chkSquareOff").Checked = squareOff;
            Ui.Field<TextBox>(form, "txtCallFile").Text = calls == null ? "" : Temp(new[] { "ClientID,Product,Exchange,Segment,Symbol,Expiry,OptType,Strike,Side,Type,Qty,Price,Trigger,Target,SL,Trail,Name" }.Concat(calls).ToArray());
            // These multipliers scale quantities: 1.5 for CLIENT1 and 2 for CLIENT2.
            Ui.Field<TextBox>(form, "txtClientFile").Text = Temp("ClientID,Multiplier", "CLIENT1,1.5", "CLIENT2,2");
            Ui.Field<Button>(form, "btnStart").PerformClick();
        });

        /// <summary>Loads the plugin (its setup dialog answered) and waits for the start that follows; the provider's
        /// times, timer and numbering are static, so they are cleared first as a fresh host process has them.</summary>
        private static LoadedPlugin Load(string cutOff, string end, bool squareOff = false, params string[] calls)
        {
            Reset();
            LoadedPlugin plugin = null;
            // The setup handler answers the InitializeForm that loading opens.
            Ui.Run(() => plugin = PluginLoader.Load("2626F1AB"), null, null, Setup(cutOff, end, squareOff, calls));
            // Waits until there is one entry order per instance; the result is not checked. With
            // no instances, 0 equals 0 and the wait ends at once. If the cut-off has already
            // passed, the wait simply runs out after 3 s.
            Ui.WaitFor(() => plugin.Store.ExecutedActions.Count(a => a.Command.StaticID == PlaceEntryOrder) == plugin.Store.GetStrategyInstanceCount(), 3000);
            return plugin;
        }

        private static void Reset()
        {
            Type type = typeof(CustomizationProvider);
            // Clears both times so no earlier test's times carry over.
            foreach (string name in new[] { "_cutOffTime", "_endTime" }) type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ((System.Timers.Timer)type.GetField("_timer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))?.Stop();
            // Numbering restarts at 1, so the first name after a load reads Inst1.
            CustomizationProvider._instanceNum = 1;
        }

        /// <summary>The dialog as it opens on screen holds its field panel and, below it, its button.</summary>
        private static void AssertFullSize(Form form)
        {
            // The dialog's client area must hold the panel's preferred size, plus the height of
            // its single button below it.
            Size fields = form.Controls.OfType<TableLayoutPanel>().Single().PreferredSize;
            Assert.True(form.ClientSize.Width >= fields.Width && form.ClientSize.Height >= fields.Height + Ui.All<Button>(form).Single().Height, $"{form.ClientSize} holds no {fields} and a button");
        }

        [Fact]
        public void Initialize_CreatesAnInstancePerCallAndClient_AndSkipsBadLines()
        {
            string logFile = HostEnvironment.Logger.LogFile;
            // Records where the log ends now, so only lines written during this test are searched.
            long logStart = File.Exists(logFile) ? new FileInfo(logFile).Length : 0;
            // The file's lines are, in order: 2 valid, 3 "A", 4 an unknown client, 5 an impossible
            // expiry month, 6 a market order, 7 only five columns.
            LoadedPlugin plugin = Load(Later, Later, false, Nifty,
                "A,NRML,NSEFO,OPT,NIFTY,31-12-2026,CE,24000,SELL,LIMIT,50,100,0,80,120,1,n2",
                Nifty.Replace("CLIENT1", "CLIENT9"), Nifty.Replace("2026-12-31", "2026-13-45"), Nifty.Replace("LIMIT", "MARKET"), "CLIENT1,MIS,NSEFO,FUT,NIFTY");

            StrategyInstanceInfo[] instances = plugin.Store.GetStrategyInstances();
            Assert.Equal(new[] { "CLIENT1", "CLIENT1", "CLIENT2" }, instances.Select(i => i.ClientID));
            Assert.Matches(@"^CLIENT1:NIFTY:31Dec2026:Inst1_\d+:\d+:\d+$", instances[0].StrategyInstanceName);
            Assert.Equal(new object[] { 113.0, 75.0, 100.0 }, instances.Select(i => Param(i, "Quantity")));
            Assert.Equal(new object[] { "BUY", "SELL", "SELL" }, instances.Select(i => Param(i, "OrderSideObj")));
            // ReEntry follows the toolbar, which starts at FALSE.
            Assert.Equal(false, Param(instances[0], "ReEntry"));
            Assert.Equal(true, Param(instances[0], "Order Routing Enabled"));
            string log = Ui.LogAfter(logStart);
            Assert.Contains("Client Not Found in Clint Matrix File CLIENT3", log);
            Assert.Contains("Client ID Not Found in Client Matrix FileCLIENT9 at Line No.4", log);
            Assert.Contains("Invalid Symbol Details for NIFTY at File Line Number 5", log);
            Assert.Contains("Market Order Not allowed for NIFTY 31Dec2026 at File Line Number 6", log);
            Assert.Contains("Invalid Number of Columns for NIFTY at File Line Number 7", log);
        }

        [Fact]
        public void Initialize_RefusesBadTime_AndAnEmptyTimeCreatesNothing_ThenSquareOffAllSendsNothing()
        {
            Reset();
            var messages = new List<string>();
            LoadedPlugin plugin = null;
            Ui.Run(() => plugin = PluginLoader.Load("2626F1AB"), messages, null, Ui.On<InitializeForm>(form =>
            {
                // "9.30" is not HH:mm, so Start is refused with a message and the form stays open.
                Ui.Field<TextBox>(form, "txtCutOffTime").Text = "9.30";
                Ui.Field<Button>(form, "btnStart").PerformClick();
                Ui.Field<TextBox>(form, "txtCutOffTime").Text = "";
                // An empty cut-off is accepted, but no instance is created even though a valid
                // call is given.
                Setup("", Later, false, new[] { Nifty })(form);
            }));
            Assert.Equal(new[] { "Enter the Cut-Off Time as HH:mm" }, messages);
            Assert.Empty(plugin.Store.GetStrategyInstances());

            Ui.ToolbarItem(plugin, "SquareOffAll").PerformClick();
            // With no instances, SquareOffAll has nothing to send.
            Assert.Empty(plugin.Store.ExecutedActions);
        }

        [Fact]
        public void Initialize_EquityCallsCreateOnTheirExchange()
        {
            LoadedPlugin plugin = Load(Later, Later, false, "CLIENT1,CNC,NSECM,EQ,INFY,,,,BUY,LIMIT,10,1500,0,1510,1490,1,i1", "CLIENT1,CNC,BSECM,EQ,INFY,,,,BUY,LIMIT,10,1500,0,1510,1490,1,i2");
            // The two equity calls differ only in exchange, and each resolves to its own
            // instrument id, in file order.
            Assert.Equal(new[] { 1002L, 1005L }, plugin.Store.GetStrategyInstances().Select(i => i.IVObjectToInstrumentIDMap.Single().Value));
        }

        [Fact]
        public void Initialize_StartsTheInstancesBeforeTheCutOff_AndNoneOnceItHasPassed()
        {
            LoadedPlugin plugin = Load(Later, Later, false, Nifty);
            Assert.Equal(StrategyMode.Live, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(1L).StrategyMode);

            // Load resets the static state. With the cut-off already past, the instance is created
            // but never started and gets no entry order.
            plugin = Load(Earlier, Later, false, Nifty);
            Assert.Empty(plugin.Store.ExecutedActions);
            Assert.Equal(StrategyMode.Stopped, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(1L).StrategyMode);
        }

        [Fact]
        public void Start_SendsEntryOrders_ThenCutOffAndSquareOffAtTheirTimes()
        {
            // The cut-off is the next whole minute, the end time is the current minute, and
            // square-off is on. The wait allows a little over a minute for the cut-off to come.
            LoadedPlugin plugin = Load(NextMinute, Now, true, Nifty);
            Assert.True(Ui.WaitFor(() => plugin.Store.ExecutedActions.Count == 3, 70000));
            Assert.Equal(new[] { PlaceEntryOrder, CutOff, SquareOff }, plugin.Store.ExecutedActions.Select(a => a.Command.StaticID));
            Assert.Equal(StrategyMode.Live, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(1L).StrategyMode);
        }

        [Fact]
        public void Start_WithoutSquareOff_StopsTheInstancesAtTheEndTime()
        {
            // Without square-off, the end step stops the instance instead of sending a command.
            LoadedPlugin plugin = Load(NextMinute, Now, false, Nifty);
            Assert.True(Ui.WaitFor(() => plugin.Store.GetStrategyInstanceRuntimePropertyInfo(1L).StrategyMode == StrategyMode.Stopped, 70000));
            Assert.Equal(new[] { PlaceEntryOrder, CutOff }, plugin.Store.ExecutedActions.Select(a => a.Command.StaticID));
        }

        [Fact]
        public void Toolbar_ReEntryThenReinitialize_StopsTheRunningAndCreatesAgainWithReEntry()
        {
            LoadedPlugin plugin = Load(Later, Later, false, Nifty);
            Assert.Equal(StrategyMode.Live, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(1L).StrategyMode);

            ((ToolStripComboBox)Ui.ToolbarItem(plugin, "FALSE")).SelectedItem = "TRUE";
            // Answering Yes stops the running instances, and the setup dialog is answered again.
            Ui.Run(() => Ui.ToolbarItem(plugin, "Reinitialize").PerformClick(), null, new[] { "Yes" }, Setup(Later, Later, false, new[] { Nifty }));
            // The ?. guards the wait against instance 2 not existing yet.
            Assert.True(Ui.WaitFor(() => plugin.Store.GetStrategyInstanceRuntimePropertyInfo(2L)?.StrategyMode == StrategyMode.Live, 3000));

            Assert.Equal(StrategyMode.Stopped, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(1L).StrategyMode);
            Assert.Equal(true, Param(plugin.Store.Find(2), "ReEntry"));
            // Reinitialize does not reset numbering, so the new instance is Inst2.
            Assert.Matches(":Inst2_", plugin.Store.Find(2).StrategyInstanceName);
        }

        [Fact]
        public void SquareOffAll_SendsSquareOffToStartedInstancesOnly()
        {
            LoadedPlugin plugin = Load(Later, Later, false, Nifty, Nifty.Replace("CLIENT1", "CLIENT2"));
            plugin.Store.StopStrategyInstance(2, out _);
            // Clears the entry orders from loading, so only the square-off is counted.
            plugin.Store.ExecutedActions.Clear();

            Ui.ToolbarItem(plugin, "SquareOffAll").PerformClick();
            ExecutedAction action = Assert.Single(plugin.Store.ExecutedActions);
            Assert.Equal(1, action.StrategyInstanceID);
            Assert.Equal(SquareOff, action.Command.StaticID);
        }

        [Fact]
        public void New_CreatesAnInstanceFromOneCall_AndRefusesAMarketCall()
        {
            // With empty times and no calls, no instance is created and the load's wait ends at
            // once.
            LoadedPlugin plugin = Load("", "");
            var messages = new List<string>();
            Ui.Run(() => plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo).ShowDialog(), messages, null, Ui.On<InstanceForm>(form =>
            {
                AssertFullSize(form);
                string[] values = { "CLIENT2", "NRML", "NSEFO", "OPT", "NIFTY", "2026-12-31", "PE", "24000", "SELL", "MARKET", "10", "90", "0", "70", "110", "1", "manual" };
                // The combo boxes are filled by position, one per call column, starting with
                // MARKET as the order type.
                foreach (var box in Ui.All<ComboBox>(form).Select((box, i) => new { box, i })) box.box.Text = values[box.i];
                // The market call is refused, and only a message pointing to the log is shown.
                Ui.All<Button>(form).Single().PerformClick();
                Ui.All<ComboBox>(form).First(b => b.Name == "OrderType").Text = "LIMIT";
                Ui.All<Button>(form).Single().PerformClick();
            }));
            Assert.Equal(new[] { "Unable to Create Instance: see the log for the reason" }, messages);
            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            Assert.StartsWith("CLIENT2:NIFTY:31Dec2026:PE:24000:Inst1_", info.StrategyInstanceName);
            // Quantity 10 for CLIENT2, with multiplier 2, becomes 20.0.
            Assert.Equal(20.0, Param(info, "Quantity"));
            Assert.Equal("manual", Param(info, "UserGivenName"));
        }

        [Fact]
        public void Change_EditsTheInstance_AndTellsTheStrategy()
        {
            LoadedPlugin plugin = Load(Later, Later, false, Nifty);
            StrategyInstanceInfo info = plugin.Store.Find(1);
            var messages = new List<string>();
            Form dialog = plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(1L));
            Ui.Run(() => dialog.ShowDialog(), messages, null, Ui.On<StrategyParameterForm>(form =>
            {
                AssertFullSize(form);
                ComboBox quantity = Ui.All<ComboBox>(form).First(b => b.Name == "Quantity");
                // The loaded quantity is 75 × 1.5, rounded to 113.
                Assert.Equal("113", quantity.Text);
                // 7.5 is refused, so the first submit changes nothing.
                quantity.Text = "7.5";
                Ui.All<Button>(form).Single().PerformClick();
                quantity.Text = "30";
                Ui.All<ComboBox>(form).First(b => b.Name == "ReEntry").Text = "TRUE";
                Ui.All<Button>(form).Single().PerformClick();
            }));
            Assert.Equal(new[] { "Please Enter Valid Quantity" }, messages);
            Assert.Equal(30.0, Param(info, "Quantity"));
            Assert.Equal(true, Param(info, "ReEntry"));
            // The last action carries the same static ID as the cover-order tests'
            // ChangeParameters.
            Assert.Equal(new Guid("53C917ED-3848-406D-9AC7-C3182117EFE3"), plugin.Store.ExecutedActions.Last().Command.StaticID);
        }
    }
}
