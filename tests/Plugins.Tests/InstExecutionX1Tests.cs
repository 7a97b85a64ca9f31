/*
 * Tests the InstExecutionX1 plugin's parameter-change dialog, its signal watch and signal parsing,
 * and the TWAP template manager. It also tests the POVX1 plugin's change dialog. The dialog tests
 * create an instance straight in the store on a chosen instrument, drive the dialog's controls and
 * press Save, then read the stored parameters back by instance ID. Signals are pipe-separated
 * tag=value text that ends in named values; they are fed to the provider's OnHostMessage or parsed
 * directly by SignalInfo.GetSignalInfoObject.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Controls.SyncGrid;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Strategy.TWAPX1;
using CYTEVIO.Blitz.StrategyPlugins.InstExecutionX1;
using CYTEVIO.Blitz.StrategyPlugins.TWAPX1;
using HostStandIn;
using Xunit;
using PovChangeParameter = CYTEVIO.Blitz.StrategyPlugins.POVX1.ChangeParameterUserControl;

namespace Plugins.Tests
{
    public class InstExecutionX1Tests
    {
        /// <summary>
        /// The tags are read as FIX fields: in the test below, 35=D is a new order, 49 the sender,
        /// 38 the quantity 500, 54=1 a buy and 126 the end time. The named values after them feed
        /// the POV and slice settings.
        /// </summary>
        private const string Signal = "35=D|49=BROKER1|11=ORD7|55=INFY|54=1|38=500|44=1525.5|1=CLIENT2|168=20261214-09:30:00|126=20261214-15:00:00|"
            + "MaxOpenSlice=4|InitialPOVPer=12.5|MinPOVPer=6|MaxPOVPer=18|PercentageOfVolume=11|IncludeOwnVolume=Y|SliceTimeOutSeconds=45";

        private static StrategyInstanceInfo CreateInstance(LoadedPlugin plugin, long instrumentID)
        {
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            // A GUID in the name keeps each created instance's name unique.
            Assert.True(plugin.Store.CreateStrategyInstance("IE:" + Guid.NewGuid(), strategy.ConstantID, "CLIENT1",
                new[] { new KeyValuePair<IVObject, long>(strategy.IVObjects[0].Clone(), instrumentID) },
                strategy.StrategyParameters.Select(p => p.Clone()).ToArray(), out string error), error);
            // The instance just made is the last one in the store.
            return plugin.Store.GetStrategyInstances().Last();
        }

        /// <summary>
        /// Reads from the store's record by ID instead of from the passed info, so the values are
        /// the ones Save stored.
        /// </summary>
        private static object Param(LoadedPlugin plugin, StrategyInstanceInfo info, string name) =>
            plugin.Store.Find(info.StrategyInstanceID).StrategyParameters.First(p => p.Name == name).Value;

        private static Form ChangeDialog(LoadedPlugin plugin, StrategyInstanceInfo info) =>
            plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));

        [Fact]
        public void Change_TemplateFillsStages_QuotesShow_SaveWritesParameters()
        {
            LoadedPlugin plugin = PluginLoader.Load("4BD1A844");
            StrategyInstanceInfo info = CreateInstance(plugin, 1003);
            // The quote set here is the one the Bid and Mid labels are expected to show, 600 and
            // 600.05.
            Ui.Quotes.SetQuote(1003, 600.05, 600, 600.1);
            string bid = null, mid = null;
            decimal passiveOffset = 0;
            Form dialog = ChangeDialog(plugin, info);
            Ui.Run(() => dialog.ShowDialog(), null, null, Ui.On<ChangeParameterUserControl>(form =>
            {
                // The ceiling price starts at 1600 before anything is changed.
                Assert.Equal(1600m, Ui.Field<NumericUpDown>(form, "nudCeilingPrice").Value);
                // Choosing PASSIVE fills the stage controls from the template; the stage-2 modify
                // count is captured to compare with the template manager later.
                Ui.Pick(Ui.Field<ComboBox>(form, "cbxTemplate"), "PASSIVE");
                passiveOffset = Ui.Field<NumericUpDown>(form, "nudModifyCountStage2").Value;
                Assert.Equal("TL", Ui.Field<ComboBox>(form, "cbxPriceTypeStage1").Text);
                Ui.Activate(form);
                // Waits up to three seconds for the Bid label to leave its "{0}" placeholder text;
                // the result is not asserted here, but the label text is, after the run.
                Ui.WaitFor(() => Ui.Field<Label>(form, "lblBid").Text != "Bid : {0}", 3000);
                bid = Ui.Field<Label>(form, "lblBid").Text;
                mid = Ui.Field<Label>(form, "lblMid").Text;
                Ui.Field<NumericUpDown>(form, "nudCeilingPrice").Value = 1550;
                Ui.Field<Button>(form, "btnSave").PerformClick();
            }));

            Assert.Equal("Bid : 600", bid);
            Assert.Equal("Mid : 600.05", mid);
            // A successful Save hides the dialog.
            Assert.False(dialog.Visible);
            Assert.Equal(1550.0, Param(plugin, info, "CeilingPrice"));
            // The captured modify count equals the PASSIVE template's value, and the same value is
            // the one stored.
            Assert.Equal(Convert.ToInt32(TWAPTemplateManager.Instance.GetValue("PASSIVE", "Stage2 Modify Count")), (int)passiveOffset);
            Assert.Equal((int)passiveOffset, Param(plugin, info, "Stage2 Modify Count"));
            // The price type is stored as PriceType's int value, not as the text "TL".
            Assert.Equal((int)PriceType.TL, Param(plugin, info, "Stage1 Price Type"));
        }

        [Fact]
        public void Save_ImplementationShortfallWithMinAboveMax_IsRefused()
        {
            LoadedPlugin plugin = PluginLoader.Load("4BD1A844");
            StrategyInstanceInfo info = CreateInstance(plugin, 1003);
            var messages = new List<string>();
            Form dialog = ChangeDialog(plugin, info);
            Ui.Run(() => dialog.ShowDialog(), messages, null, Ui.On<ChangeParameterUserControl>(form =>
            {
                // A minimum of 30 lies above the maximum, so Save refuses with the message
                // asserted below.
                Ui.Field<NumericUpDown>(form, "nudMinPOVPer").Value = 30;
                Ui.Field<Button>(form, "btnSave").PerformClick();
                // The refused dialog stays open, so it is hidden here to let ShowDialog return.
                form.Hide();
            }));

            Assert.Equal(new[] { "Min POV % can not be less than Max POV %" }, messages);
            // MinPOVPer keeps its earlier value of 5.0 because nothing was saved.
            Assert.Equal(5.0, Param(plugin, info, "MinPOVPer"));
        }

        [Fact]
        public void SignalWatch_ShowsDeliveredSignals_DoubleClickLoadsOneIntoTheDialog()
        {
            LoadedPlugin plugin = PluginLoader.Load("4BD1A844");
            StrategyInstanceInfo info = CreateInstance(plugin, 1003);
            Form dialog = ChangeDialog(plugin, info);
            plugin.Provider.OnHostMessage(Signal);
            // A second signal: 35=G with order ORD8, price 1530 and MaxOpenSlice 3, the values the
            // dialog must show after the double-click.
            plugin.Provider.OnHostMessage(Signal.Replace("35=D", "35=G").Replace("11=ORD7", "11=ORD8").Replace("44=1525.5", "44=1530").Replace("MaxOpenSlice=4", "MaxOpenSlice=3"));
            // Text that is not a signal still reaches the watch as a row.
            plugin.Provider.OnHostMessage("not a signal");

            Ui.ToolbarItem(plugin, "Signal Watch").PerformClick();
            Form watch = Application.OpenForms.Cast<Form>().Last(f => f.Text == "Signal Watch");
            var grid = Ui.All<SyncGridControl>(watch).Single();
            // Rows appear newest first: the unreadable text at row 0, ORD8 at row 1 and ORD7 at
            // row 2.
            Assert.True(Ui.WaitFor(() => grid.RowCount == 3, 3000));
            Assert.Equal("ORD8", grid.Rows[1].Cells["ClientOrderID"].FormattedValue);
            // The 35=G signal's row is marked in LightPink.
            Assert.Equal(Color.LightPink, grid.Rows[1].Cells["ClientOrderID"].Style.BackColor);
            Assert.Equal("New", grid.Rows[2].Cells["Execution Type"].FormattedValue);
            // The unreadable message's row still shows when it came.
            Assert.Matches(@"^\d\d:\d\d:\d\d:\d{3}$", (string)grid.Rows[0].Cells["DataTime"].FormattedValue);

            // A double-click on the second signal (ORD8) goes through the grid's own mouse handling.
            Rectangle cell = grid.GetCellDisplayRectangle(2, 1, false);
            // OnMouseDoubleClick is protected on DataGridView, so it is called through reflection,
            // at the centre of column 2 in row 1.
            typeof(DataGridView).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[]
            {
                new MouseEventArgs(MouseButtons.Left, 2, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0),
            });

            // The double-click shows the instance's change dialog filled from ORD8: ceiling 1530
            // and 3 open slices.
            Assert.True(dialog.Visible);
            Assert.Equal(1530m, Ui.Field<NumericUpDown>(dialog, "nudCeilingPrice").Value);
            Assert.Equal(3m, Ui.Field<NumericUpDown>(dialog, "nudMaxOpenSliced").Value);
            dialog.Hide();
            watch.Close();
        }

        [Fact]
        public void SignalInfo_ReadsFixTagsAndNamedValues_AndRefusesUnreadableText()
        {
            SignalInfo info = SignalInfo.GetSignalInfoObject(Signal.Replace('|', '\u0001'));
            Assert.Equal(FIXOrderRequestType.New, info.FIX_OrderRequestType);
            Assert.Equal("BROKER1", info.FIX_SenderCompID);
            Assert.Equal(500, info.EntryOrderQty);
            Assert.Equal(SideMode.Buy, info.EntryOrderside);
            // Tag 126, 20261214-15:00:00, becomes the end time of 15:00 on that day.
            Assert.Equal(new DateTime(2026, 12, 14, 15, 0, 0), info.EndTime);
            Assert.True(info.IncludeOwnVolume);
            Assert.Equal(45, info.SliceTimeOutSeconds);
            // 35=F is read as a cancel, even without any other fields.
            Assert.Equal(FIXOrderRequestType.Cancel, SignalInfo.GetSignalInfoObject("35=F|11=X").FIX_OrderRequestType);

            // An unknown message type, a non-numeric quantity or text with no tags each yield null
            // instead of throwing.
            Assert.Null(SignalInfo.GetSignalInfoObject("35=Z|11=X"));
            Assert.Null(SignalInfo.GetSignalInfoObject("35=D|38=many"));
            Assert.Null(SignalInfo.GetSignalInfoObject("hello"));
        }

        [Fact]
        public void TemplateManager_UnknownTemplateFallsBackToDefault_UnknownParameterIsEmpty()
        {
            PluginLoader.Load("4BD1A844");
            // The available templates are listed in this order.
            Assert.Equal(new[] { "DEFAULT", "NORMAL", "PASSIVE", "AGRRESIVE" }, TWAPTemplateManager.Instance.GetAvailableTemplates());
            // The lower-case "passive" still finds the PASSIVE template.
            Assert.Equal("TL", TWAPTemplateManager.Instance.GetValue("passive", "Stage1 Price Type"));
            // An unknown template gives the DEFAULT template's value.
            Assert.Equal(TWAPTemplateManager.Instance.GetValue("DEFAULT", "Stage2 Modify Count"), TWAPTemplateManager.Instance.GetValue("NOSUCH", "Stage2 Modify Count"));
            // An unknown parameter name gives an empty string.
            Assert.Equal(string.Empty, TWAPTemplateManager.Instance.GetValue("NORMAL", "Stage9 Offset Tick"));
        }

        [Fact]
        public void PovChange_ShowsSideQuantityAndClient_SavesPovParameters()
        {
            LoadedPlugin plugin = PluginLoader.Load("D0B90418");
            StrategyInstanceInfo info = CreateInstance(plugin, 1002);
            Form dialog = ChangeDialog(plugin, info);
            string side = null, client = null;
            decimal qty = 0;
            Ui.Run(() => dialog.ShowDialog(), null, null, Ui.On<PovChangeParameter>(form =>
            {
                side = Ui.Field<TextBox>(form, "txtOrderSide").Text;
                client = Ui.Field<TextBox>(form, "txtClientID").Text;
                qty = Ui.Field<NumericUpDown>(form, "nudQty").Value;
                // The POV form is drawn with a DeepSkyBlue background.
                Assert.Equal(Color.DeepSkyBlue, form.BackColor);
                Ui.Field<NumericUpDown>(form, "nudPOV").Value = 15;
                Ui.Field<NumericUpDown>(form, "nudThresholdQty").Value = 80;
                Ui.Field<NumericUpDown>(form, "nudCeilingPrice").Value = 1550;
                Ui.Field<Button>(form, "btnSave").PerformClick();
            }));

            // Side, client and quantity are shown from the instance: BUY, the client's name with
            // its ID, and 100.
            Assert.Equal("BUY", side);
            Assert.Equal("First client (CLIENT1)", client);
            Assert.Equal(100m, qty);
            // The POV of 15 is stored as a double under "Percentage Of Volume", and the threshold
            // quantity of 80 as an int under MaxPerOrderQuantity.
            Assert.Equal(15.0, Param(plugin, info, "Percentage Of Volume"));
            Assert.Equal(80, Param(plugin, info, "MaxPerOrderQuantity"));
            // Change again after the save: the host keeps the saved ceiling price in its declared type.
            Assert.Equal(1550m, Ui.Field<NumericUpDown>(ChangeDialog(plugin, info), "nudCeilingPrice").Value);
        }
    }
}
