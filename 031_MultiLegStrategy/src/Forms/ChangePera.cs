/*
 * Lets a user edit the parameters of one strategy instance and submit them. The constructor copies
 * seven named values from the instance's parameter list into the numeric and combo controls. Init
 * then supplies the collection used to submit changes, so it must run before the Change button is
 * pressed. On Change, the current values are snapshotted, the control values are written back into
 * the parameter entries, and the whole array is sent to ChangeStrategyInstanceParameter. A
 * non-empty message from that call restores the snapshot and keeps the form open; otherwise the
 * form is disposed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;

namespace MultiLegStrategy.Forms
{
    // We are following the Naming convention of .NET and not FxCop.
#pragma warning disable 3008, 3009
    public partial class ChangePera : Form
    {
        CustomizationProvider _cProvider;
        StrategyInstanceInfo strategyInstanceInfo = null;
        /// <summary>
        /// Stays null until Init is called, and buttonChange_Click dereferences it.
        /// </summary>
        IStrategyInstanceCollection strategyInstanceCollection = null;

        public ChangePera(CustomizationProvider _cProvider, StrategyInstanceInfo strategyInstanceInfo)
        {
            this._cProvider = _cProvider;
            this.strategyInstanceInfo = strategyInstanceInfo;
            InitializeComponent();
            // Each Find must match a parameter name, and each converted value must lie within the
            // control's Minimum and Maximum, or the Value setter throws. For example, a stored
            // Cycle of 12 exceeds that control's maximum of 10. ExitDiff is shown in the trail
            // stop-loss control.
            numericUpDownStartPrice.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartPrice").Value);
            numericUpDownEntryDiff.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryDiff").Value);
            numericUpDownTrailSL.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExitDiff").Value);
            numericUpDownMaxProfit.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxProfit").Value);
            numericUpDownMaxLoss.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxLoss").Value);
            // The combo is selected by the value's string form, so only "True" or "False" match
            // one of its items.
            comboBoxCyclContinue.SelectedItem = strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "CycleContinue").Value.ToString();
            numericUpDownCycle.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Cycle").Value);
        }
        private void ChangePera_Load(object sender, EventArgs e)
        {

        }
        private void button1_Click(object sender, EventArgs e)
        {
            string msg;
            StrategyParameterInfo[] parameterlist = this.generatePerameterArray();
            this.strategyInstanceCollection.ChangeStrategyInstanceParameter(this.strategyInstanceInfo.StrategyInstanceID, parameterlist, out msg);
            this.Dispose();
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }
        private void textBoxDQP_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Writes each control value into the matching named entry of strategyInstanceInfo and
        /// returns that instance's own parameter array, so any snapshot of the old values must be
        /// taken before calling this. CycleContinue is stored as the combo's text, while the other
        /// entries are stored as decimals.
        /// </summary>
        private StrategyParameterInfo[] generatePerameterArray()
        {
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartPrice").Value = numericUpDownStartPrice.Value;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExitDiff").Value = numericUpDownTrailSL.Value;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryDiff").Value = numericUpDownEntryDiff.Value;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxProfit").Value = numericUpDownMaxProfit.Value;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxLoss").Value = numericUpDownMaxLoss.Value;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "CycleContinue").Value = comboBoxCyclContinue.Text;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Cycle").Value = numericUpDownCycle.Value;
            return strategyInstanceInfo.StrategyParameters;
        }
        /// <summary>
        /// Must run before Change is clicked. It replaces the instance given to the constructor, so
        /// if a different instance is passed, the controls still show values read from the earlier
        /// one.
        /// </summary>
        public void Init(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceCollection strategyInstanceCollection)
        {
            this.strategyInstanceInfo = strategyInstanceInfo;
            this.strategyInstanceCollection = strategyInstanceCollection;
        }
        private void ChangePera_Load_1(object sender, EventArgs e)
        {

        }
        private void buttonChange_Click(object sender, EventArgs e)
        {
            string msg;
            // The snapshot is positional and is taken before generatePerameterArray overwrites the
            // values. Restoring it relies on StrategyParameters keeping the same order and length
            // between snapshot and restore.
            var previousValues = this.strategyInstanceInfo.StrategyParameters.Select(iterator => iterator.Value).ToArray();
            StrategyParameterInfo[] parameterlist = this.generatePerameterArray();
            // When the call reports a message, the previous values are restored and the dialog stays open.
            this.strategyInstanceCollection.ChangeStrategyInstanceParameter(this.strategyInstanceInfo.StrategyInstanceID, parameterlist, out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                for (int i = 0; i < previousValues.Length; i++)
                    this.strategyInstanceInfo.StrategyParameters[i].Value = previousValues[i];
                MessageBox.Show(msg);
                return;
            }
            // A null or empty message counts as success and disposes the form.
            this.Dispose();
        }
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Selecting the whole text on entry lets typing replace the value instead of inserting
        /// into it. The next three handlers do the same for their controls, while the Cycle control
        /// has no such handler.
        /// </summary>
        private void numericUpDownStartPrice_Enter(object sender, EventArgs e)
        {
            numericUpDownStartPrice.Select(0, numericUpDownStartPrice.Text.Length);
        }
        private void numericUpDownTrailSL_Enter(object sender, EventArgs e)
        {
            numericUpDownTrailSL.Select(0, numericUpDownTrailSL.Text.Length);
        }

        private void numericUpDownEntryDiff_Enter(object sender, EventArgs e)
        {
            numericUpDownEntryDiff.Select(0, numericUpDownEntryDiff.Text.Length);
        }

        private void numericUpDownMaxProfit_Enter(object sender, EventArgs e)
        {
            numericUpDownMaxProfit.Select(0, numericUpDownMaxProfit.Text.Length);
        }

        private void numericUpDownMaxLoss_Enter(object sender, EventArgs e)
        {
            numericUpDownMaxLoss.Select(0, numericUpDownMaxLoss.Text.Length);
        }
    }
#pragma warning restore 3008, 3009
}
