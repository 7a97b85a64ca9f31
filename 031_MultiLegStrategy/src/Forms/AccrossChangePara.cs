using System;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;

using MultiLegStrategy;
namespace MultiLegStrategy.Forms
{
    public partial class AccrossChangePara : Form
    {
        CustomizationProvider _cProvider;
        public AccrossChangePara(CustomizationProvider _cProvider)
        {
            InitializeComponent();
            this._cProvider = _cProvider;
            // Needs at least one running instance, since the fields below are seeded from the
            // first one. Every instance must carry a parameter named Client, because Find returns
            // null when a name is missing.
            StrategyInstanceInfo[] strategyInstanceInfos = _cProvider.StrategyInstanceCollection.GetStrategyInstances();

            // ALL sits at index 0, so the dialog opens set to apply to every instance.
            comboBoxClient.Items.Add("ALL");
            foreach (StrategyInstanceInfo strategyinstanceinfo in strategyInstanceInfos)
            {
                String s1 = strategyinstanceinfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Client").Value.ToString();
                // Several instances can share one client, so each client name is listed once.
                if (!comboBoxClient.Items.Contains(s1))
                {
                    comboBoxClient.Items.Add(s1);
                }
            }
            comboBoxClient.SelectedIndex = 0;
            // Assigning Value outside a control's Minimum and Maximum throws. For example, Cycle
            // must be between 1 and 10, and EntryDiff and the trail stop must be at least 0.05.
            numericUpDownStartPrice.Value = Convert.ToDecimal(strategyInstanceInfos[0].StrategyParameters.ToList().Find(iterator => iterator.Name == "StartPrice").Value);
            numericUpDownEntryDiff.Value = Convert.ToDecimal(strategyInstanceInfos[0].StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryDiff").Value);
            // The instance stores the trailing stop under the name ExitDiff, not TrailSL.
            numericUpDownTrailSL.Value = Convert.ToDecimal(strategyInstanceInfos[0].StrategyParameters.ToList().Find(iterator => iterator.Name == "ExitDiff").Value);
            numericUpDownMaxProfit.Value = Convert.ToDecimal(strategyInstanceInfos[0].StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxProfit").Value);
            numericUpDownMaxLoss.Value = Convert.ToDecimal(strategyInstanceInfos[0].StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxLoss").Value);
            // This combo box can be edited, so any text can be entered here, not only True or
            // False.
            comboBoxCyclContinue.Text = strategyInstanceInfos[0].StrategyParameters.ToList().Find(iterator => iterator.Name == "CycleContinue").Value.ToString();
            numericUpDownCycle.Value = Convert.ToDecimal(strategyInstanceInfos[0].StrategyParameters.ToList().Find(iterator => iterator.Name == "Cycle").Value);
        }
        /// <summary>
        /// Seeds the fields from one given instance and adds no items to comboBoxClient, unlike the
        /// other constructor.
        /// </summary>
        public AccrossChangePara(CustomizationProvider _cProvider, StrategyInstanceInfo strategyInstanceInfo) // Constructor
        {
            InitializeComponent();
            this._cProvider = _cProvider;
            numericUpDownStartPrice.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartPrice").Value);
            numericUpDownEntryDiff.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryDiff").Value);
            numericUpDownTrailSL.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExitDiff").Value);
            numericUpDownMaxProfit.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxProfit").Value);
            numericUpDownMaxLoss.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxLoss").Value);           
            comboBoxCyclContinue.Text = strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "CycleContinue").Value.ToString();
            numericUpDownCycle.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Cycle").Value);
            comboBoxClient.Text = strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Client").Value.ToString();
        }
        private void ChangePera_Load(object sender, EventArgs e)
        {
            
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void textBoxDQP_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the form values into the parameter objects held by the instance and returns the
        /// instance's own array. CycleContinue is stored as text, while the other values are stored
        /// as decimals.
        /// </summary>
        private StrategyParameterInfo[] generatePerameterArray(StrategyInstanceInfo strategyInstanceInfo)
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

        public void Init(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceCollection strategyInstanceCollection)
        {

        }

        private void ChangePera_Load_1(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            string temp;
            string failed = "";
            // Instances are fetched again at click time, so any started after the dialog opened
            // are included.
            StrategyInstanceInfo[] strategyInstanceInfos = _cProvider.StrategyInstanceCollection.GetStrategyInstances();
            foreach (StrategyInstanceInfo strategyInstanceInfo in strategyInstanceInfos)
            {
                // Matching uses the combo box text, so a typed client name also works. The
                // comparison is exact and case-sensitive.
                if (comboBoxClient.Text == "ALL")
                {
                    StrategyParameterInfo[] temStrategyParameterInfoArray = generatePerameterArray(strategyInstanceInfo);
                    if (!_cProvider.StrategyInstanceCollection.ChangeStrategyInstanceParameter(strategyInstanceInfo.StrategyInstanceID, strategyInstanceInfo.StrategyParameters, out temp))
                    {
                        failed = failed + strategyInstanceInfo.InstanceName + ": " + temp + "\n";
                    }
                }
                else
                {
                    String s1 = strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Client").Value.ToString();
                    if (s1 == comboBoxClient.Text)
                    {
                        StrategyParameterInfo[] temStrategyParameterInfoArray = generatePerameterArray(strategyInstanceInfo);
                        if (!_cProvider.StrategyInstanceCollection.ChangeStrategyInstanceParameter(strategyInstanceInfo.StrategyInstanceID, strategyInstanceInfo.StrategyParameters, out temp))
                        {
                            failed = failed + strategyInstanceInfo.InstanceName + ": " + temp + "\n";
                        }
                    }
                }                
            }
            // The dialog closes after one pass unless a change call failed; the failures are shown
            // and the dialog stays open.
            if (failed != "")
            {
                MessageBox.Show(failed);
                return;
            }
            Dispose();
        }

        private void numericUpDownMaxProfit_Enter(object sender, EventArgs e)
        {
            // Selecting the whole text on entry lets typing replace the old value.
            numericUpDownMaxProfit.Select(0, numericUpDownMaxProfit.Text.Length);
        }

        private void numericUpDownMaxLoss_Enter(object sender, EventArgs e)
        {
            numericUpDownMaxLoss.Select(0, numericUpDownMaxLoss.Text.Length);
        }

        private void numericUpDownTrailSL_Enter(object sender, EventArgs e)
        {
            numericUpDownTrailSL.Select(0, numericUpDownTrailSL.Text.Length);
        }

        private void numericUpDownEntryDiff_Enter(object sender, EventArgs e)
        {
            numericUpDownEntryDiff.Select(0, numericUpDownEntryDiff.Text.Length);
        }

        private void numericUpDownStartPrice_Enter(object sender, EventArgs e)
        {
            numericUpDownStartPrice.Select(0,numericUpDownStartPrice.Text.Length);
        }

    }
}
