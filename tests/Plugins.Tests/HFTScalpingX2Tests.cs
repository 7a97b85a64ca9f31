/*
 * Tests the HFTScalpingX2 plugin using the shared HftPlugin helpers. In its scripts CSV each row
 * carries an InstanceID, separate blocks of buy and sell settings, and the client, rule and pair
 * columns. The tests check how rows are turned into instances and how bad headers and rows are
 * refused. They also check the creation form's instrument type list for each segment, the change
 * dialog after an upload, the toolbar actions and the custom columns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using Xunit;

namespace Plugins.Tests
{
    public class HFTScalpingX2Tests
    {
        private static LoadedPlugin Load() => PluginLoader.Load("5B72E1DA");

        /// <summary>
        /// Thirty-three columns: seven for the instance and instrument, eight buy and eight sell
        /// settings, start and square-off times, then eight from ClientID to SLThresholdGreenRule.
        /// </summary>
        private const string Header = "InstanceID,Segment,InstrumentType,Expiry,StrikePrice,OptionType,SymbolName,BuyMaxOpenPosition,BuyScalpEntryDiffPercentage,BuyHedgeJumpDiff,BuyNakedJumpDiff,BuyJumpTrigger,BuyNakedLastScalpSL,BuyHedgeLastScalpSL,BuyFactor,SellMaxOpenPosition,SellScalpEntryDiffPercentage,Sell1JumpDiff,Sell2JumpDiff,SellJumpTrigger,Sell1LastScalpSL,Sell2LastScalpSL,SellFactor,StartTime,SquareOffTime,ClientID,TriggerDecision,Capping,MaxModification,BuyRule,PairID,SLThresholdYellowRule,SLThresholdGreenRule";
        /// <summary>
        /// Fills the eighteen columns from BuyMaxOpenPosition to SquareOffTime; the trailing comma
        /// means a row continues directly with ClientID and its seven following cells, making 33 in
        /// all.
        /// </summary>
        private const string Blocks = ",1,0.5,0.4,0.6,0.2,0.3,0.35,1,1,0.5,0.4,0.6,0.2,0.3,0.35,1,09:20:00,15:10:00,";

        [Fact]
        public void UploadScripts_CreatesAnInstancePerRowWithAPositiveInstanceID()
        {
            LoadedPlugin plugin = Load();
            HftPlugin.Upload(plugin);

            StrategyInstanceInfo[] instances = plugin.Store.GetStrategyInstances();
            // Names follow SymbolName_InstanceID_ClientID_PairID.
            Assert.Equal(new[] { "NIFTY_1_CLIENT1_7", "NIFTY_2_CLIENT2_8", "SBIN_3_CLIENT3_9" }, instances.Select(i => i.StrategyInstanceName));
            StrategyInstanceInfo future = instances[0];
            // Both legs of the futures instance are mapped to the same instrument, 35010.
            Assert.Equal(new long[] { 35010, 35010 }, future.IVObjectToInstrumentIDMap.Select(p => p.Value));
            Assert.Equal(35020, instances[1].IVObjectToInstrumentIDMap[0].Value);
            Assert.Equal(1003, instances[2].IVObjectToInstrumentIDMap[0].Value);
            // An upload turns profiling on and leaves order routing off.
            Assert.Equal(true, HftPlugin.Param(future, "Activate Profiling"));
            Assert.Equal(false, HftPlugin.Param(future, "Order Routing Enabled"));
            Assert.Equal(2, HftPlugin.Param(future, "TriggerDecision"));
            Assert.Equal(1, HftPlugin.Param(instances[1], "TriggerDecision"));
            Assert.Equal(1, HftPlugin.Param(future, "Capping"));
            Assert.Equal(0.6, HftPlugin.Param(future, "BuyNakedJumpDiffPer"));
            Assert.Equal(1, HftPlugin.Param(future, "BuyRule"));
            Assert.Equal(2, HftPlugin.Param(future, "SLThresholdYellowRule"));
            Assert.Equal("15:10:00", HftPlugin.Param(future, "SquareOffTime"));
            Assert.True(Ui.Quotes.IsSubscribed(1003));
        }

        [Fact]
        public void New_ShowsTheCreationFormWhoseTypeListHoldsTheSegmentsTypes()
        {
            LoadedPlugin plugin = Load();
            var types = new List<string>();
            Ui.Run(() => plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo).ShowDialog(), null, null, Ui.On<Form>(form =>
            {
                foreach (string segment in new[] { "NSECM", "NSEFO" })
                {
                    Ui.Pick(Ui.Field<ComboBox>(form, "cbxExchangeSegment"), segment);
                    // Distinct is applied before joining, so repeated entries in the type list
                    // count once.
                    types.Add(string.Join(",", Ui.Field<ComboBox>(form, "cbxInstrumentType").Items.Cast<object>().Distinct()));
                }
                form.Close();
            }));
            // NSECM offers only Equity after None, and NSEFO offers Futures and Option.
            Assert.Equal(new[] { "None,Equity", "None,Futures,Option" }, types);
        }

        [Fact]
        public void UploadScripts_AcceptsOneExtraHeaderCellAndChecksTheRows()
        {
            LoadedPlugin plugin = Load();
            // One extra header cell (Remarks) is accepted, and each row is checked on its own.
            string log = HftPlugin.Upload(plugin, Header + ",Remarks",
                "4,NSEFO,Option,31-Dec-26,24000,,NIFTY" + Blocks + "CLIENT1,A,NO,1,0,5,0,0",
                "5,NSEFO,Futures,,0,,NIFTY" + Blocks + "CLIENT1,A,NO,1,0,5,0,0",
                "x,NSECM,Equity,,0,,INFY" + Blocks + "CLIENT1,A,NO,1,0,5,0,0",
                "6,NSECM,Equity,,0,,INFY" + Blocks + "CLIENT2,B,YES,1,0,5,0,0");
            // Expected reasons, row by row: the option row has no option type, the futures row has
            // no expiry, and "x" is not a number.
            Assert.Contains("Invalid Option Type Provided.", log);
            Assert.Contains("Invalid Expiry Date Provided.", log);
            Assert.Contains("Invalid Instance ID", log);
            // The valid row has InstanceID 6, client CLIENT2 and PairID 5, giving
            // INFY_6_CLIENT2_5.
            Assert.Equal("INFY_6_CLIENT2_5", Assert.Single(plugin.Store.GetStrategyInstances()).StrategyInstanceName);
        }

        [Fact]
        public void UploadScripts_ShortRowOrBadHeaderRefusesTheFile()
        {
            LoadedPlugin plugin = Load();
            // The second row has eight cells, so the whole file is refused and the valid first row
            // makes no instance either.
            HftPlugin.Upload(plugin, Header, "6,NSECM,Equity,,0,,INFY" + Blocks + "CLIENT2,B,YES,1,0,5,0,0", "7,NSECM,Equity,,0,,SBIN,1");
            string log = HftPlugin.Upload(plugin, "InstanceID,Segment,SymbolName,ClientID", "6,NSECM,INFY,CLIENT2");
            Assert.Contains("Has Invalid Columns!", log);
            // Neither of the two uploads may leave an instance behind.
            Assert.Empty(plugin.Store.GetStrategyInstances());
        }

        [Fact]
        public void Change_AfterUploadShowsTheSelectedInstancesParameters()
        {
            LoadedPlugin plugin = Load();
            HftPlugin.Upload(plugin);
            // The second uploaded instance, NIFTY_2_CLIENT2_8, which the upload test above found
            // to have TriggerDecision 1.
            StrategyInstanceInfo info = plugin.Store.GetStrategyInstances()[1];
            Form dialog = plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));
            string title = null, triggerDecision = null;
            Ui.Run(() => dialog.ShowDialog(), null, null, Ui.On<Form>(form =>
            {
                title = form.Text;
                // The grid shows the parameter as the text "1", hence the cast to string.
                triggerDecision = (string)Ui.Field<DataGridView>(form, "dgvParameters").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "TriggerDecision").Cells[1].Value;
                // Cancel closes the dialog without saving, so ShowDialog returns.
                Ui.Field<Button>(form, "btnCancel").PerformClick();
            }));

            Assert.Equal("Change Parameters of [NIFTY_2_CLIENT2_8]", title);
            Assert.Equal("1", triggerDecision);
        }

        [Fact]
        public void EnableOrderRouting_TurnsRoutingOnForEveryInstance() => HftPlugin.EnablesRoutingOfEveryInstance(Load());

        [Fact]
        public void SquareOffAllAndStop_SendsTheCommandToEveryInstance() => HftPlugin.SquaresOffAndStopsEveryInstance(Load());

        [Fact]
        public void Grid_ShowsTheCustomColumnsWithTheInstancesClient()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = HftPlugin.CreateInstances(plugin, "A").Single();
            plugin.Store.SetPublishedParameter(info.StrategyInstanceID, "SellNextJump", 24020.0);

            // Twenty columns, against eighteen for HFTJobbingX5.
            Assert.Equal(20, plugin.Provider.StrategyPageCustomColumns.Length);
            // The ClientID column shows the instance's client, here CLIENT1 as set by
            // CreateInstances.
            Assert.Equal("CLIENT1", HftPlugin.Cell(plugin, info, "$#ClientID").CellValue);
            Assert.Equal(24020.0, HftPlugin.Cell(plugin, info, "$#SellNextJump").CellValue);
            Assert.All(plugin.Provider.StrategyPageCustomColumns, c => Assert.True(HftPlugin.Cell(plugin, info, c.Name).RequireToupdate, c.Name));
        }
    }
}
