/*
 * Tests a strategy plugin whose toolbar combines start, candle-end and end time boxes with buttons
 * that load instances from a CSV and start, square off and stop them. Helpers set time boxes to
 * offsets from now, create instances on instrument 1002 with or without starting them, and read
 * run state and sent commands from the instance store. The time boxes drive timed behaviour, so
 * several tests poll with Ui.WaitFor: instances start at the start time and are squared off and
 * stopped at the end time, and a later stop pass sends StopPass to an instance that is running
 * again after the end time or after a manual stop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using QX.Common.Lib;
using Strategy;
using Xunit;

namespace Plugins.Tests
{
    public class StrategyPluginTests
    {
        /// <summary>
        /// Command IDs for square-off and stop pass, matched against
        /// ExecutedAction.Command.StaticID.
        /// </summary>
        private static readonly Guid SquareOff = new Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD");
        private static readonly Guid StopPass = new Guid("E4873829-E360-4F2C-B691-4CF1D002049E");

        private static LoadedPlugin Load() => PluginLoader.Load("F7D3EE2E");

        /// <summary>
        /// Clock time the given number of seconds from now, in the format the time boxes use; a
        /// negative offset gives a time in the past.
        /// </summary>
        private static string At(int seconds) => DateTime.Now.AddSeconds(seconds).ToString("HH:mm:ss");

        /// <summary>
        /// Time boxes are found by tooltip, since their Text holds the time; First throws if no box
        /// has that tooltip.
        /// </summary>
        private static void SetText(LoadedPlugin plugin, string tip, string text) =>
            plugin.Provider.StrategyToolbarItems.OfType<ToolStripTextBox>().First(t => t.ToolTipText == tip).Text = text;

        private static object Param(StrategyInstanceInfo info, string name) => info.StrategyParameters.First(p => p.Name == name).Value;

        /// <summary>
        /// An instance counts as running only in StrategyMode.RUN.
        /// </summary>
        private static bool Running(LoadedPlugin plugin, StrategyInstanceInfo info) =>
            plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID).StrategyMode == StrategyMode.RUN;

        /// <summary>
        /// ToArray takes a snapshot, so the search runs over a fixed list while commands may still
        /// be arriving during polling.
        /// </summary>
        private static bool Sent(LoadedPlugin plugin, StrategyInstanceInfo info, Guid command) =>
            plugin.Store.ExecutedActions.ToArray().Any(a => a.StrategyInstanceID == info.StrategyInstanceID && a.Command.StaticID == command);

        private static StrategyInstanceInfo Create(LoadedPlugin plugin, string name, bool start)
        {
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            // Every instance made here is for CLIENT1 on instrument 1002 with the strategy's
            // default parameters.
            Assert.True(plugin.Store.CreateStrategyInstance(name, strategy.ConstantID, "CLIENT1",
                new[] { new KeyValuePair<IVObject, long>(strategy.IVObjects[0].Clone(), 1002) }, strategy.StrategyParameters, out string error), error);
            StrategyInstanceInfo info = plugin.Store.GetStrategyInstances().Last();
            // Starting is optional so tests can mix running and stopped instances; the start error
            // is ignored.
            if (start) plugin.Store.StartStrategyInstance(info.StrategyInstanceID, out error);
            return info;
        }

        /// <summary>Opens LoadInstances, picks the file and product type and presses LOAD.</summary>
        private static List<string> LoadFile(LoadedPlugin plugin, string path, string productType, params string[] rows)
        {
            // Ten header columns; rows are written as given, so short or malformed rows reach the
            // plugin unchanged.
            File.WriteAllLines(path, new[] { "Symbol,Expiry,Exchange,OptionType,Strike,EntryQty,Profit%,StopLoss%,ReEntryCount,CoeffTick" }.Concat(rows));
            var messages = new List<string>();
            // Fills JobbingForm with the path and the product type and presses startBtn,
            // collecting any message boxes.
            Ui.Run(() => Ui.ToolbarItem(plugin, "LoadInstances").PerformClick(), messages, null, Ui.On<JobbingForm>(form =>
            {
                Ui.Field<TextBox>(form, "SelectFileText").Text = path;
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxProductType"), productType);
                Ui.Field<Button>(form, "startBtn").PerformClick();
                if (!form.IsDisposed) form.Close();
            }));
            return messages;
        }

        /// <summary>
        /// Names start with SymbolInput_, the prefix the plugin accepts; the extension parameter
        /// lets a test check that a .txt file is refused.
        /// </summary>
        private static string SymbolFile(string extension = ".csv") => Path.Combine(Path.GetTempPath(), "SymbolInput_" + Guid.NewGuid().ToString("N") + extension);

        [Fact]
        public void Toolbar_ShowsTimeBoxesWithDefaults()
        {
            // Text boxes are identified by their tooltip and buttons by their text, in toolbar
            // order.
            ToolStripItem[] items = Load().Provider.StrategyToolbarItems;
            Assert.Equal(new[] { "StartTime", "Candle_EndTime", "LoadInstances", "StartStrategy", "SquareOffAll", "StopStrategy", "EndTime" },
                items.Select(i => i is ToolStripTextBox ? i.ToolTipText : i.Text));
            // The three time boxes default, in order, to start 09:15:00, candle end 09:16:00 and
            // end 15:25:00.
            Assert.Equal(new[] { "09:15:00", "09:16:00", "15:25:00" }, items.OfType<ToolStripTextBox>().Select(t => t.Text));
        }

        [Fact]
        public void LoadInstances_CreatesOneInstancePerRow()
        {
            LoadedPlugin plugin = Load();
            // A candle end one minute ahead and an end two minutes ahead pass the load's time
            // checks.
            SetText(plugin, "Candle_EndTime", At(60));
            SetText(plugin, "EndTime", At(120));
            List<string> messages = LoadFile(plugin, SymbolFile(), "MIS",
                "INFY,NA,NSECM,NA,CLIENT1,10,1.5,0.5,2,3",
                "JUNK,NA",
                "SBIN,NA,NSECM,NA,CLIENT1,ten,1,1,1,1",
                "NIFTY,20261231,NSEFO,CE,24000,50,2,1,1,2",
                "NOSUCH,NA,NSECM,NA,CLIENT2,1,1,1,1,1");

            Assert.Equal(new[] { "Error occure While reading rows 3 , 4 , 6 , " }, messages);
            StrategyInstanceInfo[] created = plugin.Store.GetStrategyInstances();
            Assert.Equal(2, created.Length);
            StrategyInstanceInfo cash = created[0], option = created[1];
            // The name starts with a fixed prefix, followed by symbol and client joined by
            // underscores.
            Assert.StartsWith("Lordato INFY_CLIENT1_", cash.InstanceName);
            Assert.Equal("CLIENT1", cash.ClientID);
            Assert.Equal(1002, cash.IVObjectToInstrumentIDMap.Single().Value);
            // clientID joins the fifth field of the row with the product type picked in the form.
            Assert.Equal("CLIENT1&MIS", Param(cash, "clientID"));
            // EntryQty is parsed to an int, while the percent, re-entry and coefficient fields
            // stay as text.
            Assert.Equal(10, Param(cash, "EntryQty"));
            Assert.Equal("1.5", Param(cash, "Profit%"));
            Assert.Equal("0.5", Param(cash, "StopLoss%"));
            Assert.Equal("2", Param(cash, "ReEntryCount"));
            Assert.Equal("3", Param(cash, "CoeffTick"));
            Assert.Equal(true, Param(cash, "Order Routing Enabled"));
            // StartTime comes from the toolbar box, which is still at its default.
            Assert.Equal("09:15:00", Param(cash, "StartTime"));
            Assert.Equal(35020, option.IVObjectToInstrumentIDMap.Single().Value);
            // On the NIFTY option row the fifth field is the strike 24000, so clientID reads
            // 24000&MIS.
            Assert.Equal("24000&MIS", Param(option, "clientID"));
        }

        [Fact]
        public void LoadInstances_RefusesAFileNotNamedCsv_AlsoAfterAGoodLoad()
        {
            string row = "INFY,NA,NSECM,NA,CLIENT1,10,1.5,0.5,2,3";
            // Two separate plugins: good loads a valid file first, and plugin must then still
            // refuse a .txt file and create nothing.
            LoadedPlugin good = Load(), plugin = Load();
            foreach (LoadedPlugin p in new[] { good, plugin }) { SetText(p, "Candle_EndTime", At(60)); SetText(p, "EndTime", At(120)); }
            LoadFile(good, SymbolFile(), "MIS", row);
            Assert.Equal(new[] { "File Not Loaded" }, LoadFile(plugin, SymbolFile(".txt"), "MIS", row));
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        [Fact]
        public void LoadInstances_RefusesBadFileNameAndTimeOrder()
        {
            LoadedPlugin plugin = Load();
            string row = "INFY,NA,NSECM,NA,CLIENT1,10,1,1,1,1";
            SetText(plugin, "EndTime", At(180)); // after the candle end whatever the time of day
            // A candle end one minute in the past is refused.
            SetText(plugin, "Candle_EndTime", At(-60));
            Assert.Contains("CandleEnd Time Should be greater than Current time", LoadFile(plugin, SymbolFile(), "NRML", row));
            SetText(plugin, "Candle_EndTime", At(120));
            // An end time earlier than the candle end is refused.
            SetText(plugin, "EndTime", At(60));
            Assert.Contains("End Time Should be greater than cancle close time", LoadFile(plugin, SymbolFile(), "NRML", row));
            SetText(plugin, "EndTime", At(180));
            // A file name not starting with SymbolInput is refused, even with valid times and a
            // .csv extension.
            Assert.Contains("Please provide SymbolInput file properly", LoadFile(plugin, Path.Combine(Path.GetTempPath(), "input_" + Guid.NewGuid().ToString("N") + ".csv"), "NRML", row));
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        [Fact]
        public void StartStrategy_StartsAtStartTime_WithItsPlMonitor_SquaresOffAndStopsAtEndTime_ThenStopPass()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo first = Create(plugin, "one", false), second = Create(plugin, "two", false);
            // Buying 10 at 100 with LTP 105 gives buyValue 10 × 100 = 1000, sellValue 0 and an
            // open PL of 10 × (105 − 100) = 50, the figures the monitor is expected to log for
            // instance one.
            plugin.Provider.OrderBookProvider.StatisticsContainer.AddTrade(first.StrategyInstanceID, first.IVObjectToInstrumentIDMap[0].Key, OrderSide.BUY, 10, 100);
            plugin.Store.SetPublishedParameter(first.StrategyInstanceID, "LTP", 105.0);
            // The log's current length marks where this test's lines begin, so older lines cannot
            // satisfy the check.
            long logStart = new FileInfo(HostEnvironment.Logger.LogFile).Length;
            // A start in 2 s and an end in 5 s keep the whole cycle within the wait times below.
            SetText(plugin, "StartTime", At(2));
            SetText(plugin, "EndTime", At(5));

            Ui.Run(() => Ui.ToolbarItem(plugin, "StartStrategy").PerformClick(), null, new[] { "Yes" });
            // Confirming with Yes schedules the start, and nothing runs before the start time.
            Assert.False(Running(plugin, first));
            Assert.True(Ui.WaitFor(() => Running(plugin, first) && Running(plugin, second), 5000));
            Assert.True(Ui.WaitFor(() => Ui.LogAfter(logStart).Contains("one buyValue:1000    sellValue:0   -->50"), 3000));

            // At the end time both instances are stopped and each has been sent a square-off.
            Assert.True(Ui.WaitFor(() => !Running(plugin, first) && !Running(plugin, second), 6000));
            Assert.True(Sent(plugin, first, SquareOff) && Sent(plugin, second, SquareOff));

            // Started again within the 5 s after the end time: the stop pass reaches it.
            plugin.Store.StartStrategyInstance(second.StrategyInstanceID, out _);
            // Only the restarted instance receives StopPass; first stays stopped and is skipped.
            Assert.True(Ui.WaitFor(() => Sent(plugin, second, StopPass), 7000));
            Assert.False(Sent(plugin, first, StopPass));
        }

        [Fact]
        public void StopStrategy_StopsRunningInstances_ThenStopPass()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo running = Create(plugin, "running", true);

            // Answering No leaves the instance running; answering Yes stops it without a
            // square-off.
            Ui.Run(() => Ui.ToolbarItem(plugin, "StopStrategy").PerformClick(), null, new[] { "No" });
            Assert.True(Running(plugin, running));

            Ui.Run(() => Ui.ToolbarItem(plugin, "StopStrategy").PerformClick(), null, new[] { "Yes" });
            Assert.False(Running(plugin, running));
            Assert.False(Sent(plugin, running, SquareOff));
            // Restarting after the stop lets the stop pass find the instance running and send it
            // StopPass.
            plugin.Store.StartStrategyInstance(running.StrategyInstanceID, out _);
            Assert.True(Ui.WaitFor(() => Sent(plugin, running, StopPass), 7000));
        }

        [Fact]
        public void StopStrategy_BeforeTheStartTime_CancelsTheStart()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = Create(plugin, "one", false);
            SetText(plugin, "StartTime", At(3));
            SetText(plugin, "EndTime", At(60));

            // StopStrategy, confirmed with Yes before the 3 s start time, cancels the scheduled
            // start, so the instance stays stopped through a 5 s wait.
            Ui.Run(() => Ui.ToolbarItem(plugin, "StartStrategy").PerformClick(), null, new[] { "Yes" });
            Ui.Run(() => Ui.ToolbarItem(plugin, "StopStrategy").PerformClick(), null, new[] { "Yes" });
            Assert.False(Ui.WaitFor(() => Running(plugin, info), 5000));
        }

        [Fact]
        public void SquareOffAll_SendsSquareOffToRunningInstancesAfterYes()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo running = Create(plugin, "running", true);
            Create(plugin, "stopped", false);

            // No sends nothing; Yes sends one square-off, to the running instance only.
            Ui.Run(() => Ui.ToolbarItem(plugin, "SquareOffAll").PerformClick(), null, new[] { "No" });
            Assert.Empty(plugin.Store.ExecutedActions);

            Ui.Run(() => Ui.ToolbarItem(plugin, "SquareOffAll").PerformClick(), null, new[] { "Yes" });
            ExecutedAction action = Assert.Single(plugin.Store.ExecutedActions);
            Assert.Equal(running.StrategyInstanceID, action.StrategyInstanceID);
            Assert.Equal(SquareOff, action.Command.StaticID);
        }
    }
}
