/*
 * Drives two plugins that share the ScalpingInstPlugin creation window and the ChangePara
 * parameter window; each test loads the plugin it needs by its key. Creation is tested from the
 * touchline context commands, which open the window with side and instrument already set, and from
 * the plain creation dialog. Instance names follow the pattern side_symbol_client_N. The
 * ChangePara tests check the number format chosen per instrument. They also check that saving on a
 * started instance runs the change command, while a stopped instance only stores the values. The
 * last test checks that SquareOffAll, after a Yes, acts only on the started instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using TTInstPlugin.Forms;
using TTInstPluginN.Forms;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>TTInstPluginN (048, 61A320D4) and ScaplingInstPluginN (047, 0CABE334): the shared creation window, ChangePara, SquareOffAll.</summary>
    public class ScalpingInstPluginTests
    {
        /// <summary>
        /// Plugin keys, also used as InlineData so the theories run once against each plugin.
        /// </summary>
        private const string TTInst = "61A320D4", Scalping = "0CABE334";
        /// <summary>
        /// StaticID of the command that saving ChangePara runs on a started instance.
        /// </summary>
        private static readonly Guid ChangeCommand = new Guid("1B63C52B-9A3B-4376-93C6-A6E7E9394E4E");

        /// <summary>
        /// Reads only the object passed in; callers fetch a new copy with Store.Find after a save,
        /// so the read sees stored changes.
        /// </summary>
        private static object Param(StrategyInstanceInfo info, string name) => info.StrategyParameters.First(p => p.Name == name).Value;

        private static StrategyInstanceInfo CreateInstance(LoadedPlugin plugin, long instrumentID, bool start)
        {
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            // Names each instance by the current instance count so names in one store differ.
            // Passes the strategy's own parameter list, and drops the error text while still
            // asserting success.
            Assert.True(plugin.Store.CreateStrategyInstance("i" + plugin.Store.GetStrategyInstanceCount(), strategy.ConstantID, "CLIENT1",
                new[] { new KeyValuePair<IVObject, long>(strategy.IVObjects[0], instrumentID) }, strategy.StrategyParameters, out _));
            StrategyInstanceInfo info = plugin.Store.GetStrategyInstances().Last();
            // Starting is optional because the change and square-off tests depend on whether an
            // instance runs.
            if (start) plugin.Store.StartStrategyInstance(info.StrategyInstanceID, out _);
            return info;
        }

        [Fact]
        public void Touchline_BuyAndSellTrend_OpenPrefilledWindowThatCreatesAnInstance()
        {
            LoadedPlugin plugin = PluginLoader.Load(TTInst);
            // The sell trend command is bound to Alt+F2.
            Assert.Equal(Keys.Alt | Keys.F2, plugin.Provider.GetKeysForTouchlineContextCommand("SellCommandTrend"));
            QX.Base.Common.InstrumentInfo.Instrument future = ClientRepositoryManager.Instance.InstrumentContainer.GetInstrumentFromID(35004);
            var seen = new List<string>();
            // One handler serves both commands. It records the side, the instrument text and
            // whether the instrument box can be changed, then sets the client and clicks Create.
            Func<Form, bool> create = Ui.On<ScalpingInstPlugin>(form =>
            {
                ComboBox instrument = Ui.Field<ComboBox>(form, "comboBoxInstrument");
                seen.Add(Ui.Field<ComboBox>(form, "sideCombo").Text + "|" + instrument.Text + "|" + instrument.Enabled);
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxClient"), "CLIENT3");
                Ui.Click(form, "Create");
            });

            // Each command must return true, and the window it opens is handled by create.
            Ui.Run(() => Assert.True(plugin.Provider.ExecuteTouchlineContextCommand("BuyCommandTrend", future)), null, null, create);
            Ui.Run(() => Assert.True(plugin.Provider.ExecuteTouchlineContextCommand("SellCommandTrend", future)), null, null, create);

            // The instrument comes from the touchline and is locked, with Enabled false; only the
            // side differs between the two windows.
            Assert.Equal(new[] { "BUY|NSEFO INFY 31Dec2026|False", "SELL|NSEFO INFY 31Dec2026|False" }, seen);
            StrategyInstanceInfo[] instances = plugin.Store.GetStrategyInstances();
            // Names are built from side, symbol, client and a running number, 1 then 2, across the
            // store.
            Assert.Equal(new[] { "BUY_INFY 31Dec2026_CLIENT3_1", "SELL_INFY 31Dec2026_CLIENT3_2" }, instances.Select(i => i.StrategyInstanceName));
            Assert.All(instances, i => Assert.Equal(35004, i.IVObjectToInstrumentIDMap[0].Value));
            Assert.Equal("CLIENT3", instances[1].ClientID);
            // Parameters keep the strategy defaults, such as entryDiff 0.5.
            Assert.Equal(0.5, Param(instances[1], "entryDiff"));
        }

        [Theory]
        [InlineData(TTInst)]
        [InlineData(Scalping)]
        public void New_CreationWindowCreatesAnInstance(string plugin_)
        {
            LoadedPlugin plugin = PluginLoader.Load(plugin_);
            Form returned = null;
            // The dialog comes from the host's creation call; the handler fills in side, client
            // and instrument and clicks Create.
            Ui.Run(() => returned = plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo), null, null, Ui.On<ScalpingInstPlugin>(form =>
            {
                Ui.Pick(Ui.Field<ComboBox>(form, "sideCombo"), "SELL");
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxClient"), "CLIENT2");
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxInstrument"), "NSECM SBIN");
                Ui.Click(form, "Create");
            }));

            // After a successful Create, the window returned by the call is disposed.
            Assert.True(returned.IsDisposed);
            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            Assert.Equal("SELL_SBIN_CLIENT2_1", info.StrategyInstanceName);
            // The pick NSECM SBIN resolves to instrument 1003.
            Assert.Equal(1003, info.IVObjectToInstrumentIDMap[0].Value);
            // Comparing with ToString shows that the window adds no parameter values of its own.
            Assert.Equal(plugin.Provider.StrategyInfo.StrategyParameters.Select(p => p.ToString()), info.StrategyParameters.Select(p => p.ToString()));
        }

        [Fact]
        public void New_WithoutInstrument_IsRefusedAndTheWindowStaysOpen()
        {
            LoadedPlugin plugin = PluginLoader.Load(Scalping);
            var messages = new List<string>();
            bool open = false;
            Ui.Run(() => plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo), messages, null, Ui.On<ScalpingInstPlugin>(form =>
            {
                // Create with no instrument picked shows "Select Instrument" and leaves the window
                // open; the handler then closes it itself so that the run can end.
                Ui.Click(form, "Create");
                open = form.Visible;
                form.Close();
            }));

            Assert.Equal(new[] { "Select Instrument" }, messages);
            Assert.True(open);
            // The refused Create stored nothing.
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        [Theory]
        [InlineData(TTInst)]
        [InlineData(Scalping)]
        public void Change_EditsSixParametersInForexStepsAndRunsTheCommandInAutoMode(string plugin_)
        {
            LoadedPlugin plugin = PluginLoader.Load(plugin_);
            // Instrument 61001 gets forex steps, and the instance is started so that the change
            // command runs.
            StrategyInstanceInfo info = CreateInstance(plugin, 61001, start: true);
            var dialog = (ChangePara)plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));
            decimal step = 0;
            Ui.Run(() => dialog.ShowDialog(), null, null, Ui.On<ChangePara>(form =>
            {
                NumericUpDown start = Ui.Field<NumericUpDown>(form, "numericUpDownChangeStart");
                // For this instrument, the start price box steps by 0.0025.
                step = start.Increment;
                start.Value = 83.1275m;
                Ui.Field<NumericUpDown>(form, "numericUpDownLot").Value = 3;
                Ui.Field<NumericUpDown>(form, "textEntryDiff").Value = 0.0125m;
                Ui.Field<NumericUpDown>(form, "textExitDiff").Value = 0.05m;
                Ui.Field<NumericUpDown>(form, "numericUpDownHigherLimit").Value = 7.5m;
                Ui.Field<NumericUpDown>(form, "numericUpDownLotMp").Value = 2;
                Ui.Click(form, "Change");
            }));

            Assert.Equal(0.0025m, step);
            // Fetches the stored copy again, because info still holds the values from before the
            // save.
            info = plugin.Store.Find(info.StrategyInstanceID);
            // Values come back as decimals, the type of NumericUpDown.Value. textExitDiff is
            // stored as stopLoss and numericUpDownLotMp as lotMultiplier.
            Assert.Equal(new object[] { 83.1275m, 3m, 0.0125m, 0.05m, 7.5m, 2m },
                new[] { "startPrice", "Lots", "entryDiff", "stopLoss", "HigherLimit_Per", "lotMultiplier" }.Select(n => Param(info, n)));
            // Exactly one action runs, and it is the change command.
            ExecutedAction action = Assert.Single(plugin.Store.ExecutedActions);
            Assert.Equal(ChangeCommand, action.Command.StaticID);
        }

        [Fact]
        public void Change_OnStoppedNseInstance_SavesInTwoDecimalsWithoutTheCommand()
        {
            LoadedPlugin plugin = PluginLoader.Load(TTInst);
            // Instrument 35004 is not started, so saving must not run any command.
            StrategyInstanceInfo info = CreateInstance(plugin, 35004, start: false);
            var dialog = (ChangePara)plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));
            int decimals = -1;
            Ui.Run(() => dialog.ShowDialog(), null, null, Ui.On<ChangePara>(form =>
            {
                // On this instrument, the entry difference box shows 2 decimal places.
                decimals = Ui.Field<NumericUpDown>(form, "textEntryDiff").DecimalPlaces;
                Ui.Field<NumericUpDown>(form, "numericUpDownLot").Value = 4;
                Ui.Click(form, "Change");
            }));

            Assert.Equal(2, decimals);
            Assert.Equal(4m, Param(plugin.Store.Find(info.StrategyInstanceID), "Lots"));
            // Because the instance is stopped, the save stores Lots and runs no action.
            Assert.Empty(plugin.Store.ExecutedActions);
        }

        [Fact]
        public void SquareOffAll_RunsSquareOffOnRealInstancesAfterYes()
        {
            LoadedPlugin plugin = PluginLoader.Load(Scalping);
            StrategyInstanceInfo real = CreateInstance(plugin, 1001, start: true);
            // This second instance stays stopped and must be skipped by the square-off.
            CreateInstance(plugin, 1002, start: false);

            // The "Yes" answers the confirmation that SquareOffAll asks before acting.
            Ui.Run(() => Ui.ToolbarItem(plugin, "SquareOffAll").PerformClick(), null, new[] { "Yes" });

            // Only the started instance gets an action, and it carries the square-off command's
            // StaticID.
            ExecutedAction action = Assert.Single(plugin.Store.ExecutedActions);
            Assert.Equal(real.StrategyInstanceID, action.StrategyInstanceID);
            Assert.Equal(new Guid("28E69529-8A51-4C7F-B57A-153AFFD330D5"), action.Command.StaticID);
        }
    }
}
