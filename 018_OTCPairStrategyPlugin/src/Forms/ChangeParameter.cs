/*
 * A dialog for editing the four entry and exit levels of one strategy instance. The constructor
 * looks up each parameter by name and copies its value into a spin box. The Change button checks
 * that the exit band encloses the entry band, then writes the new values into those parameters and
 * submits the whole parameter set through ChangeStrategyInstanceParameter. If the host rejects the
 * change, the old values are restored by position and the error code is shown. The form is
 * disposed only after a successful submit.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using OTCPairStrategyPlugin.Utility.Strategy;
using CYTEVIO.Blitz.ClientRepository;

namespace OTCPairStrategyPlugin.Forms
{
    public partial class ChangeParameter : Form
    {
        public static Guid CHANGE_PARAMETERS = new Guid("4CEC958A-8B38-4D1F-A21F-8A68B858BBCC");

        #region "Initialize"
        private StrategyInstanceInfo _strategyInstanceInfo = null;
        private IStrategyInstanceCollection _strategyInstanceCollection = null;
        private bool isFoScript = false;

        public ChangeParameter(StrategyInstanceInfo strategyInfo, IStrategyInstanceCollection strategyInstanceCollection)
        {
            _strategyInstanceInfo = strategyInfo;
            _strategyInstanceCollection = strategyInstanceCollection;
            // The spin boxes exist only after InitializeComponent, so it must run before the
            // values below are loaded.
            InitializeComponent();
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
           
  

            #region STRATEGY

            // Convert.ToDecimal turns the stored value into the spin box's decimal. Setting Value
            // outside Minimum..Maximum throws ArgumentOutOfRangeException, so a stored entry level
            // below 10 makes the constructor fail.
            numericUpDownEntryLower.Value = Convert.ToDecimal(_strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevelLower").Value); ;
            numericUpDownEntryUpper.Value = Convert.ToDecimal(_strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevelUpper").Value); ;

            numericUpDownExitUpper.Value = Convert.ToDecimal(_strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExitLevelUpper").Value); ;
            numericUpDownExitLower.Value = Convert.ToDecimal(_strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExitLevelLower").Value); ;

            #endregion
        }

        /// <summary>
        /// Requires ExitLower ≤ EntryLower ≤ EntryUpper ≤ ExitUpper, with equality allowed.
        /// Example: 5, 10, 20, 30 passes; EntryLower 4 with ExitLower 5 fails the third check. Only
        /// the first failing check shows a message, and every failure moves focus to the EntryLevel
        /// Lower box.
        /// </summary>
        private bool validate()
        {
            if (numericUpDownEntryLower.Value > numericUpDownEntryUpper.Value)
            {
                numericUpDownEntryLower.Focus();
                MessageBox.Show("Please enter Entry Upper Level should be Below Entry Lower Level");
                return false;
            }
            else if (numericUpDownEntryUpper.Value > numericUpDownExitUpper.Value)
            {
                numericUpDownEntryLower.Focus();
                MessageBox.Show("Please enter Entry Upper Level should be Below Exit UpperLevel");
                return false;
            }
            else if (numericUpDownEntryLower.Value < numericUpDownExitLower.Value)
            {
                numericUpDownEntryLower.Focus();
                MessageBox.Show("Please enter Entry Lower Level should be Above Exit LowerLevel");
                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion



        #region Change button
        private void buttonChange_Click(object sender, EventArgs e)
        {
            if (validate())
            {
                // Values are captured by position before any edit, so the failure branch can put
                // them back index by index.
                var _previousValues = _strategyInstanceInfo.StrategyParameters.Select(iterator => iterator.Value).ToArray();

                #region STRATEGY

                // Each value goes to the parameter found by exact name; the full
                // StrategyParameters set is then submitted in one call.
                _strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevelLower").Value = numericUpDownEntryLower.Value;
                _strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevelUpper").Value = numericUpDownEntryUpper.Value;

                _strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExitLevelUpper").Value = numericUpDownExitUpper.Value;
                _strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExitLevelLower").Value = numericUpDownExitLower.Value;

                #endregion

                string _errorCode;
                // On rejection the instance's parameters go back to their earlier values. The form
                // stays open with the user's inputs still in the boxes, so they can be corrected
                // and resubmitted.
                if (!_strategyInstanceCollection.ChangeStrategyInstanceParameter(_strategyInstanceInfo.StrategyInstanceID, _strategyInstanceInfo.StrategyParameters, out _errorCode))
                {
                    for (int i = 0; i < _previousValues.Length; i++)
                        _strategyInstanceInfo.StrategyParameters[i].Value = _previousValues[i];
                    MessageBox.Show("Parameter change failed: " + _errorCode);
                    return;
                }
                // Disposing closes the dialog, and it happens only after the host accepted the
                // change.
                this.Dispose();
              

            }
        }
        #endregion 
        // Used to select values
        private void numericUpDownEntryLower_ValueChanged(object sender, EventArgs e)
        {
            // The designer wires this to the Enter event, not ValueChanged, so the text is
            // selected from the start each time the box gains focus and typing replaces the shown
            // value.
            numericUpDownEntryLower.Select(0, numericUpDownEntryLower.ToString().Length);
        }

        private void numericUpDownEntryUpper_ValueChanged(object sender, EventArgs e)
        {
            // Same select-on-focus behaviour for the EntryLevel Upper box.
            numericUpDownEntryUpper.Select(0, numericUpDownEntryUpper.ToString().Length);

        }

        private void numericUpDownExitUpper_ValueChanged(object sender, EventArgs e)
        {
            // Same select-on-focus behaviour for the ExitLevel Upper box.
            numericUpDownExitUpper.Select(0, numericUpDownExitUpper.ToString().Length);

        }

        private void numericUpDownExitLower_ValueChanged(object sender, EventArgs e)
        {
            // Same select-on-focus behaviour for the ExitLevel Lower box.
            numericUpDownExitLower.Select(0, numericUpDownExitLower.ToString().Length);

        }

    }
}
