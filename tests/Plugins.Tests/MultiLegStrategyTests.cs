using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using MultiLegStrategy;
using MultiLegStrategy.Forms;
using Xunit;
using CreationForm = MultiLegStrategy.MultiLegStrategy;

namespace Plugins.Tests
{
    /// <summary>
    /// Each fact loads its own plugin, so a test can assert that exactly one instance was created.
    /// </summary>
    public class MultiLegStrategyTests
    {
        private const long NiftyFut = 35010, NiftyCe24000 = 35020;
        /// <summary>
        /// A leg parameter holds the instrument description, side, lot count and instrument id,
        /// separated by '&amp;'.
        /// </summary>
        private const string Leg = "NIFTY 31Dec2026 CE 24000&Buy&1&35020";

        /// <summary>The provider keeps the last form's choices in statics; each test starts as a fresh host would.</summary>
        public MultiLegStrategyTests()
        {
            // Sets every public static string to null, and every static decimal whose name starts
            // with numericUpDownLot to zero. Other statics keep their values.
            foreach (FieldInfo f in typeof(CustomizationProvider).GetFields(BindingFlags.Public | BindingFlags.Static))
                if (f.FieldType == typeof(string)) f.SetValue(null, null);
                else if (f.FieldType == typeof(decimal) && f.Name.StartsWith("numericUpDownLot")) f.SetValue(null, 0m);
        }

        private static LoadedPlugin Load() => PluginLoader.Load("5291821F");

        private static object Param(StrategyInstanceInfo info, string name) => info.StrategyParameters.First(p => p.Name == name).Value;

        private static double Published(LoadedPlugin plugin, StrategyInstanceInfo info, string name) =>
            Convert.ToDouble(plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID).PublishedParameters.First(p => p.Name == name).Value);

        private static int Position(LoadedPlugin plugin, StrategyInstanceInfo info) =>
            StrategyRunner.Of(plugin.Store, info.StrategyInstanceID).Statistics("Leg1Symbol").NetPosition;

        /// <summary>
        /// Formats the current time plus the given minutes as HH:mm:ss. When that crosses midnight,
        /// it clamps to the start or end of today so the window stays inside one day; at 23:45,
        /// Clock(30) gives 23:59:59, not 00:15:00.
        /// </summary>
        private static string Clock(int minutes)
        {
            DateTime t = DateTime.Now.AddMinutes(minutes);
            return t.Date != DateTime.Today ? (minutes < 0 ? "00:00:00" : "23:59:59") : t.ToString("HH:mm:ss");
        }

        /// <summary>An instance as the form writes it: one leg, trading window around now, entry at 100.</summary>
        private static StrategyInstanceInfo Create(LoadedPlugin plugin, string client, params object[] nameValues)
        {
            StrategyInfo strategy = plugin.Provider.StrategyInfo;
            StrategyParameterInfo[] parameters = strategy.StrategyParameters.Select(p => p.Clone()).ToArray();
            // The values come as name/value pairs, and the caller's pairs follow the defaults.
            // Pairs are applied in order, so a later pair with the same name wins, as InPosition's
            // MaxLoss of 250 does.
            object[] values = new object[] { "Client", client, "Leg1Symbol", Leg, "StartTime", Clock(-1), "EndTime", Clock(30), "StartPrice", 100.0, "MaxProfit", 100000.0, "MaxLoss", 100000.0, "Cycle", 3 }.Concat(nameValues).ToArray();
            // First throws if a name is not one of the strategy's parameters.
            for (int i = 0; i < values.Length; i += 2) parameters.First(p => p.Name == (string)values[i]).Value = values[i + 1];
            // A new Guid keeps each name unique across repeated creates. No instrument map is
            // passed, because the leg string carries the instrument id.
            Assert.True(plugin.Store.CreateStrategyInstance("ML:" + client + ":" + Guid.NewGuid(), strategy.ConstantID, client, new KeyValuePair<IVObject, long>[0], parameters, out string error), error);
            // Relies on the store listing instances in creation order.
            return plugin.Store.GetStrategyInstances().Last();
        }

        /// <summary>Starts the instance; ask 100 reaches the entry level (buy 50 at the bid, 99), then ask 99 fills it.</summary>
        private static StrategyInstanceInfo InPosition(LoadedPlugin plugin, params object[] nameValues)
        {
            StrategyInstanceInfo info = Create(plugin, "CLIENT1", nameValues);
            Assert.True(plugin.Store.StartStrategyInstance(info.StrategyInstanceID, out _));
            // Quotes are set inside the wait so each poll offers a new tick. Ask 100 meets the
            // entry level and the buy rests at bid 99; cycle 1 counts before anything fills.
            Assert.True(Ui.WaitFor(() => { Ui.Quotes.SetQuote(NiftyCe24000, 99.5, 99, 100); return Published(plugin, info, "CompletedCycle") == 1; }));
            Assert.Equal(0, Position(plugin, info));
            // The ask falls to 99, which matches the resting buy at 99, so 50 fill. NextEntryAt
            // then moves one step up, 100 + 5 = 105.
            Ui.Quotes.SetQuote(NiftyCe24000, 99, 98.5, 99);
            Assert.True(Ui.WaitFor(() => Published(plugin, info, "NextEntryAt") == 105));
            Assert.Equal(50, Position(plugin, info));
            return info;
        }

        /// <summary>
        /// Combos are committed in cascade order, because each choice fills the next combo's list;
        /// the first expiry offered is taken.
        /// </summary>
        private static void Leg1(CreationForm form, string exchange, string segment, string symbol)
        {
            Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxExchange"), exchange);
            Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxSegment"), segment);
            Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxSymbol"), symbol);
            Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxExpiry"), Ui.Field<ComboBox>(form, "comboBoxExpiry").Items[0].ToString());
            Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSide"), "Buy");
        }

        /// <summary>Leg 2 (wired by the designer): NIFTY 31Dec2026 CE 24000, sell.</summary>
        private static void Leg2Option(CreationForm form)
        {
            Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxExchange2"), "NSEFO");
            Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxSegment2"), "Option");
            Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxSymbol2"), "NIFTY");
            Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxExpiry2"), "31Dec2026");
            Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxOptionType2"), "CE");
            Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxStrikePrice2"), "24000");
            Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSide2"), "Sell");
        }

        private static string[] Items(CreationForm form, string combo) => Ui.Field<ComboBox>(form, combo).Items.Cast<object>().Select(i => i.ToString()).ToArray();

        /// <summary>
        /// The entry level is a NumericUpDown, so it takes a decimal.
        /// </summary>
        private static void Client(CreationForm form, decimal entry)
        {
            Ui.Pick(Ui.Field<ComboBox>(form, "cbxClientID"), "CLIENT1");
            Ui.Field<NumericUpDown>(form, "textEntryLevel").Value = entry;
        }

        [Fact]
        public void New_TwoLegs_ShowsGcdWeightedValue_AndCreatesInstanceWithLegStrings()
        {
            LoadedPlugin plugin = Load();
            // The current value below uses the future's ask of 24010 and the option's bid of 100.
            Ui.Quotes.SetQuote(NiftyFut, 24005, 24000, 24010);
            Ui.Quotes.SetQuote(NiftyCe24000, 100.5, 100, 101);
            string value = null;
            Ui.Run(() => plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo), null, null, Ui.On<CreationForm>(form =>
            {
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxLegSelect"), "2 Leg");
                Leg1(form, "NSEFO", "Futures", "NIFTY");
                Ui.Field<NumericUpDown>(form, "numericUpDownLot").Value = 2;
                Leg2Option(form);
                Ui.Field<NumericUpDown>(form, "numericUpDownLot2").Value = 4;
                // The current value uses the buy leg's ask and the sell leg's bid, each weighted
                // by its lots divided by the greatest common divisor of the lots.
                Ui.Field<Button>(form, "buttonGetCurrentValue").PerformClick();
                value = Ui.Field<TextBox>(form, "textBoxCurrentValue").Text;
                Client(form, 23800);
                Ui.Field<CheckBox>(form, "checkBoxProfit").Checked = true;
                Ui.Field<NumericUpDown>(form, "textProfitLevel").Value = 23900;
                Ui.Field<CheckBox>(form, "checkBoxLoss").Checked = true;
                Ui.Field<NumericUpDown>(form, "textSLlevel").Value = 23700;
                Ui.Field<Button>(form, "Btn_Add").PerformClick();
            }));

            Assert.Equal("23810", value); // lots 2 and 4: 1 x ask 24010 - 2 x bid 100
            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            // The name holds the leg count, the client, three numeric parts, and each leg's
            // symbol, expiry and side.
            Assert.Matches(@"^1_ML:_CLIENT1:\d+:\d+:\d+:NIFTY-31Dec2026Buy:NIFTY-31Dec2026-CE-24000Sell$", info.StrategyInstanceName);
            Assert.Equal("NIFTY 31Dec2026&Buy&2&35010", Param(info, "Leg1Symbol"));
            Assert.Equal("NIFTY 31Dec2026 CE 24000&Sell&4&35020", Param(info, "Leg2Symbol"));
            // An unused third leg is stored as the string "0".
            Assert.Equal("0", Param(info, "Leg3Symbol"));
            // Values from the form arrive as decimals, while Create's direct parameters are
            // doubles.
            Assert.Equal(23800m, Param(info, "StartPrice"));
            Assert.Equal(23900m, Param(info, "MaxProfit"));
            Assert.Equal(23700m, Param(info, "MaxLoss"));
            Assert.Equal(true, Param(info, "Order Routing Enabled"));
        }

        [Fact]
        public void New_SameInstrumentTwice_IsRefused_AndLeg2OnAnotherExchangeListsItsOwnNamesAndExpiries()
        {
            LoadedPlugin plugin = Load();
            var messages = new List<string>();
            Ui.Run(() => plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo), messages, null, Ui.On<CreationForm>(form =>
            {
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxLegSelect"), "2 Leg");
                Leg1(form, "NSEFO", "Futures", "NIFTY");
                Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxExchange2"), "NSEFO");
                Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxSegment2"), "Option");
                // Picking Option and then Futures again must rebuild the symbol list without
                // duplicates.
                Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxSegment2"), "Futures");
                Assert.Equal(Items(form, "comboBoxSymbol2").Distinct(), Items(form, "comboBoxSymbol2"));
                Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxSymbol2"), "NIFTY");
                Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxExpiry2"), "31Dec2026");
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxSide2"), "Sell");
                Client(form, 1);
                // Leg 2 is now the same future as leg 1, so Add is refused with a message and
                // nothing is created.
                Ui.Field<Button>(form, "Btn_Add").PerformClick();
                Assert.Empty(plugin.Store.GetStrategyInstances());
                // Switching leg 2's exchange lists only that exchange's names and expiries; the
                // same form's Add then succeeds.
                Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxExchange2"), "NSECD");
                Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxSegment2"), "Futures");
                Assert.Equal(new[] { "USDINR" }, Items(form, "comboBoxSymbol2"));
                Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxSymbol2"), "USDINR");
                Assert.Equal(new[] { "29Dec2026", "27Jan2027" }, Items(form, "comboBoxExpiry2"));
                Ui.Commit(Ui.Field<ComboBox>(form, "comboBoxExpiry2"), "29Dec2026");
                Ui.Field<Button>(form, "Btn_Add").PerformClick();
            }));

            Assert.Equal(new[] { "Same symbol not allowed for more than 1 time" }, messages);
            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            Assert.Equal("NIFTY 31Dec2026&Buy&1&35010", Param(info, "Leg1Symbol"));
            Assert.Equal("USDINR 29Dec2026&Sell&1&71001", Param(info, "Leg2Symbol"));
        }

        [Fact]
        public void New_ToEngine_EntersAtTheTypedEntryLevel()
        {
            LoadedPlugin plugin = Load();
            Ui.Run(() => plugin.Provider.GetStrategyCreationDialog(plugin.Provider.StrategyInfo), null, null, Ui.On<CreationForm>(form =>
            {
                Leg1(form, "NSEFO", "Futures", "NIFTY");
                Client(form, 24100);
                Ui.Field<TextBox>(form, "textStartTime").Text = Clock(-1);
                Ui.Field<TextBox>(form, "textEndTime").Text = Clock(30);
                Ui.Field<Button>(form, "Btn_Add").PerformClick();
            }));
            StrategyInstanceInfo info = Assert.Single(plugin.Store.GetStrategyInstances());
            Assert.True(plugin.Store.StartStrategyInstance(info.StrategyInstanceID, out _));

            // A future ask of 24050 is below the typed 24100, so the engine publishes its entry
            // level and counts no cycle. An ask of 24100 reaches the level and counts cycle 1.
            Assert.True(Ui.WaitFor(() => { Ui.Quotes.SetQuote(NiftyFut, 24045, 24040, 24050); return Published(plugin, info, "NextEntryAt") == 24100; }));
            Assert.Equal(0, Published(plugin, info, "CompletedCycle"));
            Assert.True(Ui.WaitFor(() => { Ui.Quotes.SetQuote(NiftyFut, 24095, 24090, 24100); return Published(plugin, info, "CompletedCycle") == 1; }));
        }

        [Fact]
        public void Engine_EntersAtEntryLevel_StepsLevelsOnFill_AndEntersAgainOneStepHigher()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = InPosition(plugin);
            // After the fill, the exit level sits 10 below the entry price of 100; the change test
            // shows this distance follows TrailSL. ExitSpread carries the bid, 98.5.
            Assert.Equal(90, Published(plugin, info, "NextExitAt"));
            Assert.Equal(98.5, Published(plugin, info, "ExitSpread"));

            // Ask 104.5 is still below the next entry at 105, so the cycle count stays 1. Ask 105
            // reaches the entry and counts cycle 2.
            Ui.Quotes.SetQuote(NiftyCe24000, 104, 103.5, 104.5);
            Assert.Equal(1, Published(plugin, info, "CompletedCycle"));
            Ui.Quotes.SetQuote(NiftyCe24000, 105, 104.5, 105);
            Assert.Equal(2, Published(plugin, info, "CompletedCycle"));
            Assert.Equal(105, Published(plugin, info, "EntrySpread"));
        }

        [Fact]
        public void Engine_ExitLevel_SquaresOffAndTradesNoMore()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = InPosition(plugin);

            // Ask 89.5 falls below the exit level of 90, so the 50 bought at 99 are sold at bid
            // 89: 50 x (89 - 99) = -500.
            Ui.Quotes.SetQuote(NiftyCe24000, 89.5, 89, 89.5);
            Assert.Equal(0, Position(plugin, info));
            Assert.Equal(-500, StrategyRunner.Of(plugin.Store, info.StrategyInstanceID).IVInfo("Leg1Symbol").RealizedMTM, 6);
            // After the exit, a rise past every level starts no new cycle.
            Ui.Quotes.SetQuote(NiftyCe24000, 110, 109.5, 110);
            Assert.Equal(1, Published(plugin, info, "CompletedCycle"));
        }

        [Fact]
        public void Engine_MaxLoss_SquaresOff_AndRebuildsLevelsFromTheExitLevel()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = InPosition(plugin, "MaxLoss", 250.0);

            Ui.Quotes.SetQuote(NiftyCe24000, 93, 93, 93.5); // bought 50 at 99: 50 x (93 - 99) = -300
            Assert.Equal(0, Position(plugin, info));
            // Levels are rebuilt from the exit level of 90: 90 - 10 = 80 for the next entry and 90
            // + 5 = 95 for the exit.
            Assert.True(Ui.WaitFor(() => Published(plugin, info, "NextEntryAt") == 80));
            Assert.Equal(95, Published(plugin, info, "NextExitAt"));
        }

        [Fact]
        public void Engine_MaxLoss_AfterTwoEntries_SquaresOffTheWholePosition()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = InPosition(plugin, "MaxLoss", 250.0);
            Ui.Quotes.SetQuote(NiftyCe24000, 105, 104.5, 105); // second entry: buy 50 at the bid, 104.5
            // The ask drops to the resting bid of 104.5 and fills the second 50; the next entry
            // steps to 110.
            Ui.Quotes.SetQuote(NiftyCe24000, 104.5, 104, 104.5);
            Assert.True(Ui.WaitFor(() => Published(plugin, info, "NextEntryAt") == 110));
            Assert.Equal(100, Position(plugin, info));

            Ui.Quotes.SetQuote(NiftyCe24000, 97, 96.5, 97); // 50 x (96.5 - 99) + 50 x (96.5 - 104.5) = -525
            // The loss of -525 passes MaxLoss, so both entries are closed, not only the last one.
            Assert.Equal(0, Position(plugin, info));
        }

        [Fact]
        public void Change_EditsParameters_AndShiftsLevelsOfAnOpenPosition()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo info = InPosition(plugin);

            // The dialog is built from the instance and its runtime properties; ShowDialog then
            // runs under Ui.Run.
            var dialog = (ChangePera)plugin.Provider.GetStrategyParameterChangeDialog(info, plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));
            Ui.Run(() => dialog.ShowDialog(), null, null, Ui.On<ChangePera>(form =>
            {
                Assert.Equal(100, form.numericUpDownStartPrice.Value);
                form.numericUpDownEntryDiff.Value = 8;
                form.numericUpDownTrailSL.Value = 12;
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxCyclContinue"), "True");
                Ui.Field<Button>(form, "buttonChange").PerformClick();
            }));

            // A successful change closes and disposes the dialog.
            Assert.True(dialog.IsDisposed);
            Assert.Equal(8m, Param(info, "EntryDiff"));
            Assert.Equal("True", Param(info, "CycleContinue"));
            // With a position open, the levels are moved from the entry price of 100: 100 + 8 =
            // 108 and 100 - 12 = 88.
            Assert.Equal(108, Published(plugin, info, "NextEntryAt"));
            Assert.Equal(88, Published(plugin, info, "NextExitAt"));
        }

        [Fact]
        public void AccrossChangePara_AppliesToOneClientsInstances()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo first = Create(plugin, "CLIENT1"), second = Create(plugin, "CLIENT2");

            Ui.Run(() => Ui.ToolbarItem(plugin, "ChangeParaAll").PerformClick(), null, null, Ui.On<AccrossChangePara>(form =>
            {
                Ui.Pick(Ui.Field<ComboBox>(form, "comboBoxClient"), "CLIENT2");
                Ui.Field<NumericUpDown>(form, "numericUpDownEntryDiff").Value = 7;
                Ui.Field<Button>(form, "buttonChange").PerformClick();
            }));

            // CLIENT1's EntryDiff stays the strategy default, the double 5.0; the dialog writes
            // decimals, and only to the chosen client's instances.
            Assert.Equal(5.0, Param(first, "EntryDiff"));
            Assert.Equal(7m, Param(second, "EntryDiff"));
        }

        [Fact]
        public void SquareOffAll_RunsSquareOffOnStartedInstancesAfterYes()
        {
            LoadedPlugin plugin = Load();
            StrategyInstanceInfo started = InPosition(plugin);
            Create(plugin, "CLIENT2");

            Ui.Run(() => Ui.ToolbarItem(plugin, "SquareOffAll").PerformClick(), null, new[] { "Yes" });

            // Only the started instance receives the square-off command; the CLIENT2 instance that
            // was never started gets none.
            ExecutedAction action = Assert.Single(plugin.Store.ExecutedActions);
            Assert.Equal(started.StrategyInstanceID, action.StrategyInstanceID);
            Assert.Equal(new Guid("B1770CD9-9520-47EF-AB3F-4315D46A680D"), action.Command.StaticID);
            Assert.Equal(0, Position(plugin, started));
        }
    }
}
