using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using QX.Common.Lib;
using StandardStrategyPlugin;

namespace DropBoxCallExecutorPlugin
{
    /// <summary>
    /// Parameter-change window of the order slicer: edits the parameters createAndRunInstance sets
    /// (product type, side, lots, slice, bidding tick, timeout, attempts, lower and upper level)
    /// and saves them with ChangeStrategyInstanceParameter. The values stay text, as the order
    /// form writes them.
    /// </summary>
    public class ChangeParameter : Form
    {
        private static readonly string[] _wholeNumbers = { "Lot", "Slice_Lot", "biddingTick", "timeout", "attempt" };
        private static readonly string[] _levels = { "LowerLevel", "UpperLevel" };

        private readonly CustomizationProvider _customizationProvider;
        private readonly StrategyInstanceInfo _strategyInstanceInfo;
        private readonly IStrategyInstanceCollection _strategyInstanceCollection;
        private readonly TableLayoutPanel tableParameters = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(6) };
        private readonly ComboBox comboBoxProductType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxEntrySide = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button buttonChange = new Button { Text = "Change", Dock = DockStyle.Bottom, Height = 32 };

        public ChangeParameter(CustomizationProvider customizationProvider, StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceCollection strategyInstanceCollection)
        {
            _customizationProvider = customizationProvider;
            _strategyInstanceInfo = strategyInstanceInfo;
            _strategyInstanceCollection = strategyInstanceCollection;

            Text = "Change Parameter - " + strategyInstanceInfo.StrategyInstanceName;
            StartPosition = FormStartPosition.CenterScreen;
            ShowIcon = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 300);
            comboBoxProductType.Items.AddRange(new object[] { "NRML", "MIS" });
            comboBoxEntrySide.Items.AddRange(new object[] { "BUY", "SELL" });
            AddRow("ProductType", comboBoxProductType);
            AddRow("EntrySide", comboBoxEntrySide);
            foreach (string name in _wholeNumbers)
                AddRow(name, new NumericUpDown { Maximum = 10000000 });
            foreach (string name in _levels)
                AddRow(name, new NumericUpDown { Maximum = 10000000, DecimalPlaces = 2, Increment = 0.05m });
            buttonChange.Click += new EventHandler(buttonChange_Click);
            Controls.Add(tableParameters);
            Controls.Add(buttonChange);
            AcceptButton = buttonChange;
        }

        /// <summary>A labelled editor named after its parameter, showing the instance's value.</summary>
        private void AddRow(string parameterName, Control editor)
        {
            editor.Name = parameterName;
            editor.Width = 160;
            string value = Convert.ToString(_strategyInstanceInfo.StrategyParameters.FirstOrDefault(p => p.Name == parameterName)?.Value, CultureInfo.InvariantCulture);
            if (editor is NumericUpDown number)
            {
                decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal parsed);
                number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, parsed));
            }
            else
            {
                ((ComboBox)editor).SelectedItem = value;
            }
            tableParameters.Controls.Add(new Label { Text = parameterName, AutoSize = true, Anchor = AnchorStyles.Left });
            tableParameters.Controls.Add(editor);
        }

        private string ValueOf(Control editor) =>
            editor is NumericUpDown number ? number.Value.ToString(CultureInfo.InvariantCulture) : editor.Text;

        /// <summary>Saves the edited values; the host's error text is shown and the window stays open when it refuses them.</summary>
        private void buttonChange_Click(object sender, EventArgs e)
        {
            StrategyParameterInfo[] parameters = tableParameters.Controls.OfType<Control>().Where(c => !(c is Label))
                .Select(c => new StrategyParameterInfo(c.Name, ValueOf(c))).ToArray();
            string errorMessage;
            if (!_strategyInstanceCollection.ChangeStrategyInstanceParameter(_strategyInstanceInfo.StrategyInstanceID, parameters, out errorMessage))
            {
                _customizationProvider.ApplicationLogger.WriteLine(LogType.Alert, _strategyInstanceInfo.StrategyInstanceName + " not changed:" + errorMessage);
                MessageBox.Show(errorMessage, "Parameter Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            _customizationProvider.ApplicationLogger.WriteLine(LogType.Alert, _strategyInstanceInfo.StrategyInstanceName + " parameters changed");
            Close();
        }
    }
}
