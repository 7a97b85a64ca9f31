using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CalendarSpread = CYTEVIO.Blitz.Strategy.CalendarSpreadX2;
using CashFutures = CYTEVIO.Blitz.Strategy.CashFuturesX1;

namespace CYTEVIO.Blitz.Strategy.Plugins
{
    /// <summary>
    /// Parameter dialog of the spread strategies CalendarSpreadX2 and CashFuturesX1: one row per parameter of
    /// the active instance (its StrategyInputParameter values and the host's two flags). Bidding legs and exit
    /// logics are picked by name and stored as the enum's number, as the grid reads them back.
    /// </summary>
    internal partial class ChangeParameterUserControl : Form
    {
        #region Private Data Members

        /// <summary>The parameters held as an enum's number, with the enum whose names the user picks from.</summary>
        private static readonly Dictionary<string, Type> EnumParameters = new Dictionary<string, Type>
        {
            { CalendarSpread.StrategyInputParameter.ConvBiddingLeg, typeof(CalendarSpread.BiddingLeg) },
            { CalendarSpread.StrategyInputParameter.RevBiddingLeg, typeof(CalendarSpread.BiddingLeg) },
            { CalendarSpread.StrategyInputParameter.ConvExitBiddingLogic, typeof(CalendarSpread.ExitBiddingLogic) },
            { CalendarSpread.StrategyInputParameter.RevExitBiddingLogic, typeof(CalendarSpread.ExitBiddingLogic) },
            { CashFutures.StrategyInputParameter.BFSCBiddingLeg, typeof(CashFutures.BiddingLeg) },
            { CashFutures.StrategyInputParameter.SFBCBiddingLeg, typeof(CashFutures.BiddingLeg) },
            { CashFutures.StrategyInputParameter.BFSCFutExitBiddingLogic, typeof(CashFutures.ExitBiddingLogic) },
            { CashFutures.StrategyInputParameter.BFSCCashExitBiddingLogic, typeof(CashFutures.ExitBiddingLogic) },
            { CashFutures.StrategyInputParameter.SFBCFutExitBiddingLogic, typeof(CashFutures.ExitBiddingLogic) },
            { CashFutures.StrategyInputParameter.SFBCCashExitBiddingLogic, typeof(CashFutures.ExitBiddingLogic) },
        };

        private IStrategyInstanceCollection _strategyInstanceCollection = null;
        private StrategyInstanceInfo _strategyInstanceInfo = null;
        private StrategyParameterInfo[] _strategyParametersArray = null;
        private readonly Dictionary<string, Control> _editors = new Dictionary<string, Control>();

        #endregion

        public ChangeParameterUserControl()
        {
            InitializeComponent();
        }

        public void Init(IStrategyInstanceCollection strategyInstanceCollection)
        {
            if (strategyInstanceCollection == null)
                throw new ArgumentNullException("strategyInstanceCollection");

            _strategyInstanceCollection = strategyInstanceCollection;
        }

        /// <summary>
        /// Shows the parameters of this instance; edits go into clones, sent on Change Parameter.
        /// </summary>
        public void ResetActiveStrategyInstance(IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            if (strategyInstanceRuntimePropertyInfo == null)
                throw new ArgumentNullException("strategyInstanceRuntimePropertyInfo");

            _strategyInstanceInfo = strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo;
            _strategyParametersArray = _strategyInstanceInfo.StrategyParameters.Select(parameter => parameter.Clone()).ToArray();
            Text = string.Format(Tag.ToString(), _strategyInstanceInfo.InstanceName);

            tblParameters.SuspendLayout();
            tblParameters.Controls.Clear();
            tblParameters.RowStyles.Clear();
            tblParameters.RowCount = 0;
            _editors.Clear();
            foreach (StrategyParameterInfo parameter in _strategyParametersArray)
            {
                Control editor = CreateEditor(parameter);
                editor.Name = parameter.Name;
                _editors[parameter.Name] = editor;
                tblParameters.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                tblParameters.Controls.Add(new Label { Text = parameter.Name, AutoSize = true, Anchor = AnchorStyles.Left }, 0, tblParameters.RowCount);
                tblParameters.Controls.Add(editor, 1, tblParameters.RowCount);
                tblParameters.RowCount++;
            }
            tblParameters.ResumeLayout(true);
        }

        /// <summary>
        /// A check box for a flag, a list of names for an enum's number, a number box for a number, a text box otherwise.
        /// </summary>
        private static Control CreateEditor(StrategyParameterInfo parameter)
        {
            Type enumType;
            if (parameter.Value is bool)
                return new CheckBox { Checked = (bool)parameter.Value, AutoSize = true };

            if (EnumParameters.TryGetValue(parameter.Name, out enumType))
            {
                ComboBox combobox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 140 };
                combobox.Items.AddRange(Enum.GetNames(enumType));
                combobox.SelectedItem = Enum.GetName(enumType, Convert.ToInt32(parameter.Value));
                return combobox;
            }

            if (parameter.Value is int || parameter.Value is long || parameter.Value is double || parameter.Value is decimal)
            {
                NumericUpDown numericUpDown = new NumericUpDown { Minimum = -10000000, Maximum = 10000000, Width = 140 };
                numericUpDown.DecimalPlaces = parameter.Value is double || parameter.Value is decimal ? 2 : 0;
                numericUpDown.Value = Math.Max(numericUpDown.Minimum, Math.Min(numericUpDown.Maximum, Convert.ToDecimal(parameter.Value)));
                return numericUpDown;
            }

            return new TextBox { Text = Convert.ToString(parameter.Value), Width = 140 };
        }

        /// <summary>
        /// Writes the edited values, in their own types, into the clones and sends them; the dialog closes
        /// once the host accepts them and shows the host's reason otherwise.
        /// </summary>
        private void OnButtonChangeParameterClicked(object sender, EventArgs e)
        {
            if (_strategyParametersArray == null)
                return;

            foreach (StrategyParameterInfo parameter in _strategyParametersArray)
            {
                Control editor = _editors[parameter.Name];
                if (editor is CheckBox)
                    parameter.Value = ((CheckBox)editor).Checked;
                else if (editor is ComboBox)
                    parameter.Value = (int)Enum.Parse(EnumParameters[parameter.Name], ((ComboBox)editor).Text);
                else if (editor is NumericUpDown)
                    parameter.Value = ((NumericUpDown)editor).DecimalPlaces == 0 ? (object)(int)((NumericUpDown)editor).Value : (double)((NumericUpDown)editor).Value;
                else
                    parameter.Value = editor.Text;
            }

            string error;
            if (!_strategyInstanceCollection.ChangeStrategyInstanceParameter(_strategyInstanceInfo.StrategyInstanceID, _strategyParametersArray, out error))
                MessageBox.Show(error, "Parameter Change Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                Close();
        }

        private void OnButtonCancelClicked(object sender, EventArgs e)
        {
            Close();
        }
    }
}
