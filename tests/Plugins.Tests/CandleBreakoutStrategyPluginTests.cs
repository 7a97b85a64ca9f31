/*
 * Exercises the candle breakout strategy plugin through the host's interfaces. Each test loads the
 * plugin and acts as a user would, through the creation dialog, the parameter-change dialog or a
 * toolbar button. It then checks the store's instances, their runtime modes and parameters, the
 * executed actions and the log. The New helper fills the creation form and presses OK, and returns
 * the messages the run collected so that tests can assert on refusals. Scheduled starts are
 * tracked through the static CustomizationProvider.instanceStartTimes table, which holds an
 * instance's ID until its start is either carried out or dropped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CandleBreakoutStrategyPlugin;
using CandleBreakoutStrategyPlugin.Forms;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using Xunit;

namespace Plugins.Tests
{
    public class CandleBreakoutStrategyPluginTests
    {
        /// <summary>
        /// The tests assert exact counts right after calling this, such as Assert.Single or
        /// Assert.Empty on the store, so they rely on the returned store holding no instances yet.
        /// </summary>
        private static LoadedPlugin Load() => PluginLoader.Load("782AB4F8");

        /// <summary>
        /// First throws when no parameter has the name, so a misspelt name fails the test instead
        /// of yielding null.
        /// </summary>
        private static object Param(StrategyInstanceInfo info, string name) => info.StrategyParameters.First(p => p.Name == name).Value;

        /// <summary>
        /// The mode comes from the store's runtime property info, not from the instance info, so it
        /// reflects starts done by the plugin after creation.
        /// </summary>
        private static StrategyMode Mode(LoadedPlugin plugin, StrategyInstanceInfo info) =>
            plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID).StrategyMode;

        /// <summary>
        /// Writes the raw text into the value cell of the row whose first cell holds the name,
        /// leaving parsing to the form; this is how a non-number such as "ten" reaches the form's
        /// validation.
        /// </summary>
        private static void SetValue(DataGridView grid, string name, string value) =>
            grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Cells[1].Value = value;

        /// <summary>New: fills InstanceForm with a client (null: none), a start time and a Quantity, and presses Create.</summary>
        private static List<string> New(LoadedPlugin plugin, string client, DateTime start, string quantity)
        {
            var messages = new List<string>();
            Form dialog = plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo);
            Ui.Run(() => dialog.ShowDialog(), messages, null, Ui.On<InstanceForm>(form =>
            {
                // A null client leaves the client box unchosen, which is how the refusal "Please
                // select a client" is provoked.
                if (client != null) Ui.Pick(Ui.Field<ComboBox>(form, "cBxClient"), client);
                Ui.Field<DateTimePicker>(form, "dateTimePickerStart").Value = start;
                SetValue(Ui.Field<DataGridView>(form, "dataGridViewParameters"), "Quantity", quantity);
                Ui.Field<Button>(form, "buttonOk").PerformClick();
                // When OK is refused the form stays open, so it is closed here to let ShowDialog
                // return and the test go on.
                if (form.Visible) form.Close();
            }));
            return messages;
        }

        [Fact]
        public void New_CreatesInstance_AndStartsItWhenItsTimePasses()
        {
            LoadedPlugin plugin = Load();
            // Two seconds ahead keeps the instance stopped at creation, so the asserts below see
            // it Stopped and scheduled before the start fires within the six-second wait.
            Assert.Empty(New(plugin, "CLIENT2", DateTime.Now.AddSeconds(2), "25"));

            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            Assert.Equal("CandleBreakout_1", info.InstanceName);
            Assert.Equal("CLIENT2", info.ClientID);
            // Assert.Equal compares against a boxed int, so this passes only if the typed "25" was
            // stored as the number 25, not as text.
            Assert.Equal(25, Param(info, "Quantity"));
            Assert.Equal(StrategyMode.Stopped, Mode(plugin, info));
            Assert.True(CustomizationProvider.instanceStartTimes.ContainsKey(info.StrategyInstanceID));

            // The start counts as carried out only when the mode is Running and the instance's
            // entry has left the start table.
            Assert.True(Ui.WaitFor(() => Mode(plugin, info) == StrategyMode.Running && CustomizationProvider.instanceStartTimes.IsEmpty, 6000));
        }

        [Fact]
        public void New_StartTimeOnAnotherDay_IsDroppedWithoutStart()
        {
            LoadedPlugin plugin = Load();
            // A start time one day back is on another day, so the plugin drops it instead of
            // starting the instance.
            New(plugin, "CLIENT1", DateTime.Now.AddDays(-1), "1");
            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());

            // The entry leaves the table, but the mode below stays Stopped.
            Assert.True(Ui.WaitFor(() => !CustomizationProvider.instanceStartTimes.ContainsKey(info.StrategyInstanceID), 6000));
            Assert.Equal(StrategyMode.Stopped, Mode(plugin, info));
        }

        [Fact]
        public void New_WithoutClientOrWithBadValue_IsRefused()
        {
            LoadedPlugin plugin = Load();
            Assert.Equal(new[] { "Please select a client" }, New(plugin, null, DateTime.Now, "1"));
            Assert.Equal(new[] { "Invalid value for Quantity" }, New(plugin, "CLIENT1", DateTime.Now, "ten"));
            // Neither refusal may leave an instance or a scheduled start behind.
            Assert.Empty(plugin.Store.GetStrategyInstances());
            Assert.Empty(CustomizationProvider.instanceStartTimes);
        }

        [Fact]
        public void Change_SavesEditedParameters()
        {
            LoadedPlugin plugin = Load();
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            // Created straight in the store with the catalogue's default parameters and a null
            // instrument map, bypassing the creation form.
            Assert.True(plugin.Store.CreateStrategyInstance("cb", strategy.ConstantID, "CLIENT1", null, strategy.StrategyParameters, out string error), error);
            StrategyInstanceInfo info = plugin.Store.GetStrategyInstances().Single();

            Form dialog = plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));
            Ui.Run(() => dialog.ShowDialog(), null, null, Ui.On<StrategyParameterForm>(form =>
            {
                DataGridView grid = Ui.Field<DataGridView>(form, "dataGridViewParameters");
                SetValue(grid, "Target%", "2.5");
                SetValue(grid, "Order Routing Enabled", "True");
                Ui.Field<Button>(form, "buttonOk").PerformClick();
            }));

            // info is the object handed to the dialog, so these reads show what the form wrote
            // back: "2.5" as the double 2.5 and "True" as a bool.
            Assert.Equal(2.5, Param(info, "Target%"));
            Assert.Equal(true, Param(info, "Order Routing Enabled"));
            // CandleMinutes was not touched and keeps its value of 5.
            Assert.Equal(5, Param(info, "CandleMinutes"));
        }

        [Fact]
        public void SquareOffAll_RunsSquareOffOnRunningInstancesAfterYes_NoLogsAborted()
        {
            LoadedPlugin plugin = Load();
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            // Two instances are created, but only the first is started, so the square-off can be
            // shown to pick running instances only.
            foreach (string name in new[] { "running", "stopped" })
                Assert.True(plugin.Store.CreateStrategyInstance(name, strategy.ConstantID, "CLIENT1", null, strategy.StrategyParameters, out string error), error);
            StrategyInstanceInfo running = plugin.Store.GetStrategyInstances()[0];
            plugin.Store.StartStrategyInstance(running.StrategyInstanceID, out _);
            // The log's length before the click marks where the text of this run begins.
            long logLength = new FileInfo(HostEnvironment.Logger.LogFile).Length;

            // Answering "No" to the confirmation must execute nothing and only log that the action
            // was aborted.
            Ui.Run(() => Ui.ToolbarItem(plugin, "SquareOffAll").PerformClick(), null, new[] { "No" });
            Assert.Empty(plugin.Store.ExecutedActions);
            Assert.Contains("Aborted", File.ReadAllText(HostEnvironment.Logger.LogFile).Substring((int)logLength));

            Ui.Run(() => Ui.ToolbarItem(plugin, "SquareOffAll").PerformClick(), null, new[] { "Yes" });
            // With "Yes", exactly one action is expected, for the started instance; the stopped
            // one gets none.
            ExecutedAction action = Assert.Single(plugin.Store.ExecutedActions);
            Assert.Equal(running.StrategyInstanceID, action.StrategyInstanceID);
            Assert.Equal(new Guid("27F4B599-EFA7-44D5-A682-9CB372F85761"), action.Command.StaticID);
        }
    }
}
