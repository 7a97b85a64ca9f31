/*
 * Exercises the cover-order plugin the way a user would, through its creation and change dialogs
 * and its toolbar, and checks the outcome in the plugin's store. Each test loads the plugin, then
 * either drives a form or seeds instances directly with CreateInstance. Forms run under Ui.Run: a
 * handler fills the form when it opens, the texts of any message boxes are gathered into a list,
 * and confirmations can be answered. The assertions then read instance parameters and the store's
 * ExecutedActions, which record each command sent to an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CoverOrderStrategyPlugin.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using Xunit;

namespace Plugins.Tests
{
    public class BracketOrderStrategyPluginTests
    {
        /// <summary>
        /// Static ID of the command a parameter change sends; the change tests expect exactly one
        /// action carrying it.
        /// </summary>
        private static readonly Guid ChangeParameters = new Guid("53C917ED-3848-406D-9AC7-C3182117EFE3");

        /// <summary>
        /// Every test starts here and works only through the returned plugin's Provider and Store.
        /// </summary>
        private static LoadedPlugin Load() => PluginLoader.Load("7B012A6D");

        /// <summary>
        /// First throws when no parameter has that name. The value comes back boxed, so
        /// Assert.Equal compares type as well as value: an int 10 is not equal to a double 10.0.
        /// </summary>
        private static object Param(StrategyInstanceInfo info, string name) => info.StrategyParameters.First(p => p.Name == name).Value;

        /// <summary>An instance as the creation form names it ("CO$instrument$underlying$client$time$portfolio$InstN").</summary>
        private static StrategyInstanceInfo CreateInstance(LoadedPlugin plugin, string instrument, string client, bool entryTraded = false)
        {
            // Bypasses the creation form so the change and toolbar tests can start from known
            // instances.
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            // Parameters are cloned so that setting values here leaves the strategy's template
            // parameters untouched.
            StrategyParameterInfo[] parameters = strategy.StrategyParameters.Select(p => p.Clone()).ToArray();
            // Quantity, StopLoss and Trailing get the int 10, which stays an int until a form
            // rewrites it.
            foreach (var p in parameters.Where(p => p.Name == "Quantity" || p.Name == "StopLoss" || p.Name == "Trailing")) p.Value = 10;
            // The underlying is the instrument's first word, the time is "t" and the portfolio is
            // empty. For example, "ABC X" for client C1 in an empty store gives "CO$ABC
            // X$ABC$C1$t$$Inst1".
            string name = $"CO${instrument}${instrument.Split(' ')[0]}${client}$t$$Inst{plugin.Store.GetStrategyInstanceCount() + 1}";
            // The store reports a refusal through error, which then becomes the failure message.
            Assert.True(plugin.Store.CreateStrategyInstance(name, strategy.ConstantID, client, new[] { new KeyValuePair<IVObject, long>(strategy.IVObjects[0].Clone(), 35010) }, parameters, out string error), error);
            // Takes the last instance, which is the one just created provided the store lists
            // instances in creation order.
            StrategyInstanceInfo info = plugin.Store.GetStrategyInstances().Last();
            // The change dialog and ChangePara both branch on this flag.
            plugin.Store.SetPublishedParameter(info.StrategyInstanceID, "EntryOrderTraded", entryTraded);
            return info;
        }

        [Fact]
        public void New_EndTimeNotHHmmss_GivesNoFormAndAMessage()
        {
            // The toolbar text box is found by its default end time. "15:35" has no seconds, so
            // the plugin refuses to open the form.
            LoadedPlugin plugin = Load();
            ((ToolStripTextBox)Ui.ToolbarItem(plugin, "15:35:00")).Text = "15:35";
            var messages = new List<string>();
            Form dialog = null;
            Ui.Run(() => dialog = plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo), messages);
            Assert.Null(dialog);
            Assert.Equal(new[] { "Provide Proper Time format HH:mm:ss" }, messages);
        }

        [Fact]
        public void New_InstanceForm_CreatesACoverOrderInstance_WithinTheNiftyLotCap()
        {
            LoadedPlugin plugin = Load();
            var messages = new List<string>();
            // The handler runs once the modal InstanceForm is open. Each message box it raises is
            // logged into messages.
            Ui.Run(() => plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo).ShowDialog(), messages, null, Ui.On<InstanceForm>(form =>
            {
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxExchange"), "NSEFO");
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSegment"), "Futures");
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSymbol"), "NIFTY");
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxExpiry"), "31Dec2026");
                Ui.Field<ComboBox>(form, "cBxClient").Text = "CLIENT1";
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSide"), "SELL");
                // Invokes the Enter handler as focusing the box would, before LIMIT is chosen.
                Ui.Call(form, "comboBoxOrderType_Enter", null, EventArgs.Empty);
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxOrderType"), "LIMIT");
                Ui.Field<TextBox>(form, "textBoxPrice").Text = "24000";
                Ui.Field<TextBox>(form, "textBoxStopLoss").Text = "24100";
                Ui.Field<TextBox>(form, "textBoxTrailing").Text = "0";
                // 101 lots is over the cap and only raises a message; the form stays open for the
                // second attempt with 100.
                Ui.Field<TextBox>(form, "textBoxQty").Text = "101";
                Ui.Field<Button>(form, "buttonAdd").PerformClick();
                Ui.Field<TextBox>(form, "textBoxQty").Text = "100";
                Ui.Field<Button>(form, "buttonAdd").PerformClick();
            }));
            // There is only one message, so 100 lots is accepted.
            Assert.Equal(new[] { "For Nifty please enter Lot below 100" }, messages);
            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            Assert.StartsWith("CO$NIFTY 31Dec2026$NIFTY$CLIENT1$", info.StrategyInstanceName);
            Assert.EndsWith("$Inst1", info.StrategyInstanceName);
            // The end time comes from the toolbar's default, since this test never edits it.
            Assert.Equal("15:35:00", Param(info, "strategyEndTime"));
            Assert.Equal("SELL", Param(info, "OrderSideObj"));
            Assert.Equal(100, Param(info, "Quantity"));
            // The stop-loss text is stored as a double, while Quantity above is stored as an int.
            Assert.Equal(24100.0, Param(info, "StopLoss"));
            Assert.Equal("NIFTY Futures 31Dec2026", Param(info, "symbol_Detail"));
        }

        [Fact]
        public void New_InstanceForm_AddWithoutStrikeOrSide_GivesAMessageNotACrash()
        {
            LoadedPlugin plugin = Load();
            var messages = new List<string>();
            Ui.Run(() => plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo).ShowDialog(), messages, null, Ui.On<InstanceForm>(form =>
            {
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxExchange"), "NSEFO");
                // The Option segment also needs a strike, so the first Add fails on symbol
                // details.
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSegment"), "Option");
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSymbol"), "NIFTY");
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxExpiry"), "31Dec2026");
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxOptionType"), "PE");
                Ui.Field<Button>(form, "buttonAdd").PerformClick();
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxStrikePrice"), "24000");
                // Now the strike and client are set but no side is chosen, so the second Add fails
                // on the order side.
                Ui.Field<ComboBox>(form, "cBxClient").Text = "CLIENT1";
                Ui.Field<Button>(form, "buttonAdd").PerformClick();
                // Neither Add succeeded, so the form is still open and has to be closed here.
                form.Close();
            }));
            Assert.Equal(new[] { "Please Enter Valid Symbol Details", "Please Enter Valid Order Side" }, messages);
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        [Fact]
        public void Change_OffersForm1BeforeTheEntryTrades_AndForm2After()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = CreateInstance(plugin, "NIFTY 31Dec2026", "CLIENT1");
            // With EntryOrderTraded false the plugin offers Form1.
            Assert.IsType<StrategyParameterForm1>(plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(1L)));

            // Once the entry has traded, the plugin offers Form2 instead.
            plugin.Store.SetPublishedParameter(1, "EntryOrderTraded", true);
            var messages = new List<string>();
            Form dialog = plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(1L));
            Ui.Run(() => dialog.ShowDialog(), messages, null, Ui.On<StrategyParameterForm2>(form =>
            {
                // A trailing of 0 is refused here, although the creation form accepted 0 as a
                // trailing value.
                Ui.Field<TextBox>(form, "textBoxStopLoss").Text = "12.5";
                Ui.Field<TextBox>(form, "textBoxTrailing").Text = "0";
                Ui.Field<Button>(form, "buttonSubmit").PerformClick();
                Ui.Field<TextBox>(form, "textBoxTrailing").Text = "2";
                Ui.Field<Button>(form, "buttonSubmit").PerformClick();
            }));
            Assert.Equal(new[] { "Please Enter Valid Trailing" }, messages);
            // The test expects the submitted values to appear on the same info object it passed
            // in.
            Assert.Equal(12.5, Param(info, "StopLoss"));
            Assert.Equal(2.0, Param(info, "Trailing"));
            // Only the accepted submit sends a command; the refused one sends nothing.
            Assert.Equal(ChangeParameters, Assert.Single(plugin.Store.ExecutedActions).Command.StaticID);
        }

        [Fact]
        public void ChangePara_ChangesEveryInstanceOfTheInstrument_TradedOnesOnlyStopLossAndTrailing()
        {
            LoadedPlugin plugin = Load();
            // Two instances share an instrument, and only the second has traded; a third uses
            // another instrument.
            StrategyInstanceInfo open = CreateInstance(plugin, "NIFTY 31Dec2026", "CLIENT1");
            StrategyInstanceInfo traded = CreateInstance(plugin, "NIFTY 31Dec2026", "CLIENT2", true);
            StrategyInstanceInfo other = CreateInstance(plugin, "SBIN 31Dec2026", "CLIENT1");

            // ChangePara opens a modeless form, so the form is found in OpenForms rather than
            // through a handler.
            Ui.ToolbarItem(plugin, "ChangePara").PerformClick();
            var form = Application.OpenForms.OfType<InstanceFormChangePara>().Single();
            // The form shows the quantity from the existing instances, which CreateInstance set to
            // 10.
            Assert.Equal("10", Ui.Field<TextBox>(form, "textBoxQty").Text);
            var messages = new List<string>();
            Ui.Field<TextBox>(form, "textBoxQty").Text = "5";
            Ui.Field<TextBox>(form, "textBoxStopLoss").Text = "50";
            Ui.Field<TextBox>(form, "textBoxPrice").Text = "24000";
            Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxOrderType"), "LIMIT");
            // No instrument has been picked yet, so this click only raises a message.
            Ui.Run(() => Ui.Field<Button>(form, "buttonChange").PerformClick(), messages);
            Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxInstrument"), "NIFTY 31Dec2026");
            Ui.Field<Button>(form, "buttonChange").PerformClick();

            Assert.Equal(new[] { "Please Select Instrument or Underlying" }, messages);
            Assert.True(form.IsDisposed);
            // The traded instance keeps its quantity, and the other instrument's instance is
            // untouched.
            Assert.Equal(new object[] { 5, 10, 10 }, new[] { open, traded, other }.Select(i => Param(i, "Quantity")));
            // The other instrument's StopLoss is still the int 10, while the changed ones are
            // doubles.
            Assert.Equal(new object[] { 50.0, 50.0, 10 }, new[] { open, traded, other }.Select(i => Param(i, "StopLoss")));
            // Actions go only to the two instances of the chosen instrument, in id order.
            Assert.Equal(new long[] { 1, 2 }, plugin.Store.ExecutedActions.Select(a => a.StrategyInstanceID));
        }

        [Fact]
        public void SquareOffAll_SendsSquareOffToEveryStartedInstance()
        {
            LoadedPlugin plugin = Load();
            CreateInstance(plugin, "NIFTY 31Dec2026", "CLIENT1");
            CreateInstance(plugin, "NIFTY 31Dec2026", "CLIENT2");
            // Only instance 2 is started, so it alone should receive the square-off.
            plugin.Store.StartStrategyInstance(2, out _);

            Ui.ToolbarItem(plugin, "SquareOffAll").PerformClick();
            ExecutedAction action = Assert.Single(plugin.Store.ExecutedActions);
            Assert.Equal(2, action.StrategyInstanceID);
            Assert.Equal(new Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD"), action.Command.StaticID);
        }

        [Fact]
        public void Reinitialize_NoLeavesTheInstances_YesStopsThemAndRunsSetupAgain()
        {
            LoadedPlugin plugin = Load();
            CreateInstance(plugin, "NIFTY 31Dec2026", "CLIENT1");
            plugin.Store.StartStrategyInstance(1, out _);
            var messages = new List<string>();

            // Answers the confirmation with No.
            Ui.Run(() => Ui.ToolbarItem(plugin, "Reinitialize").PerformClick(), messages, new[] { "No" });
            Assert.Equal(StrategyMode.Live, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(1L).StrategyMode);
            // The started list is a static field, so its state carries over between tests run in
            // the same process.
            Assert.Empty(BracketOrderStrategyPlugin.CustomizationProvider._startedStrategyInstanceIDList);

            Ui.Run(() => Ui.ToolbarItem(plugin, "Reinitialize").PerformClick(), messages, new[] { "Yes" });
            // Both clicks asked the same question, whichever answer was given.
            Assert.Equal(new[] { "All strategies will be stopped! Continue?", "All strategies will be stopped! Continue?" }, messages);
            Assert.Equal(StrategyMode.Stopped, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(1L).StrategyMode);
            Assert.Equal(new long[] { 1 }, BracketOrderStrategyPlugin.CustomizationProvider._startedStrategyInstanceIDList);
        }
    }
}
