using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QX.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;

namespace SolviDex
{
    /// <summary>
    /// Creates one instance by hand, with the values a row of FileBrowser's CSV holds: instrument, client,
    /// product type, AFL name, lot, coefficients, profit levels, stop loss, trailing and AFL symbol name. The
    /// toolbar's times and MainUIClass's statics are copied in as FileBrowser does, and the name has the same
    /// '$' parts, which the square-off and manual signal dialogs read.
    /// </summary>
    public class StrategyParameterView : Form
    {
        /// <summary>
        /// Every name here must be a parameter of the strategy. Init and Set look each one up with
        /// First, which throws InvalidOperationException when none matches.
        /// </summary>
        private static readonly string[] RowParameters =
        {
            "ProductType", "AFLName", "Lot", "Coeff", "Coverage", "Profit1_Lot", "Profit1_Price", "Profit2_Lot", "Profit2_Price",
            "Profit3_Lot", "Profit3_Price", "Profit4_Lot", "Profit4_Price", "StopLoss", "TrailingB", "TrailingS", "AFLSymbolName",
        };

        private StrategyInfo _strategyInfo;
        private IStrategyInstanceCollection _strategyInstanceCollection;
        private MainUIClass _customizationProviderObj;
        private ComboBox instrumentCombo;
        private ComboBox clientCombo;
        private readonly Dictionary<string, TextBox> parameterBoxes = new Dictionary<string, TextBox>();
        private Button createBtn;

        private class InstrumentItem
        {
            public Instrument Instrument;
            public override string ToString() => Instrument.ExchangeSegment + " " + Instrument.DisplayName;
        }

        internal void Init(StrategyInfo strategyInfo, IStrategyInstanceCollection strategyInstanceCollection, MainUIClass mainUIClass)
        {
            _strategyInfo = strategyInfo;
            _strategyInstanceCollection = strategyInstanceCollection;
            _customizationProviderObj = mainUIClass;

            TableLayoutPanel table = FormRows.Table(this, "New instance");
            instrumentCombo = FormRows.Combo(table, "Instrument", ClientRepositoryManager.Instance.InstrumentContainer.AvailableInstrument
                .OrderBy(i => i.InstrumentID).Select(i => new InstrumentItem { Instrument = i }));
            clientCombo = FormRows.Combo(table, "ClientID", ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients);
            foreach (string name in RowParameters)
                parameterBoxes[name] = FormRows.Add(table, name, new TextBox { Text = Convert.ToString(strategyInfo.StrategyParameters.First(p => p.Name == name).Value) });
            createBtn = FormRows.Button(table, "Create", createBtn_Click);
        }

        /// <summary>
        /// Writes into _strategyInfo's own parameter list in place; that list is what
        /// CreateStrategyInstance receives. Throws InvalidOperationException for an unknown name.
        /// </summary>
        private void Set(string name, object value) => _strategyInfo.StrategyParameters.First(p => p.Name == name).Value = value;

        private void createBtn_Click(object sender, EventArgs e)
        {
            var item = instrumentCombo.SelectedItem as InstrumentItem;
            string aflName = parameterBoxes["AFLName"].Text.Trim();
            // Only these four are required; the other boxes go through as typed, trimmed.
            if (item == null || clientCombo.SelectedIndex < 0 || aflName.Length == 0 || parameterBoxes["AFLSymbolName"].Text.Trim().Length == 0)
            {
                MessageBox.Show("Select Instrument and ClientID, and give AFLName and AFLSymbolName", "ERROR");
                return;
            }

            Set("Order Routing Enabled", true);
            Set("Activate Profiling", true);
            Set("StartTime", _customizationProviderObj._startTime.Text);
            Set("CutTime", _customizationProviderObj._cutTime.Text);
            Set("EndTime", _customizationProviderObj._endTime.Text);
            Set("ClientID", clientCombo.Text);
            foreach (var box in parameterBoxes) Set(box.Key, box.Value.Text.Trim());
            Set("MaxLoss", MainUIClass._maxLoss);
            Set("IsPositional", MainUIClass._IPositional);
            Set("TriggAndExeDiff", MainUIClass._triggExDiff);
            Set("SignalDiscardTime", MainUIClass._discardTimime);
            Set("ReplaceToMarketOnSDT", MainUIClass._RTMOSD);
            Set("ParaInPer", MainUIClass._PIP);
            Set("EntryOnReverseSignal", MainUIClass._EORS);
            Set("MarketOrderAllowed", false);
            Set("QtyFromSignal", MainUIClass._QTYFMSIG);
            Set("PTFromSignal", MainUIClass._PTFMSIG);
            Set("SLnTrailFromSignal", MainUIClass._SLFMSIG);

            // Needs at least one entry in IVObjects; a clone of the first is bound to the chosen
            // instrument's id.
            var symbols = new[] { new KeyValuePair<IVObject, long>(_strategyInfo.IVObjects[0].Clone(), item.Instrument.InstrumentID) };
            // Splitting on '$' puts the instrument at [1], the AFL name at [3] and the client at
            // [5]. "FenlaVik $X$ $A$ $C$ t" gives "FenlaVik ", "X", " ", "A", " ", "C", " t". A
            // '$' inside any of these values shifts the fields.
            string name = "FenlaVik $" + item.Instrument.DisplayName + "$ $" + aflName + "$ $" + clientCombo.Text + "$ " + DateTime.Now.ToLocalTime();
            string errorMessage;
            // On failure the parameters set above stay in _strategyInfo; only the message is shown
            // and the dialog stays open.
            if (!_strategyInstanceCollection.CreateStrategyInstance(name, _strategyInfo.ConstantID, clientCombo.Text, symbols, _strategyInfo.StrategyParameters, out errorMessage))
            {
                MessageBox.Show(errorMessage, "ERROR");
                return;
            }
            MainUIClass._strategyName = _strategyInfo.Name;
            // Added only after a successful create, and only once per name.
            if (!_customizationProviderObj._AFLNameList.Contains(aflName)) _customizationProviderObj._AFLNameList.Add(aflName);
            this.Close();
        }
    }
}
