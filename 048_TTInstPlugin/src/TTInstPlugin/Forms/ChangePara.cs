/*
 * Lets the user edit six named parameters of a strategy instance in a dialog. The constructor
 * fills the spin boxes from those parameters, using four decimals and a 0.0025 step for forex and
 * commodity instruments. Init must then supply the instance collection that the Change button
 * uses. On click the control values are written straight into the instance's parameter objects and
 * sent to the collection. If it refuses, they are rolled back by position; if it accepts, the
 * action command with a fixed ID runs when the strategy is in auto mode, and the dialog is
 * disposed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;

namespace TTInstPlugin.Forms
{
    public partial class ChangePara : Form
    {
        CYTEVIO.Blitz.Client.Core.StrategyCustomizationProvider _cProvider;
        StrategyInstanceInfo strategyInstanceInfo;
        IStrategyInstanceCollection strategyInstanceCollection;

        /// <summary>
        /// Fixed ID of the action command run after a successful change; it is matched against each
        /// command's StaticID.
        /// </summary>
        private static Guid _ChanePara = new Guid("{1B63C52B-9A3B-4376-93C6-A6E7E9394E4E}");
        public ChangePara(CYTEVIO.Blitz.Client.Core.StrategyCustomizationProvider _cProvider, StrategyInstanceInfo strategyInstanceInfo)
        {
            this._cProvider = _cProvider;
            this.strategyInstanceInfo = strategyInstanceInfo;
            InitializeComponent();


            // The instrument comes from the first entry of the instrument map, so the map must
            // hold at least one entry.
            QX.Base.Common.InstrumentInfo.Instrument instrument = CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer.GetInstrumentFromID(strategyInstanceInfo.IVObjectToInstrumentIDMap[0].Value);
            if (instrument.ExchangeSegment == QX.Common.Lib.ExchangeSegment.FOREX || instrument.ExchangeSegment == QX.Common.Lib.ExchangeSegment.COMMODITIES)
            {
                this.numericUpDownChangeStart.DecimalPlaces = 4;
                // 25 × 10^-4 gives a step of 0.0025, in place of the designer's 0.05 for these
                // segments.
                this.numericUpDownChangeStart.Increment = 25 * Convert.ToDecimal(Math.Pow(10, -4));
                this.textEntryDiff.DecimalPlaces = 4;
                this.textEntryDiff.Increment = 25 * Convert.ToDecimal(Math.Pow(10, -4));
                this.textExitDiff.DecimalPlaces = 4;
                this.textExitDiff.Increment = 25 * Convert.ToDecimal(Math.Pow(10, -4));
            }

            // Each of the six names must exist in StrategyParameters, and each value must lie
            // within its control's Minimum and Maximum or setting Value throws; lot multiplier and
            // higher limit cannot go below zero.
            this.numericUpDownChangeStart.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "startPrice").Value);
            this.numericUpDownLot.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Lots").Value);
            this.textEntryDiff.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "entryDiff").Value);
            this.textExitDiff.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "stopLoss").Value);
            this.numericUpDownHigherLimit.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "HigherLimit_Per").Value);
            this.numericUpDownLotMp.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "lotMultiplier").Value);
           
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            string message;
            StrategyParameterInfo[] _strategyParameters;

            // Values are copied by position before generatePerameterArray overwrites them in
            // place, because that method returns the instance's own array rather than a copy.
            var previousValues = strategyInstanceInfo.StrategyParameters.Select(p => p.Value).ToArray();
            _strategyParameters = generatePerameterArray();

            // strategyInstanceCollection is set only by Init, so Init must run before this button
            // is clicked.
            if (!strategyInstanceCollection.ChangeStrategyInstanceParameter(strategyInstanceInfo.StrategyInstanceID, _strategyParameters, out message))
            {
                // Restoring by index works because the snapshot was taken from this same array in
                // the same order.
                for (int i = 0; i < previousValues.Length; i++)
                    strategyInstanceInfo.StrategyParameters[i].Value = previousValues[i];
                MessageBox.Show(message);
                return;
            }
            QX.Base.Core.ActionCommandInfo[] ActionCommandInfoArray = strategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo.StrategyInstanceID).ActionCommandInfoArray;
            if (ActionCommandInfoArray.Length > 0)
            {
                foreach (var actionCommand in ActionCommandInfoArray)
                {
                    // Only the first command with this ID is considered; the loop stops there
                    // whether or not the command runs.
                    if (actionCommand.StaticID == _ChanePara)
                    {
                        // Outside AutoMode the saved parameters stay changed, but the command is
                        // not run.
                        if (strategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo.StrategyInstanceID).StrategyMode == CYTEVIO.Blitz.Core.StrategyMode.AutoMode)
                        {
                            strategyInstanceCollection.ExecuteActionCommand(this.strategyInstanceInfo.StrategyInstanceID, actionCommand);
                        }
                        break;
                    }

                }
            }

            // After a successful save the dialog closes, and the message from the save is not shown.
            this.Dispose();
        }
        /// <summary>
        /// Replaces the instance given to the constructor; the controls keep the values loaded from
        /// that earlier instance, while saving writes into this one.
        /// </summary>
        internal void Init(CYTEVIO.Blitz.Core.StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceCollection strategyInstanceCollection)
        {
            this.strategyInstanceInfo = strategyInstanceInfo;
            this.strategyInstanceCollection = strategyInstanceCollection;
        }



        /// <summary>
        /// ToList copies only the list, so Find returns the instance's own parameter objects and
        /// setting Value changes them directly; the array returned is the instance's parameter
        /// array with these updates.
        /// </summary>
        private StrategyParameterInfo[] generatePerameterArray()
        {

            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "startPrice").Value = this.numericUpDownChangeStart.Value;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Lots").Value = this.numericUpDownLot.Value;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "entryDiff").Value = this.textEntryDiff.Value;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "stopLoss").Value = this.textExitDiff.Value;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "HigherLimit_Per").Value = this.numericUpDownHigherLimit.Value;
            strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "lotMultiplier").Value = this.numericUpDownLotMp.Value;

            return this.strategyInstanceInfo.StrategyParameters;
        }
    }
}
