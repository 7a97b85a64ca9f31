/*
 * Lets the user edit the Entry, Profit, StopLoss and EntryRound parameters of one strategy
 * instance and submits them through the instance collection. The constructor copies the current
 * values into the numeric boxes and disables the profit and stop-loss boxes when their Required
 * flags are false. Init then supplies the collection and may switch the price boxes to four
 * decimals, and it must run before Change is clicked because the collection is set nowhere else.
 * On Change the values are checked, written onto the instance's parameters and sent, and the form
 * is disposed unless an error message comes back.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using System.Diagnostics.CodeAnalysis;

namespace MultiLegStrategy.Forms
{
    public partial class ChangePera : Form
    {
        private CustomizationProvider _cProvider;
        private StrategyInstanceInfo strategyInstanceInfo;
        /// <summary>
        /// Set only by Init, and used to submit the edited parameters.
        /// </summary>
        private IStrategyInstanceCollection strategyInstanceCollection;

        public ChangePera(CustomizationProvider _cProvider, StrategyInstanceInfo strategyInstanceInfo)
        {
            this._cProvider = _cProvider;
            this.strategyInstanceInfo = strategyInstanceInfo;
            InitializeComponent();
            // Each parameter is found by its exact name, so a missing name makes Find return null
            // and the constructor throws. Setting Value also throws if the number lies outside the
            // box's Minimum and Maximum, for example a round count above 2000.
            textEntryLevel.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Entry").Value);
            textProfitLevel.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Profit").Value);
            textSLlevel.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StopLoss").Value);
            numericUpDownRounds.Value= Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryRound").Value);


            // A disabled box is skipped by the checks in buttonChange_Click, but its value is
            // still sent.
            if (!Convert.ToBoolean(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ProfitRequired").Value))
                textProfitLevel.Enabled = false;

            if (!Convert.ToBoolean(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StopLossRequired").Value))
                textSLlevel.Enabled = false;
        }

        private void ChangePera_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Submits without the level checks and disposes the form whether or not errMsg is set.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string errMsg;
          
            StrategyParameterInfo[] strategyParameterInfo = generatePerameterArray();

            strategyInstanceCollection.ChangeStrategyInstanceParameter(
               strategyInstanceInfo.StrategyInstanceID
               , strategyParameterInfo
               , out errMsg);

            this.Dispose();



        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void textBoxDQP_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the four box values onto the matching parameter objects and returns the
        /// instance's own parameter array, so any other parameters are sent unchanged.
        /// </summary>
        private StrategyParameterInfo[] generatePerameterArray()
        {
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Entry").Value = textEntryLevel.Value;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Profit").Value = textProfitLevel.Value;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StopLoss").Value = textSLlevel.Value;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryRound").Value = numericUpDownRounds.Value;
            return strategyInstanceInfo.StrategyParameters;
        }

        internal void Init(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceCollection strategyInstanceCollection)
        {
            this.strategyInstanceInfo = strategyInstanceInfo;
            this.strategyInstanceCollection = strategyInstanceCollection;
            // The number of decimal places comes from the invariant text of Entry. For 1.2345 the
            // text from the point is ".2345", five characters, so all three price boxes show four
            // places. For 1.25 it is ".25", and 100 has no point, so both keep two places.
            if ((Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Entry").Value)).ToString(CultureInfo.InvariantCulture).Contains("."))
            {
                if ((Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Entry").Value)).ToString(CultureInfo.InvariantCulture)
                    .Substring(Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Entry").Value).ToString(CultureInfo.InvariantCulture).IndexOf('.')).Length > 3)
                {
                    textEntryLevel.DecimalPlaces = 4;
                    textProfitLevel.DecimalPlaces = 4;
                    textSLlevel.DecimalPlaces = 4;
                }
            }
     
        }

        private void ChangePera_Load_1(object sender, EventArgs e)
        {

        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            // Profit must be strictly above entry and stop loss strictly below it, so with an
            // entry of 100 a profit of 100 is refused. Only the first failing check is reported,
            // and the form stays open.
            if(textProfitLevel.Enabled&&textProfitLevel.Value <=textEntryLevel.Value)
            {
                 MessageBox.Show("Please provide ProfitLevel above entry level ");
                textProfitLevel.Focus();
               
            }
         else if(textSLlevel.Enabled&& textSLlevel.Value >= textEntryLevel.Value)
            {
                 MessageBox.Show("Please provide StopLoss Level below Entry level");
                textSLlevel.Focus();
               

            }
            else
            {
                string errMsg;

                StrategyParameterInfo[] strategyParameterInfo = generatePerameterArray();

                strategyInstanceCollection.ChangeStrategyInstanceParameter(
                   strategyInstanceInfo.StrategyInstanceID
                   , strategyParameterInfo
                   , out errMsg);

                // On a reported error the form stays open, so the values can be corrected and sent
                // again.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    MessageBox.Show(errMsg);
                    return;
                }

                this.Dispose();
            }
        }

        /// <summary>
        /// Selecting the whole text on focus makes typed input replace the old value instead of
        /// being inserted into it.
        /// </summary>
        private void textEntryLevel_Enter(object sender, EventArgs e)
        {
            textEntryLevel.Select(0, textEntryLevel.Text.Length);

        }

        private void textProfitLevel_Enter(object sender, EventArgs e)
        {
            textProfitLevel.Select(0, textProfitLevel.Text.Length);
        }

        private void textSLlevel_Enter(object sender, EventArgs e)
        {
            textSLlevel.Select(0, textSLlevel.Text.Length);
        }
    }
}
