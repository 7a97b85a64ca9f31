/*
 * Runs the same kinds of checks against two spread plugins, picked by the key passed to
 * PluginLoader.Load. Instances come either from each plugin's creation form, filled through
 * Create, or straight from the store through NewInstance, which pairs the strategy's IV objects
 * with given instrument IDs. Later checks read parameters back with Param and grid cells with
 * Cell, after acting through the parameter form, the toolbar group-set and AStop items, or
 * published parameters. Quote subscriptions are removed before a creation test so that a
 * subscription left by another test cannot satisfy its check. The theories pass each plugin's own
 * parameter, column and leg names in their data rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>CalendarSpreadX2 (037, D51FCD0F) and CashFuturesX1 (038, 2B93CA4F): their creation forms, the shared
    /// parameter form, the toolbar's group set and AStop, and the grid's custom columns.</summary>
    public class SpreadStrategyPluginsTests
    {
        private const string Calendar = "D51FCD0F", CashFutures = "2B93CA4F";

        /// <summary>
        /// Re-reads the instance from the store each time, so it sees edits made after creation.
        /// </summary>
        private static object Param(LoadedPlugin plugin, long id, string name) => plugin.Store.Find(id).StrategyParameters.First(p => p.Name == name).Value;

        /// <summary>
        /// Each instance maps four named legs, and this returns the instrument of the first one
        /// with that name.
        /// </summary>
        private static long IV(StrategyInstanceInfo info, string name) => info.IVObjectToInstrumentIDMap.First(p => p.Key.Name == name).Value;

        /// <summary>A handler for this very form (the plugins' forms are internal).</summary>
        private static Func<Form, bool> On(Form form, Action handle) => f => { if (f != form) return false; handle(); return true; };

        /// <summary>Shows the plugin's creation form and fills it as a user would.</summary>
        private static void Create(LoadedPlugin plugin, List<string> messages, string[] answers, Action<Form> fill)
        {
            // The form is fetched before it is shown so that On can match it by reference.
            Form form = plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo);
            // Any message-box answers are used in order. The form is closed only if fill left it
            // open.
            Ui.Run(() => form.ShowDialog(), messages, answers, On(form, () => { fill(form); if (form.Visible) form.Close(); }));
        }

        private static long NewInstance(LoadedPlugin plugin, string name, params long[] instrumentIDs)
        {
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            Assert.True(plugin.Store.CreateStrategyInstance(name, strategy.ConstantID, "CLIENT1",
                strategy.IVObjects.Select((iv, i) => new KeyValuePair<IVObject, long>(iv.Clone(), instrumentIDs[i])).ToArray(),
                strategy.StrategyParameters.Select(p => p.Clone()).ToArray(), out string error), error);
            return plugin.Store.GetStrategyInstances().Last().StrategyInstanceID;
        }

        [Fact]
        public void CalendarNew_CreatesInstanceOnNearFarPair_AndSubscribesBothLegs()
        {
            LoadedPlugin plugin = PluginLoader.Load(Calendar);
            // Removes subscriptions under the plugin's key so that the IsSubscribed check below
            // proves this creation subscribed both legs.
            Ui.Quotes.Unsubscribe("35010-StrategyCustomizationProvider");
            Ui.Quotes.Unsubscribe("35011-StrategyCustomizationProvider");
            string suggested = null;
            Create(plugin, null, null, form =>
            {
                Ui.Pick(Ui.Field<ComboBox>(form, "cbxSymbol"), "NIFTY");
                Ui.Pick(Ui.Field<ComboBox>(form, "cbxClientID"), "CLIENT2");
                suggested = Ui.Field<TextBox>(form, "txtInstanceName").Text;
                Ui.Field<Button>(form, "btnCreate").PerformClick();
            });

            // The suggested name is "CS_", the client, a colon, the symbol with near/far expiries,
            // and today's date as ddMMyyyy.
            Assert.Equal($"CS_CLIENT2:NIFTY 31Dec2026/28Jan2027_{DateTime.Today:ddMMyyyy}", suggested);
            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            Assert.Equal(suggested, info.StrategyInstanceName);
            // The conversion and reversal sides use the same near (35010) and far (35011)
            // contracts.
            Assert.Equal(new long[] { 35010, 35011, 35010, 35011 }, new[] { "ConvNear", "ConvFar", "RevNear", "RevFar" }.Select(n => IV(info, n)));
            Assert.Equal(false, Param(plugin, info.StrategyInstanceID, "Activate Profiling"));
            Assert.Equal(true, Param(plugin, info.StrategyInstanceID, "Order Routing Enabled"));
            Assert.True(Ui.Quotes.IsSubscribed(35010) && Ui.Quotes.IsSubscribed(35011));
        }

        [Fact]
        public void CalendarNew_MissingFarLegOrClient_IsRefusedWithItsMessage()
        {
            LoadedPlugin plugin = PluginLoader.Load(Calendar);
            var messages = new List<string>();
            string error = null;
            Create(plugin, messages, null, form =>
            {
                // TataMotors has no far-month contract, so the first create is refused with the
                // label text, which is also shown as a message.
                Ui.Pick(Ui.Field<ComboBox>(form, "cbxSymbol"), "TataMotors");
                Ui.Field<Button>(form, "btnCreate").PerformClick();
                error = Ui.Field<Label>(form, "lblError").Text;
                // With the client cleared, the second create fails on the client check instead.
                Ui.Field<ComboBox>(form, "cbxClientID").Text = "";
                Ui.Field<Button>(form, "btnCreate").PerformClick();
            });

            Assert.Equal("Supplied symbol Far should not be null.", error);
            Assert.Equal(new[] { error, "Invalid Client ID" }, messages);
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        [Fact]
        public void CashFuturesNew_ListsFuturesWithTheirEquity_AndCreatesTheSuggestedName()
        {
            LoadedPlugin plugin = PluginLoader.Load(CashFutures);
            Ui.Quotes.Unsubscribe("35004-StrategyCustomizationProvider");
            string[] listed = null, clients = null;
            Create(plugin, null, null, form =>
            {
                var instruments = Ui.Field<ComboBox>(form, "cbxInstrument");
                // Each item is a tuple of display text, future and cash instrument. Only the text
                // is kept for the checks.
                listed = instruments.Items.Cast<Tuple<string, QX.Base.Common.InstrumentInfo.Instrument, QX.Base.Common.InstrumentInfo.Instrument>>().Select(t => t.Item1).ToArray();
                clients = Ui.Field<ComboBox>(form, "cbxClientID").Items.Cast<string>().ToArray();
                Ui.Field<ComboBox>(form, "cbxClientID").SelectedIndex = 1;
                // Index 1 of the client list is CLIENT2, as the client check below confirms.
                instruments.SelectedIndex = Array.IndexOf(listed, "INFY 31Dec2026");
                Ui.Field<Button>(form, "btnCreate").PerformClick();
            });

            // Index futures are left out of the list, so only futures with a matching equity
            // appear.
            Assert.DoesNotContain(listed, n => n.StartsWith("NIFTY") || n.StartsWith("BANKNIFTY"));
            Assert.Contains("RELIANCE 25Feb2027", listed);
            Assert.Equal(new[] { "CLIENT1", "CLIENT2", "CLIENT3" }, clients);
            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            // Unlike the calendar name, this name carries no date.
            Assert.Equal("CF_CLIENT2:INFY 31Dec2026", info.StrategyInstanceName);
            // Both sides use the same future (35004) and cash (1002) instruments.
            Assert.Equal(new long[] { 35004, 1002, 35004, 1002 }, new[] { "BFSC-Future", "BFSC-Cash", "SFBC-Future", "SFBC-Cash" }.Select(n => IV(info, n)));
            Assert.True(Ui.Quotes.IsSubscribed(35004) && Ui.Quotes.IsSubscribed(1002));
        }

        [Fact]
        public void CashFuturesNew_DifferentNames_AsksBeforeCreating()
        {
            LoadedPlugin plugin = PluginLoader.Load(CashFutures);
            var messages = new List<string>();
            int afterNo = -1;
            Create(plugin, messages, new[] { "No", "Yes" }, form =>
            {
                var instruments = Ui.Field<ComboBox>(form, "cbxInstrument");
                // For this future the cash instrument has a different name, so create asks first.
                instruments.SelectedIndex = instruments.FindStringExact("TataMotors 31Dec2026");
                Ui.Field<Button>(form, "btnCreate").PerformClick();
                // Taken after the first create, which the "No" answer cancels.
                afterNo = plugin.Store.GetStrategyInstanceCount();
                Ui.Field<Button>(form, "btnCreate").PerformClick();
            });

            Assert.Equal(0, afterNo);
            Assert.Equal(2, messages.Count);
            // One message is recorded per prompt, so the "Yes" on the second create also counts.
            Assert.StartsWith("Selected Instrument is not same for Future And Cash.", messages[0]);
            Assert.Equal(1007, IV(Assert.Single(plugin.Store.GetStrategyInstances()), "BFSC-Cash"));
        }

        [Theory]
        [InlineData(Calendar, "Conv Max Position", "Conv Bidding Leg", "Far", 2)]
        [InlineData(CashFutures, "SFBC Max Position", "BFSC Future Exit Bidding Logic", "AtReference", 2)]
        public void Change_ParameterFormSavesTheEditedValuesInTheirTypes(string plugin, string number, string choice, string name, int value)
        {
            LoadedPlugin loaded = PluginLoader.Load(plugin);
            // Four instrument IDs, one per leg. The later assertions look only at parameters.
            long id = NewInstance(loaded, "one", 35001, 1001, 35001, 1001);
            Form form = loaded.Provider.GetStrategyParameterChangeDialog(loaded.Store.Find(id), loaded.Store.GetStrategyInstanceRuntimePropertyInfo(id));
            Ui.Run(() => form.ShowDialog(), null, null, On(form, () =>
            {
                // Controls are found by a Name equal to the parameter name.
                Ui.All<NumericUpDown>(form).First(c => c.Name == number).Value = 25;
                Ui.Pick(Ui.All<ComboBox>(form).First(c => c.Name == choice), name);
                Ui.All<CheckBox>(form).First(c => c.Name == "AStop").Checked = true;
                Ui.Field<Button>(form, "btnSave").PerformClick();
            }));

            Assert.False(form.Visible);
            // 25 must come back as an int, because a boxed decimal or double would not equal it.
            Assert.Equal(25, Param(loaded, id, number));
            // The combo choice is stored as the int given in the data row, not as the picked text.
            Assert.Equal(value, Param(loaded, id, choice));
            Assert.Equal(true, Param(loaded, id, "AStop"));
        }

        [Theory]
        [InlineData(Calendar, "Conv Order Qty (int)", "Conv Order Quantity")]
        [InlineData(CashFutures, "SFBC Max Position (int)", "SFBC Max Position")]
        public void Toolbar_GroupSetAndAStop_ChangeAllOrTheSelectedInstances(string plugin, string display, string parameter)
        {
            LoadedPlugin loaded = PluginLoader.Load(plugin);
            long first = NewInstance(loaded, "first", 35001, 1001, 35001, 1001), second = NewInstance(loaded, "second", 35002, 1001, 35002, 1001);
            var combo = Ui.Field<ToolStripComboBox>(loaded.Provider, "_toolStripButtonGroupSetCombobox");
            var value = Ui.Field<ToolStripTextBox>(loaded.Provider, "_toolStripGropSetTextboxValue");
            ((InstancePage)loaded.Provider.StrategyInstancePageAccesor).SelectedInstanceIDs = () => new[] { second };
            // Both instances start from the same template, so this one initial value serves for
            // both.
            int initial = (int)Param(loaded, first, parameter);

            combo.SelectedItem = display;
            // "+5" on Change To All adds 5 to both instances. "-2" on Change To Selected then
            // takes 2 from the second only, giving initial + 5 and initial + 3.
            value.Text = "+5";
            Ui.ToolbarItem(loaded, "Change To All").PerformClick();
            value.Text = "-2";
            Ui.ToolbarItem(loaded, "Change To Selected").PerformClick();
            combo.SelectedItem = "Order Routing (Y / N)";
            // "maybe" is not a yes/no value, so Change To All leaves routing off on both. "y" then
            // turns it on for the selected instance alone.
            value.Text = "maybe";
            Ui.ToolbarItem(loaded, "Change To All").PerformClick();
            value.Text = "y";
            Ui.ToolbarItem(loaded, "Change To Selected").PerformClick();
            Ui.ToolbarItem(loaded, "AStop Selected").PerformClick();

            Assert.Equal(new object[] { initial + 5, initial + 3 }, new[] { first, second }.Select(id => Param(loaded, id, parameter)));
            Assert.Equal(new object[] { false, true }, new[] { first, second }.Select(id => Param(loaded, id, "Order Routing Enabled")));
            Assert.Equal(new object[] { false, true }, new[] { first, second }.Select(id => Param(loaded, id, "AStop")));
            // AStop All then sets the first instance too.
            Ui.ToolbarItem(loaded, "AStop All").PerformClick();
            Assert.Equal(true, Param(loaded, first, "AStop"));
        }

        private static CellInfo Cell(LoadedPlugin plugin, long id, string column)
        {
            // The provider fills the cell passed in, and that cell is returned for the checks.
            var cell = new CellInfo();
            plugin.Provider.UpdateColumnValueAndStyle(column, plugin.Store.Find(id), plugin.Store.GetStrategyInstanceRuntimePropertyInfo(id), cell);
            return cell;
        }

        [Theory]
        [InlineData(Calendar, 30, "Conv", "Near", "Far", "ConvMTM")]
        [InlineData(CashFutures, 28, "BFSC", "Future", "Cash", "BFSCMTM")]
        public void Grid_CustomColumnsShowValuesAndColours(string plugin, int columns, string side, string leg1, string leg2, string mtm)
        {
            LoadedPlugin loaded = PluginLoader.Load(plugin);
            long id = NewInstance(loaded, "one", 35001, 1001, 35001, 1001);
            // The two plugins expose 30 and 28 custom columns, all named with a "$#" prefix.
            Assert.Equal(columns, loaded.Provider.StrategyPageCustomColumns.Length);
            Assert.All(loaded.Provider.StrategyPageCustomColumns, c => Assert.StartsWith("$#", c.Name));
            // Leg positions of 10 and -10, a true spread condition and an MTM of -2.5 drive the
            // values and colours checked below.
            loaded.Store.SetPublishedParameter(id, $"{side} {leg1} Pos", 10);
            loaded.Store.SetPublishedParameter(id, $"{side} {leg2} Pos", -10);
            loaded.Store.SetPublishedParameter(id, $"Condition{side}Spread", true);
            loaded.Store.SetPublishedParameter(id, mtm, -2.5);

            CellInfo maxPosition = Cell(loaded, id, $"$#{side} Max Position"), leg = Cell(loaded, id, $"$#{side} {leg2} Pos");
            // With the first leg at 10, Max Position shows 10 in red, while the second leg's -10
            // shows in green.
            Assert.Equal(10, maxPosition.CellValue);
            Assert.Equal(Color.Red, maxPosition.CellForeColor);
            Assert.Equal(-10, leg.CellValue);
            Assert.Equal(Color.Green, leg.CellForeColor);
            Assert.Equal(Color.Green, Cell(loaded, id, $"$#{side} Market Spread").CellForeColor);
            Assert.Equal(Color.Red, Cell(loaded, id, "$#" + mtm).CellForeColor);
            // With no bidding leg chosen, the calendar plugin shows "Near" and the cash-futures
            // one shows "Cash".
            Assert.Equal(leg1 == "Near" ? "Near" : "Cash", Cell(loaded, id, $"$#{side} Bidding Leg").CellValue);
            Assert.Equal("Off", Cell(loaded, id, "$#AStop").CellValue);
            // AStop shows "Off" on the provider's StaticParamBackColor background.
            Assert.Equal(loaded.Provider.StaticParamBackColor, Cell(loaded, id, "$#AStop").CellBackColor);
        }
    }
}
