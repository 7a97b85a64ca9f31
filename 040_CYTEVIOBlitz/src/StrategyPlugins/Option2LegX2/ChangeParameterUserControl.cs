/*
 * Dialog for editing the parameters of one running two-leg options strategy instance, showing live
 * market data for both legs. Init must run first: it stores the instance collection and
 * customization handler and fills the two enum combo boxes. ResetActiveStrategyInstance then
 * clones the instance's parameters, resolves both leg instruments, their order sides, market-data
 * containers and statistics, and copies the parameter values into the controls. A 600 ms timer
 * repaints bid/ask, leg positions, market spread, reference bidding prices and a ratio warning
 * from these shared fields; the timer runs from construction, so ticks before
 * ResetActiveStrategyInstance fail inside its catch and are simply rescheduled. The Change
 * Parameter button validates, writes the controls back into the cloned array and submits it,
 * closing only on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.ClientRepository.StatisticsContainer;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Strategy.Option2LegX2;
using CYTEVIO.Base.Common;

namespace CYTEVIO.Blitz.StrategyPlugins.Option2LegX2
{
    internal class ChangeParameterUserControl : Syncfusion.Windows.Forms.Office2007Form
    {
        #region Private Data Members

        private CYTEVIO.Blitz.ClientRepository.IStrategyInstanceCollection _strategyInstanceCollection;
        /// <summary>
        /// Descriptor of the edited instance; its ID is used when submitting and its IV-object map
        /// when resolving statistics.
        /// </summary>
        private StrategyInstanceInfo _strategyInstanceInfo;
        private ICustomizationHandler _customizationHandler = null;
        private IStrategyInstanceRuntimePropertyInfo _strategyInstanceRuntimePropertyInfo = null;
        /// <summary>
        /// Holds the Clone() result of each of the instance's parameters; the dialog loads from,
        /// edits and submits this array as a whole.
        /// </summary>
        private StrategyParameterInfo[] _strategyParametersArray = null;
        private InstrumentInfo.Options _firstLegInstrument = null;
        private InstrumentInfo.Options _secondLegInstrument = null;
        /// <summary>
        /// Derived from the FirstLegOrderSide/SecondLegOrderSide parameters: a stored value of 1
        /// means Buy, anything else Sell.
        /// </summary>
        private OrderSide _orderSideLeg1 = default(OrderSide);
        private OrderSide _orderSideLeg2 = default(OrderSide);
        private IStrategyInstanceStatistics _firstLegStatistics = null;
        private IStrategyInstanceStatistics _secondLegStatistics = null;
        private IClientMarketDataContainer _firstLegClientMarketDataContainer = null;
        private IClientMarketDataContainer _secondLegClientMarketDataContainer = null;
        /// <summary>
        /// These three fields cache control values for the timer's price calculations and are kept
        /// current by the spinners' ValueChanged handlers.
        /// </summary>
        private int _orderQtyInLotsLeg1 = 0;
        private int _orderQtyInLotsLeg2 = 0;
        private double _benchmarkSpread = 0;

        #endregion

        #region Constructor

        public ChangeParameterUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Must run before ResetActiveStrategyInstance; only the collection is checked for null,
        /// while the handler is used later without a check when statistics are resolved.
        /// </summary>
        public void Init(ICustomizationHandler customizationHandler, IStrategyInstanceCollection strategyInstanceCollection)
        {
            if (strategyInstanceCollection == null)
                throw new ArgumentNullException("strategyInstanceCollection");

            _customizationHandler = customizationHandler;
            _strategyInstanceCollection = strategyInstanceCollection;
            FillBiddingLegCombobox();
            FillExitBiddingLogicCombobox();
        }

        /// <summary>
        /// Loads a new instance into the dialog. Everything below reads the cloned array, so the
        /// instance's own parameter objects are not passed to the controls.
        /// </summary>
        public void ResetActiveStrategyInstance(IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            if (strategyInstanceRuntimePropertyInfo == null)
                throw new ArgumentNullException("strategyInstanceRuntimePropertyInfo");

            _strategyInstanceInfo = strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo;
            _strategyInstanceRuntimePropertyInfo = strategyInstanceRuntimePropertyInfo;
            _strategyParametersArray = new StrategyParameterInfo[_strategyInstanceInfo.StrategyParameters.Length];

            for (int i = 0; i < _strategyInstanceInfo.StrategyParameters.Length; i++)
                _strategyParametersArray[i] = _strategyInstanceInfo.StrategyParameters[i].Clone();

            // Both instruments must be options; the casts throw InvalidCastException for any other
            // instrument type.
            _firstLegInstrument = (InstrumentInfo.Options)strategyInstanceRuntimePropertyInfo.GetInstrument("IV-Option-FirstLeg");
            _secondLegInstrument = (InstrumentInfo.Options)strategyInstanceRuntimePropertyInfo.GetInstrument("IV-Option-SecondLeg");

            // Forced so statistics are re-resolved for this instance even if objects from a
            // previous instance are still cached.
            InitializeStatisticsObject(true);

            _firstLegClientMarketDataContainer = ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(_firstLegInstrument.InstrumentID);
            _secondLegClientMarketDataContainer = ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(_secondLegInstrument.InstrumentID);

            // Both side parameters must exist; FirstOrDefault yields null for a missing one and
            // the unboxing below then throws.
            StrategyParameterInfo firstLegOrderSideParameter = _strategyParametersArray.FirstOrDefault(iterator => iterator.Name == "FirstLegOrderSide");
            StrategyParameterInfo secondLegOrderSideParameter = _strategyParametersArray.FirstOrDefault(iterator => iterator.Name == "SecondLegOrderSide");
            // Example: a stored value of 1 gives Buy; 0 or 2 gives Sell.
            _orderSideLeg1 = (int)firstLegOrderSideParameter.Value == 1 ? OrderSide.Buy : OrderSide.Sell;
            _orderSideLeg2 = (int)secondLegOrderSideParameter.Value == 1 ? OrderSide.Buy : OrderSide.Sell;

            // The spread spinner steps by the first leg's tick size, so with a tick of 0.05 each
            // arrow click moves the benchmark by 0.05.
            nudBenchmarkSpread.Increment = (decimal)_firstLegInstrument.TickSize;
            nudBenchmarkSpread.DecimalPlaces = _firstLegInstrument.DecimalDisplace;

            // The group boxes' Tag holds the "{0}-[{1}]" template, so the caption becomes the side
            // followed by the instrument's display name in brackets.
            grpLeg1.Text = string.Format(grpLeg1.Tag.ToString(), _orderSideLeg1, _firstLegInstrument.DisplayName);
            grpLeg2.Text = string.Format(grpLeg2.Tag.ToString(), _orderSideLeg2, _secondLegInstrument.DisplayName);

            // Blue marks a buying leg and red a selling leg, the same colours the timer uses for
            // the bidding-price labels.
            if (_orderSideLeg1 == OrderSide.Buy)
                grpLeg1.ForeColor = Color.Blue;
            else
                grpLeg1.ForeColor = Color.Red;

            if (_orderSideLeg2 == OrderSide.Buy)
                grpLeg2.ForeColor = Color.Blue;
            else
                grpLeg2.ForeColor = Color.Red;

            // Runs last so the spread value is applied after the increment and decimal places have
            // been set from the instrument.
            UpdateUserInterfaceFromParameter();
        }

        /// <summary>
        /// Adds every BiddingLeg member as a boxed enum, so the list shows the enum names that
        /// later Text assignments and Enum.TryParse rely on.
        /// </summary>
        private void FillBiddingLegCombobox()
        {
            cbxBiddingLeg.Items.Clear();
            foreach (BiddingLeg bidingLog in Enum.GetValues(typeof(BiddingLeg)))
            {
                cbxBiddingLeg.Items.Add(bidingLog);
            }
            // Default until UpdateUserInterfaceFromParameter overwrites it from the stored
            // BiddingLeg value.
            cbxBiddingLeg.SelectedItem = BiddingLeg.Leg1;
        }

        /// <summary>
        /// Setting SelectedItem here raises SelectedIndexChanged, which enables the modify-interval
        /// spinner for AtReferencePrice.
        /// </summary>
        private void FillExitBiddingLogicCombobox()
        {
            cbxExitBiddingLogic.Items.Clear();
            foreach (ExitBiddingLogic exitBiddingLog in Enum.GetValues(typeof(ExitBiddingLogic)))
            {
                cbxExitBiddingLogic.Items.Add(exitBiddingLog);
            }
            cbxExitBiddingLogic.SelectedItem = ExitBiddingLogic.AtReferencePrice;
        }

        /// <summary>
        /// Maps each parameter by name onto its control. Each unboxing cast requires the stored
        /// value to have exactly that runtime type (bool, double or int) or it throws
        /// InvalidCastException. Numeric values are clamped first because NumericUpDown.Value
        /// throws outside Minimum..Maximum; for example a stored MaxPosition of 0 is shown as 1.
        /// </summary>
        private void UpdateUserInterfaceFromParameter()
        {
            if (_strategyParametersArray == null)
                return;

            foreach (StrategyParameterInfo param in _strategyParametersArray)
            {
                switch (param.Name)
                {
                    case "Activate Profiling":
                        chkActivateProfiling.Checked = (bool)param.Value;
                        break;
                    case "Order Routing Enabled":
                        chkEnableOrderRouting.Checked = (bool)param.Value;
                        break;
                    case "OrderProfiling":
                        chkOrderProfiling.Checked = (bool)param.Value;
                        break;
                    case "StopLossCheck":
                        chkSLSpreadCheck.Checked = (bool)param.Value;
                        break;
                    // The benchmark range is symmetric around zero, so negative spreads are
                    // accepted as stored.
                    case "BenchMarkSpread":
                        double benchmarkSpread = (double)param.Value;
                        if (benchmarkSpread < (double)nudBenchmarkSpread.Minimum)
                            benchmarkSpread = (double)nudBenchmarkSpread.Minimum;
                        if (benchmarkSpread > (double)nudBenchmarkSpread.Maximum)
                            benchmarkSpread = (double)nudBenchmarkSpread.Maximum;
                        nudBenchmarkSpread.Value = (decimal)benchmarkSpread;
                        // Cached so the timer's reference prices use the loaded benchmark straight
                        // away.
                        _benchmarkSpread = benchmarkSpread;
                        break;
                    case "MaxPosition":
                        int maxPosition = (int)param.Value;
                        if (maxPosition < (int)nudMaxPosition.Minimum)
                            maxPosition = (int)nudMaxPosition.Minimum;
                        if (maxPosition > (int)nudMaxPosition.Maximum)
                            maxPosition = (int)nudMaxPosition.Maximum;
                        nudMaxPosition.Value = (decimal)maxPosition;
                        break;
                    // Assigning this spinner raises OnOrderQtyInLotsLeg1ValueChanged when the
                    // value differs, which re-rounds MaxPosition to a multiple of the quantity; a
                    // MaxPosition loaded earlier in the array can therefore be changed, e.g. 7
                    // with quantity 3 becomes 6.
                    case "FirstLegOrderQuantityInLots":
                        int orderQuantityLeg1 = (int)param.Value;
                        if (orderQuantityLeg1 < (int)nudOrderQtyInLotsLeg1.Minimum)
                            orderQuantityLeg1 = (int)nudOrderQtyInLotsLeg1.Minimum;
                        if (orderQuantityLeg1 > (int)nudOrderQtyInLotsLeg1.Maximum)
                            orderQuantityLeg1 = (int)nudOrderQtyInLotsLeg1.Maximum;
                        nudOrderQtyInLotsLeg1.Value = (decimal)orderQuantityLeg1;
                        _orderQtyInLotsLeg1 = orderQuantityLeg1;
                        break;
                    case "SecondLegOrderQuantityInLots":
                        int orderQuantityLeg2 = (int)param.Value;
                        if (orderQuantityLeg2 < (int)nudOrderQtyInLotsLeg2.Minimum)
                            orderQuantityLeg2 = (int)nudOrderQtyInLotsLeg2.Minimum;
                        if (orderQuantityLeg2 > (int)nudOrderQtyInLotsLeg2.Maximum)
                            orderQuantityLeg2 = (int)nudOrderQtyInLotsLeg2.Maximum;
                        nudOrderQtyInLotsLeg2.Value = (decimal)orderQuantityLeg2;
                        _orderQtyInLotsLeg2 = orderQuantityLeg2;
                        break;
                    // Aggressive selects the Market radio; every other value selects Bidding.
                    // Either change runs OnExitTypeCheckedChanged, which enables the bidding-logic
                    // group only for Bidding.
                    case "ExitTypeLogic":
                        int exitTypeLogic = (int)param.Value;
                        if (exitTypeLogic == (int)ExitTypeLogic.Aggressive)
                        {
                            rdbExitTypeMarket.Checked = true;
                        }
                        else
                            rdbExitTypeBidding.Checked = true;
                        break;
                    case "ExitBiddingLogic":
                        int exitBiddingLogic = (int)param.Value;
                        // In a DropDownList combo, setting Text selects the item whose display
                        // text matches the enum name, which in turn raises SelectedIndexChanged.
                        cbxExitBiddingLogic.Text = ((ExitBiddingLogic)exitBiddingLogic).ToString();

                        break;
                    case "ModifyExitOrderTimeInterval":
                        int modifyExitOrderTimeInterval = (int)param.Value;
                        if (modifyExitOrderTimeInterval < (int)nudModifyExitOrderTimeInterval.Minimum)
                            modifyExitOrderTimeInterval = (int)nudModifyExitOrderTimeInterval.Minimum;
                        if (modifyExitOrderTimeInterval > (int)nudModifyExitOrderTimeInterval.Maximum)
                            modifyExitOrderTimeInterval = (int)nudModifyExitOrderTimeInterval.Maximum;
                        nudModifyExitOrderTimeInterval.Value = (decimal)modifyExitOrderTimeInterval;

                        break;
                    case "ModifyExitOrderToMarketAfterTimeInterval":
                        int modifyExitOrderToMarketAfterTimeInterval = (int)param.Value;
                        if (modifyExitOrderToMarketAfterTimeInterval < (int)nudModifyExitOrderToMarketAfterTimeInterval.Minimum)
                            modifyExitOrderToMarketAfterTimeInterval = (int)nudModifyExitOrderToMarketAfterTimeInterval.Minimum;
                        if (modifyExitOrderToMarketAfterTimeInterval > (int)nudModifyExitOrderToMarketAfterTimeInterval.Maximum)
                            modifyExitOrderToMarketAfterTimeInterval = (int)nudModifyExitOrderToMarketAfterTimeInterval.Maximum;
                        nudModifyExitOrderToMarketAfterTimeInterval.Value = (decimal)modifyExitOrderToMarketAfterTimeInterval;
                        break;

                    case "ConvertEntryOrderToMarketAfterPercentageFill":
                        double convertEntryOrderToMarketAfterPercentageValue = (double)param.Value;
                        if (convertEntryOrderToMarketAfterPercentageValue < (double)nudConvertEntryOrderToMarketAfterPercentageValue.Minimum)
                            convertEntryOrderToMarketAfterPercentageValue = (double)nudConvertEntryOrderToMarketAfterPercentageValue.Minimum;
                        if (convertEntryOrderToMarketAfterPercentageValue > (double)nudConvertEntryOrderToMarketAfterPercentageValue.Maximum)
                            convertEntryOrderToMarketAfterPercentageValue = (double)nudConvertEntryOrderToMarketAfterPercentageValue.Maximum;
                        nudConvertEntryOrderToMarketAfterPercentageValue.Value = (decimal)convertEntryOrderToMarketAfterPercentageValue;
                        break;
                    case "ReverseEntryOrderAfterSeconds":
                        int reverseEntryOrderAfterSeconds = (int)param.Value;
                        if (reverseEntryOrderAfterSeconds < (int)nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Minimum)
                            reverseEntryOrderAfterSeconds = (int)nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Minimum;
                        if (reverseEntryOrderAfterSeconds > (int)nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Maximum)
                            reverseEntryOrderAfterSeconds = (int)nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Maximum;
                        nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Value = (decimal)reverseEntryOrderAfterSeconds;
                        break;
                    case "BiddingLeg":
                        var iBiddingLeg = (int)param.Value;
                        cbxBiddingLeg.Text = ((BiddingLeg)iBiddingLeg).ToString();
                        break;
                    case "ThresholdQuantiyCheck":
                        chkThresholdQuantityCheck.Checked = (bool)param.Value;
                        break;
                    // These two parameters have no control, so loading leaves them untouched.
                    case "IOCBidding":
                        break;
                    case "ModifySLCustomTicks":
                        break;
                    case "MaxModification":
                        // Unlike the other numeric cases this one is not clamped, so the stored
                        // value must already lie inside the spinner's range.
                        nudMaxModification.Value = (int)param.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Validates the form, copies every control back into the working array and submits it.
        /// Both validation steps return early without touching the array.
        /// </summary>
        private void OnButtonChangeParameterClicked(object sender, EventArgs e)
        {
            if (_strategyParametersArray == null)
                return;

            int maxPosition = (int)nudMaxPosition.Value;
            int orderQuantityLeg1 = (int)nudOrderQtyInLotsLeg1.Value;
            // Quantity is at least 1, so the modulo is well defined. Example: max position 10 with
            // quantity 3 leaves remainder 1 and is rejected; 9 is accepted.
            if ((maxPosition % orderQuantityLeg1) != 0)
            {
                MessageBox.Show("Max Position must be in the multiple of order quantity of Leg1", "Parameter Change Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //ratio check. If error then display ratio check error
            double ratio = (_firstLegClientMarketDataContainer.LastPrice * (double)nudOrderQtyInLotsLeg1.Value) / (_secondLegClientMarketDataContainer.LastPrice * (double)nudOrderQtyInLotsLeg2.Value);
            if (ratio < 0.5 || ratio > 1.5)
            {
                DialogResult dialogResult = MessageBox.Show("Defined ratio is not sync with current market condition." + Environment.NewLine + "Do you want to continue with current defined ratio settings?",
                                                            "Market Condition Not Valid",
                                                            MessageBoxButtons.YesNo,
                                                            MessageBoxIcon.Question,
                                                            MessageBoxDefaultButton.Button2);
                if (dialogResult == DialogResult.No)
                {
                    return;
                }
            }

            // Numeric values are stored as int or double, matching the types read back on load.
            foreach (StrategyParameterInfo param in _strategyParametersArray)
            {
                // Bool, int and double values are written back with the same types
                // UpdateUserInterfaceFromParameter unboxes on the next load.
                switch (param.Name)
                {
                    case "Activate Profiling":
                        param.Value = chkActivateProfiling.Checked;
                        break;
                    case "Order Routing Enabled":
                        param.Value = chkEnableOrderRouting.Checked;
                        break;
                    case "OrderProfiling":
                        param.Value = chkOrderProfiling.Checked;
                        break;
                    case "StopLossCheck":
                        param.Value = chkSLSpreadCheck.Checked;
                        break;
                    case "BenchMarkSpread":
                        param.Value = (double)nudBenchmarkSpread.Value;
                        break;
                    case "MaxPosition":
                        param.Value = (int)nudMaxPosition.Value;
                        break;
                    case "FirstLegOrderQuantityInLots":
                        param.Value = (int)nudOrderQtyInLotsLeg1.Value;
                        break;
                    case "SecondLegOrderQuantityInLots":
                        param.Value = (int)nudOrderQtyInLotsLeg2.Value;
                        break;
                    case "BiddingLeg":
                        // Parses the combo text back to the enum; if parsing fails the parameter
                        // is stored as 0.
                        BiddingLeg biddingLeg = BiddingLeg.Leg1;
                        if (Enum.TryParse(cbxBiddingLeg.Text, out biddingLeg))
                        {
                            param.Value = (int)biddingLeg;
                        }
                        else
                        {
                            param.Value = 0;
                        }
                        break;
                    case "ExitTypeLogic":
                        // Mirrors the load rule: the Market radio means Aggressive, otherwise
                        // Bidding.
                        if (rdbExitTypeMarket.Checked)
                            param.Value = (int)ExitTypeLogic.Aggressive;
                        else
                            param.Value = (int)ExitTypeLogic.Bidding;

                        break;
                    case "ExitBiddingLogic":
                        CYTEVIO.Blitz.Strategy.Option2LegX2.ExitBiddingLogic biddingLog = ExitBiddingLogic.AtReferencePrice;
                        if (Enum.TryParse(cbxExitBiddingLogic.Text, out biddingLog))
                        {
                            param.Value = (int)biddingLog;
                        }
                        else
                        {
                            param.Value = 0;
                        }
                        break;
                    case "ModifyExitOrderTimeInterval":
                        param.Value = (int)nudModifyExitOrderTimeInterval.Value;
                        break;
                    case "ModifyExitOrderToMarketAfterTimeInterval":
                        param.Value = (int)nudModifyExitOrderToMarketAfterTimeInterval.Value;
                        break;
                    case "ConvertEntryOrderToMarketAfterPercentageFill":
                        param.Value = (double)nudConvertEntryOrderToMarketAfterPercentageValue.Value;
                        break;
                    case "ReverseEntryOrderAfterSeconds":
                        param.Value = (int)nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Value;
                        break;
                    case "ThresholdQuantiyCheck":
                        param.Value = chkThresholdQuantityCheck.Checked;
                        break;
                    case "IOCBidding":
                        // IOCBidding is always saved as false, whatever it held before;
                        // ModifySLCustomTicks is passed through unchanged.
                        param.Value = false;
                        break;
                    case "ModifySLCustomTicks":
                        break;
                    case "MaxModification":
                        param.Value = (int)nudMaxModification.Value;   
                        break;
                }
            }

            // The collection fills error through the ref argument when it rejects the change. On
            // failure the message is shown and the dialog stays open with the edited array, so a
            // retry resubmits the same values.
            string error = string.Empty;
            if (!_strategyInstanceCollection.ChangeStrategyInstanceParameter(_strategyInstanceInfo.StrategyInstanceID, _strategyParametersArray, ref error))
            {
                MessageBox.Show(error, "Parameter Change Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// btnCancel also carries DialogResult.Cancel and is the form's CancelButton, so Escape
        /// reaches this handler too.
        /// </summary>
        private void OnButtonCancelClicked(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Selects the whole text on entry so typing replaces the value instead of appending to it.
        /// </summary>
        private void OnNumericUpDownEnter(object sender, EventArgs e)
        {
            NumericUpDown numericUpDown = (NumericUpDown)sender;

            if (numericUpDown == null)
                return;

            numericUpDown.Select();
            numericUpDown.Select(0, numericUpDown.Text.Length);
        }

        /// <summary>
        /// Stopping at the start and restarting in finally keeps ticks from piling up while one is
        /// still running. Any exception is swallowed, leaving the labels with their last values,
        /// and the timer always restarts.
        /// </summary>
        private void OnTimerRefreshTick(object sender, EventArgs e)
        {
            try
            {
                timerRefresh.Stop();

                // Re-resolves statistics only while one of them is still null, so a leg without
                // statistics is retried every tick.
                InitializeStatisticsObject(false);

                int positionLeg1 = 0;
                int positionLeg2 = 0;
                // Positions are shown in lots by integer division, which truncates toward zero: a
                // net position of 170 with lot size 50 shows 3, and -170 shows -3.
                if (_firstLegStatistics != null)
                    positionLeg1 = _firstLegStatistics.NetPosition / _firstLegStatistics.Instrument.LotSize;

                if (_secondLegStatistics != null)
                    positionLeg2 = _secondLegStatistics.NetPosition / _secondLegStatistics.Instrument.LotSize;

                // The labels' Tag holds the "PosLegN: {0}" template filled with the lot count.
                lblPositionInfoLeg1.Text = string.Format(lblPositionInfoLeg1.Tag.ToString(), (positionLeg1));
                lblPositionInfoLeg2.Text = string.Format(lblPositionInfoLeg2.Tag.ToString(), (positionLeg2));
                lblLeg1BestBid.Text = _firstLegClientMarketDataContainer.BestBidPrice.ToString("0.00");
                lblLeg1BestAsk.Text = _firstLegClientMarketDataContainer.BestAskPrice.ToString("0.00");
                lblLeg2BestBid.Text = _secondLegClientMarketDataContainer.BestBidPrice.ToString("0.00");
                lblLeg2BestAsk.Text = _secondLegClientMarketDataContainer.BestAskPrice.ToString("0.00");
                // Market spread is computed from both books using the cached sides and lot
                // quantities, not the spinners directly.
                lblMarketSpread.Text = StrategyCalculation.GetMarketSpread(_orderSideLeg1, _orderSideLeg2,
                                                                           _firstLegClientMarketDataContainer, _secondLegClientMarketDataContainer,
                                                                           _orderQtyInLotsLeg1, _orderQtyInLotsLeg2).ToString("0.00");

                if (_orderSideLeg1 == OrderSide.Buy)
                    lblLeg1BiddingPrice.ForeColor = Color.Blue;
                else
                    lblLeg1BiddingPrice.ForeColor = Color.Red;

                if (_orderSideLeg2 == OrderSide.Buy)
                    lblLeg2BiddingPrice.ForeColor = Color.Blue;
                else
                    lblLeg2BiddingPrice.ForeColor = Color.Red;


                // The first leg's reference price is computed against the second leg's ask when
                // that leg buys and its bid when it sells; Math.Abs shows only the magnitude.
                if (_orderSideLeg2 == OrderSide.Buy)
                    lblLeg1BiddingPrice.Text = Math.Abs(StrategyCalculation.GetReferenceBiddingPriceLeg1(_orderSideLeg1, _orderSideLeg2, _benchmarkSpread,
                                                                                          _secondLegClientMarketDataContainer.BestAskPrice,
                                                                                          _orderQtyInLotsLeg1,
                                                                                          _orderQtyInLotsLeg2)).ToString("0.00");
                else
                    lblLeg1BiddingPrice.Text = Math.Abs(StrategyCalculation.GetReferenceBiddingPriceLeg1(_orderSideLeg1, _orderSideLeg2, _benchmarkSpread,
                                                                                          _secondLegClientMarketDataContainer.BestBidPrice,
                                                                                          _orderQtyInLotsLeg1,
                                                                                          _orderQtyInLotsLeg2)).ToString("0.00");

                // Mirror of the step above: the second leg's reference price uses the first leg's
                // ask when it buys and its bid when it sells.
                if (_orderSideLeg1 == OrderSide.Buy)
                    lblLeg2BiddingPrice.Text = Math.Abs(StrategyCalculation.GetReferenceBiddingPriceLeg2(_orderSideLeg1, _orderSideLeg2, _benchmarkSpread,
                                                                                          _firstLegClientMarketDataContainer.BestAskPrice,
                                                                                          _orderQtyInLotsLeg1,
                                                                                          _orderQtyInLotsLeg2)).ToString("0.00");
                else
                    lblLeg2BiddingPrice.Text = Math.Abs(StrategyCalculation.GetReferenceBiddingPriceLeg2(_orderSideLeg1, _orderSideLeg2, _benchmarkSpread,
                                                                                          _firstLegClientMarketDataContainer.BestBidPrice,
                                                                                          _orderQtyInLotsLeg1,
                                                                                          _orderQtyInLotsLeg2)).ToString("0.00");

                //ratio check. If error then display ratio check error
                double ratio = (_firstLegClientMarketDataContainer.LastPrice * (double)nudOrderQtyInLotsLeg1.Value) / (_secondLegClientMarketDataContainer.LastPrice * (double)nudOrderQtyInLotsLeg2.Value);
                // Same 0.5–1.5 band as the save check, but here it only toggles the red warning
                // label.
                if (ratio < 0.5 || ratio > 1.5)
                {
                    lblRatioError.Visible = true;
                }
                else
                {
                    lblRatioError.Visible = false;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                timerRefresh.Start();
            }
        }

        /// <summary>
        /// Finds the IV objects named for each leg in the instance's map and asks the customization
        /// handler for their statistics. Nothing is queried while both objects are cached unless
        /// forcedToReset is true. A name with no match leaves its IV object null, and that null is
        /// passed on as is.
        /// </summary>
        private void InitializeStatisticsObject(bool forcedToReset)
        {
            if (_firstLegStatistics == null || _secondLegStatistics == null || forcedToReset)
            {
                CYTEVIO.Base.Common.IVObject firstLegIVObject = null;
                CYTEVIO.Base.Common.IVObject secondLegIVObject = null;

                foreach (KeyValuePair<CYTEVIO.Base.Common.IVObject, long> pair in _strategyInstanceInfo.IVObjectToInstrumentIDMap)
                {
                    if (pair.Key.Name == "IV-Option-FirstLeg")
                    {
                        firstLegIVObject = pair.Key;
                    }
                    else if (pair.Key.Name == "IV-Option-SecondLeg")
                    {
                        secondLegIVObject = pair.Key;
                    }
                }

                _firstLegStatistics = _customizationHandler.GetStrategyInstanceStatistics(_strategyInstanceInfo.StrategyInstanceID, firstLegIVObject);
                _secondLegStatistics = _customizationHandler.GetStrategyInstanceStatistics(_strategyInstanceInfo.StrategyInstanceID, secondLegIVObject);
            }
        }

        /// <summary>
        /// Keeps the timer's cached benchmark in step with the spinner.
        /// </summary>
        private void OnBenchmarkSpreadValueChanged(object sender, EventArgs e)
        {
            _benchmarkSpread = (double)nudBenchmarkSpread.Value;
        }

        /// <summary>
        /// Keeps MaxPosition a multiple of the leg-1 quantity. Example: max 10 and new quantity 3
        /// give 10/3 ≈ 3.33, rounded to 3, so 9; with quantity 4, 2.5 rounds to even, giving 2 and
        /// so 8. The result is clamped to the spinner's range, and the increment is set so arrow
        /// clicks stay on multiples.
        /// </summary>
        private void OnOrderQtyInLotsLeg1ValueChanged(object sender, EventArgs e)
        {
            _orderQtyInLotsLeg1 = (int)nudOrderQtyInLotsLeg1.Value;

            //change for setting max position based on orderqty in lotsLeg1
            var maxposition = (int)Math.Round(
                        Math.Round(Math.Abs(nudMaxPosition.Value) / _orderQtyInLotsLeg1) * _orderQtyInLotsLeg1, 7);
            if (maxposition < (int)nudMaxPosition.Minimum)
                maxposition = (int)nudMaxPosition.Minimum;
            if (maxposition > (int)nudMaxPosition.Maximum)
                maxposition = (int)nudMaxPosition.Maximum;
            nudMaxPosition.Value = maxposition;
            nudMaxPosition.Increment = _orderQtyInLotsLeg1;
        }

        /// <summary>
        /// Keeps the timer's cached leg-2 quantity in step with the spinner.
        /// </summary>
        private void OnOrderQtyInLotsLeg2ValueChanged(object sender, EventArgs e)
        {
            _orderQtyInLotsLeg2 = (int)nudOrderQtyInLotsLeg2.Value;
        }

        /// <summary>
        /// Only AtReferencePrice keeps the modify-interval spinner enabled; any other parsed value
        /// disables it.
        /// </summary>
        private void OnExitBiddingLogicSelectedIndexChanged(object sender, EventArgs e)
        {
            CYTEVIO.Blitz.Strategy.Option2LegX2.ExitBiddingLogic logic = ExitBiddingLogic.AtReferencePrice;
            Enum.TryParse(cbxExitBiddingLogic.Text, out logic);

            if (logic == ExitBiddingLogic.AtReferencePrice)
            {
                nudModifyExitOrderTimeInterval.Enabled = true;
            }
            else
                nudModifyExitOrderTimeInterval.Enabled = false;
        }

        /// <summary>
        /// Both radio buttons share this handler, so the group follows whichever one changes.
        /// </summary>
        private void OnExitTypeCheckedChanged(object sender, EventArgs e)
        {
            grpExitBiddingLogicControl.Enabled = rdbExitTypeBidding.Checked;
        }

        private void OnIOCBiddingCheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkSpreadCheck_CheckedChanged(object sender, EventArgs e)
        {
            
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns the refresh timer, which is created with this container, so disposing the form
        /// disposes and stops the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Syncfusion.Windows.Forms.ButtonAdv btnCancel;
        private Syncfusion.Windows.Forms.ButtonAdv btnSave;
        private System.Windows.Forms.CheckBox chkActivateProfiling;
        private System.Windows.Forms.CheckBox chkEnableOrderRouting;
        private System.Windows.Forms.NumericUpDown nudOrderQtyInLotsLeg1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudBenchmarkSpread;
        private System.Windows.Forms.NumericUpDown nudMaxPosition;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown nudOrderQtyInLotsLeg2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblMarketSpread;
        private System.Windows.Forms.GroupBox grpLeg2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox grpLeg1;
        private System.Windows.Forms.Label lblLeg1BiddingPrice;
        private System.Windows.Forms.Label lblLeg1BestAsk;
        private System.Windows.Forms.Label lblLeg1BestBid;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblLeg2BestBid;
        private System.Windows.Forms.Label lblLeg2BestAsk;
        private System.Windows.Forms.Label lblLeg2BiddingPrice;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cbxBiddingLeg;
        private System.Windows.Forms.Label lblPositionInfoLeg1;
        private System.Windows.Forms.GroupBox grpExitPolicy;
        private System.Windows.Forms.RadioButton rdbExitTypeBidding;
        private System.Windows.Forms.RadioButton rdbExitTypeMarket;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudModifyExitOrderToMarketAfterTimeInterval;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nudModifyExitOrderTimeInterval;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbxExitBiddingLogic;
        private System.Windows.Forms.GroupBox grpExitBiddingLogicControl;
        private System.Windows.Forms.CheckBox chkThresholdQuantityCheck;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown nudConvertEntryOrderToMarketAfterPercentageValue;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblRatioError;
        private System.Windows.Forms.Label lblPositionInfoLeg2;
        private System.Windows.Forms.CheckBox chkOrderProfiling;
        private System.Windows.Forms.CheckBox chkSLSpreadCheck;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown nudMaxModification;

        /// <summary>
        /// Disposes the component container when called from Dispose(), then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The refresh timer starts enabled at 600 ms, both leg-quantity
        /// spinners are disabled and read-only, so they change only through loaded parameters, and
        /// the Tag properties carry the format templates used at run time. Save is the AcceptButton
        /// and Cancel the CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnSave = new Syncfusion.Windows.Forms.ButtonAdv();
            this.grpExitPolicy = new System.Windows.Forms.GroupBox();
            this.rdbExitTypeBidding = new System.Windows.Forms.RadioButton();
            this.grpExitBiddingLogicControl = new System.Windows.Forms.GroupBox();
            this.nudModifyExitOrderToMarketAfterTimeInterval = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxExitBiddingLogic = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.nudModifyExitOrderTimeInterval = new System.Windows.Forms.NumericUpDown();
            this.rdbExitTypeMarket = new System.Windows.Forms.RadioButton();
            this.cbxBiddingLeg = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblMarketSpread = new System.Windows.Forms.Label();
            this.grpLeg2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblLeg2BestBid = new System.Windows.Forms.Label();
            this.lblLeg2BestAsk = new System.Windows.Forms.Label();
            this.lblLeg2BiddingPrice = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.nudOrderQtyInLotsLeg2 = new System.Windows.Forms.NumericUpDown();
            this.grpLeg1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblLeg1BestBid = new System.Windows.Forms.Label();
            this.lblLeg1BestAsk = new System.Windows.Forms.Label();
            this.lblLeg1BiddingPrice = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nudOrderQtyInLotsLeg1 = new System.Windows.Forms.NumericUpDown();
            this.lblPositionInfoLeg1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.nudMaxPosition = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.nudBenchmarkSpread = new System.Windows.Forms.NumericUpDown();
            this.chkEnableOrderRouting = new System.Windows.Forms.CheckBox();
            this.chkActivateProfiling = new System.Windows.Forms.CheckBox();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.chkThresholdQuantityCheck = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.nudConvertEntryOrderToMarketAfterPercentageValue = new System.Windows.Forms.NumericUpDown();
            this.lblRatioError = new System.Windows.Forms.Label();
            this.lblPositionInfoLeg2 = new System.Windows.Forms.Label();
            this.chkOrderProfiling = new System.Windows.Forms.CheckBox();
            this.chkSLSpreadCheck = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.nudMaxModification = new System.Windows.Forms.NumericUpDown();
            this.grpExitPolicy.SuspendLayout();
            this.grpExitBiddingLogicControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudModifyExitOrderToMarketAfterTimeInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModifyExitOrderTimeInterval)).BeginInit();
            this.grpLeg2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOrderQtyInLotsLeg2)).BeginInit();
            this.grpLeg1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOrderQtyInLotsLeg1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBenchmarkSpread)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudConvertEntryOrderToMarketAfterPercentageValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxModification)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BeforeTouchSize = new System.Drawing.Size(75, 23);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.IsBackStageButton = false;
            this.btnCancel.Location = new System.Drawing.Point(273, 518);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.OnButtonCancelClicked);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BeforeTouchSize = new System.Drawing.Size(64, 23);
            this.btnSave.IsBackStageButton = false;
            this.btnSave.Location = new System.Drawing.Point(202, 518);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(64, 23);
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "&Change Parameter";
            this.btnSave.Click += new System.EventHandler(this.OnButtonChangeParameterClicked);
            // 
            // grpExitPolicy
            // 
            this.grpExitPolicy.Controls.Add(this.rdbExitTypeBidding);
            this.grpExitPolicy.Controls.Add(this.grpExitBiddingLogicControl);
            this.grpExitPolicy.Controls.Add(this.rdbExitTypeMarket);
            this.grpExitPolicy.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpExitPolicy.ForeColor = System.Drawing.Color.Black;
            this.grpExitPolicy.Location = new System.Drawing.Point(7, 346);
            this.grpExitPolicy.Name = "grpExitPolicy";
            this.grpExitPolicy.Size = new System.Drawing.Size(336, 133);
            this.grpExitPolicy.TabIndex = 9;
            this.grpExitPolicy.TabStop = false;
            this.grpExitPolicy.Tag = "{0}-[{1}]";
            this.grpExitPolicy.Text = "Exit Policy";
            // 
            // rdbExitTypeBidding
            // 
            this.rdbExitTypeBidding.AutoSize = true;
            this.rdbExitTypeBidding.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbExitTypeBidding.Location = new System.Drawing.Point(93, 16);
            this.rdbExitTypeBidding.Name = "rdbExitTypeBidding";
            this.rdbExitTypeBidding.Size = new System.Drawing.Size(65, 17);
            this.rdbExitTypeBidding.TabIndex = 1;
            this.rdbExitTypeBidding.TabStop = true;
            this.rdbExitTypeBidding.Text = "Bidding";
            this.rdbExitTypeBidding.UseVisualStyleBackColor = true;
            this.rdbExitTypeBidding.CheckedChanged += new System.EventHandler(this.OnExitTypeCheckedChanged);
            // 
            // grpExitBiddingLogicControl
            // 
            this.grpExitBiddingLogicControl.Controls.Add(this.nudModifyExitOrderToMarketAfterTimeInterval);
            this.grpExitBiddingLogicControl.Controls.Add(this.label4);
            this.grpExitBiddingLogicControl.Controls.Add(this.cbxExitBiddingLogic);
            this.grpExitBiddingLogicControl.Controls.Add(this.label7);
            this.grpExitBiddingLogicControl.Controls.Add(this.label5);
            this.grpExitBiddingLogicControl.Controls.Add(this.nudModifyExitOrderTimeInterval);
            this.grpExitBiddingLogicControl.Location = new System.Drawing.Point(79, 18);
            this.grpExitBiddingLogicControl.Name = "grpExitBiddingLogicControl";
            this.grpExitBiddingLogicControl.Size = new System.Drawing.Size(250, 105);
            this.grpExitBiddingLogicControl.TabIndex = 1;
            this.grpExitBiddingLogicControl.TabStop = false;
            // 
            // nudModifyExitOrderToMarketAfterTimeInterval
            // 
            this.nudModifyExitOrderToMarketAfterTimeInterval.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudModifyExitOrderToMarketAfterTimeInterval.ForeColor = System.Drawing.Color.Black;
            this.nudModifyExitOrderToMarketAfterTimeInterval.Location = new System.Drawing.Point(193, 76);
            this.nudModifyExitOrderToMarketAfterTimeInterval.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nudModifyExitOrderToMarketAfterTimeInterval.Name = "nudModifyExitOrderToMarketAfterTimeInterval";
            this.nudModifyExitOrderToMarketAfterTimeInterval.Size = new System.Drawing.Size(50, 22);
            this.nudModifyExitOrderToMarketAfterTimeInterval.TabIndex = 2;
            this.nudModifyExitOrderToMarketAfterTimeInterval.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(6, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Bidding Type :";
            // 
            // cbxExitBiddingLogic
            // 
            this.cbxExitBiddingLogic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxExitBiddingLogic.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxExitBiddingLogic.FormattingEnabled = true;
            this.cbxExitBiddingLogic.Location = new System.Drawing.Point(101, 20);
            this.cbxExitBiddingLogic.Name = "cbxExitBiddingLogic";
            this.cbxExitBiddingLogic.Size = new System.Drawing.Size(142, 21);
            this.cbxExitBiddingLogic.TabIndex = 0;
            this.cbxExitBiddingLogic.SelectedIndexChanged += new System.EventHandler(this.OnExitBiddingLogicSelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(6, 78);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(135, 13);
            this.label7.TabIndex = 23;
            this.label7.Text = "Convert To Market After :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(6, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(185, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "Modify Order After Every Seconds :";
            // 
            // nudModifyExitOrderTimeInterval
            // 
            this.nudModifyExitOrderTimeInterval.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudModifyExitOrderTimeInterval.ForeColor = System.Drawing.Color.Black;
            this.nudModifyExitOrderTimeInterval.Location = new System.Drawing.Point(193, 49);
            this.nudModifyExitOrderTimeInterval.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nudModifyExitOrderTimeInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudModifyExitOrderTimeInterval.Name = "nudModifyExitOrderTimeInterval";
            this.nudModifyExitOrderTimeInterval.Size = new System.Drawing.Size(50, 22);
            this.nudModifyExitOrderTimeInterval.TabIndex = 1;
            this.nudModifyExitOrderTimeInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudModifyExitOrderTimeInterval.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // rdbExitTypeMarket
            // 
            this.rdbExitTypeMarket.AutoSize = true;
            this.rdbExitTypeMarket.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbExitTypeMarket.Location = new System.Drawing.Point(9, 16);
            this.rdbExitTypeMarket.Name = "rdbExitTypeMarket";
            this.rdbExitTypeMarket.Size = new System.Drawing.Size(61, 17);
            this.rdbExitTypeMarket.TabIndex = 0;
            this.rdbExitTypeMarket.TabStop = true;
            this.rdbExitTypeMarket.Text = "Market";
            this.rdbExitTypeMarket.UseVisualStyleBackColor = true;
            this.rdbExitTypeMarket.CheckedChanged += new System.EventHandler(this.OnExitTypeCheckedChanged);
            // 
            // cbxBiddingLeg
            // 
            this.cbxBiddingLeg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBiddingLeg.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxBiddingLeg.FormattingEnabled = true;
            this.cbxBiddingLeg.Location = new System.Drawing.Point(89, 58);
            this.cbxBiddingLeg.Name = "cbxBiddingLeg";
            this.cbxBiddingLeg.Size = new System.Drawing.Size(53, 21);
            this.cbxBiddingLeg.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Bidding Leg :";
            // 
            // lblMarketSpread
            // 
            this.lblMarketSpread.AutoSize = true;
            this.lblMarketSpread.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMarketSpread.ForeColor = System.Drawing.Color.Green;
            this.lblMarketSpread.Location = new System.Drawing.Point(165, 33);
            this.lblMarketSpread.Name = "lblMarketSpread";
            this.lblMarketSpread.Size = new System.Drawing.Size(28, 13);
            this.lblMarketSpread.TabIndex = 17;
            this.lblMarketSpread.Text = "0.00";
            // 
            // grpLeg2
            // 
            this.grpLeg2.Controls.Add(this.tableLayoutPanel2);
            this.grpLeg2.Controls.Add(this.label6);
            this.grpLeg2.Controls.Add(this.nudOrderQtyInLotsLeg2);
            this.grpLeg2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpLeg2.ForeColor = System.Drawing.Color.Black;
            this.grpLeg2.Location = new System.Drawing.Point(7, 202);
            this.grpLeg2.Name = "grpLeg2";
            this.grpLeg2.Size = new System.Drawing.Size(336, 55);
            this.grpLeg2.TabIndex = 7;
            this.grpLeg2.TabStop = false;
            this.grpLeg2.Tag = "{0}-[{1}]";
            this.grpLeg2.Text = "{0} Leg2 [{1}]";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.lblLeg2BestBid, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblLeg2BestAsk, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblLeg2BiddingPrice, 0, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(130, 18);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(197, 28);
            this.tableLayoutPanel2.TabIndex = 27;
            // 
            // lblLeg2BestBid
            // 
            this.lblLeg2BestBid.AutoSize = true;
            this.lblLeg2BestBid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLeg2BestBid.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeg2BestBid.ForeColor = System.Drawing.Color.Blue;
            this.lblLeg2BestBid.Location = new System.Drawing.Point(3, 0);
            this.lblLeg2BestBid.Name = "lblLeg2BestBid";
            this.lblLeg2BestBid.Size = new System.Drawing.Size(92, 14);
            this.lblLeg2BestBid.TabIndex = 18;
            this.lblLeg2BestBid.Text = "0.00";
            this.lblLeg2BestBid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeg2BestAsk
            // 
            this.lblLeg2BestAsk.AutoSize = true;
            this.lblLeg2BestAsk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLeg2BestAsk.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeg2BestAsk.ForeColor = System.Drawing.Color.Red;
            this.lblLeg2BestAsk.Location = new System.Drawing.Point(101, 0);
            this.lblLeg2BestAsk.Name = "lblLeg2BestAsk";
            this.lblLeg2BestAsk.Size = new System.Drawing.Size(93, 14);
            this.lblLeg2BestAsk.TabIndex = 20;
            this.lblLeg2BestAsk.Text = "0.00";
            this.lblLeg2BestAsk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeg2BiddingPrice
            // 
            this.lblLeg2BiddingPrice.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.lblLeg2BiddingPrice, 2);
            this.lblLeg2BiddingPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLeg2BiddingPrice.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeg2BiddingPrice.ForeColor = System.Drawing.Color.Black;
            this.lblLeg2BiddingPrice.Location = new System.Drawing.Point(3, 14);
            this.lblLeg2BiddingPrice.Name = "lblLeg2BiddingPrice";
            this.lblLeg2BiddingPrice.Size = new System.Drawing.Size(191, 14);
            this.lblLeg2BiddingPrice.TabIndex = 23;
            this.lblLeg2BiddingPrice.Text = "0.00";
            this.lblLeg2BiddingPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(6, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Qty (Lots) :";
            // 
            // nudOrderQtyInLotsLeg2
            // 
            this.nudOrderQtyInLotsLeg2.Enabled = false;
            this.nudOrderQtyInLotsLeg2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudOrderQtyInLotsLeg2.ForeColor = System.Drawing.Color.Black;
            this.nudOrderQtyInLotsLeg2.Location = new System.Drawing.Point(68, 21);
            this.nudOrderQtyInLotsLeg2.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudOrderQtyInLotsLeg2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudOrderQtyInLotsLeg2.Name = "nudOrderQtyInLotsLeg2";
            this.nudOrderQtyInLotsLeg2.ReadOnly = true;
            this.nudOrderQtyInLotsLeg2.Size = new System.Drawing.Size(50, 22);
            this.nudOrderQtyInLotsLeg2.TabIndex = 0;
            this.nudOrderQtyInLotsLeg2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudOrderQtyInLotsLeg2.ValueChanged += new System.EventHandler(this.OnOrderQtyInLotsLeg2ValueChanged);
            this.nudOrderQtyInLotsLeg2.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // grpLeg1
            // 
            this.grpLeg1.BackColor = System.Drawing.SystemColors.Control;
            this.grpLeg1.Controls.Add(this.tableLayoutPanel1);
            this.grpLeg1.Controls.Add(this.label2);
            this.grpLeg1.Controls.Add(this.nudOrderQtyInLotsLeg1);
            this.grpLeg1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpLeg1.ForeColor = System.Drawing.Color.Black;
            this.grpLeg1.Location = new System.Drawing.Point(7, 137);
            this.grpLeg1.Name = "grpLeg1";
            this.grpLeg1.Size = new System.Drawing.Size(336, 59);
            this.grpLeg1.TabIndex = 6;
            this.grpLeg1.TabStop = false;
            this.grpLeg1.Tag = "{0}-[{1}]";
            this.grpLeg1.Text = "{0} Leg1 [{1}]";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblLeg1BestBid, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblLeg1BestAsk, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblLeg1BiddingPrice, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(124, 18);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(197, 28);
            this.tableLayoutPanel1.TabIndex = 24;
            // 
            // lblLeg1BestBid
            // 
            this.lblLeg1BestBid.AutoSize = true;
            this.lblLeg1BestBid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLeg1BestBid.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeg1BestBid.ForeColor = System.Drawing.Color.Blue;
            this.lblLeg1BestBid.Location = new System.Drawing.Point(3, 0);
            this.lblLeg1BestBid.Name = "lblLeg1BestBid";
            this.lblLeg1BestBid.Size = new System.Drawing.Size(92, 14);
            this.lblLeg1BestBid.TabIndex = 18;
            this.lblLeg1BestBid.Text = "0.00";
            this.lblLeg1BestBid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeg1BestAsk
            // 
            this.lblLeg1BestAsk.AutoSize = true;
            this.lblLeg1BestAsk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLeg1BestAsk.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeg1BestAsk.ForeColor = System.Drawing.Color.Red;
            this.lblLeg1BestAsk.Location = new System.Drawing.Point(101, 0);
            this.lblLeg1BestAsk.Name = "lblLeg1BestAsk";
            this.lblLeg1BestAsk.Size = new System.Drawing.Size(93, 14);
            this.lblLeg1BestAsk.TabIndex = 20;
            this.lblLeg1BestAsk.Text = "0.00";
            this.lblLeg1BestAsk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeg1BiddingPrice
            // 
            this.lblLeg1BiddingPrice.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblLeg1BiddingPrice, 2);
            this.lblLeg1BiddingPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLeg1BiddingPrice.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeg1BiddingPrice.ForeColor = System.Drawing.Color.Black;
            this.lblLeg1BiddingPrice.Location = new System.Drawing.Point(3, 14);
            this.lblLeg1BiddingPrice.Name = "lblLeg1BiddingPrice";
            this.lblLeg1BiddingPrice.Size = new System.Drawing.Size(191, 14);
            this.lblLeg1BiddingPrice.TabIndex = 23;
            this.lblLeg1BiddingPrice.Text = "0.00";
            this.lblLeg1BiddingPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(6, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Qty (Lots) :";
            // 
            // nudOrderQtyInLotsLeg1
            // 
            this.nudOrderQtyInLotsLeg1.Enabled = false;
            this.nudOrderQtyInLotsLeg1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudOrderQtyInLotsLeg1.ForeColor = System.Drawing.Color.Black;
            this.nudOrderQtyInLotsLeg1.Location = new System.Drawing.Point(68, 21);
            this.nudOrderQtyInLotsLeg1.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudOrderQtyInLotsLeg1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudOrderQtyInLotsLeg1.Name = "nudOrderQtyInLotsLeg1";
            this.nudOrderQtyInLotsLeg1.ReadOnly = true;
            this.nudOrderQtyInLotsLeg1.Size = new System.Drawing.Size(50, 22);
            this.nudOrderQtyInLotsLeg1.TabIndex = 0;
            this.nudOrderQtyInLotsLeg1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudOrderQtyInLotsLeg1.ValueChanged += new System.EventHandler(this.OnOrderQtyInLotsLeg1ValueChanged);
            this.nudOrderQtyInLotsLeg1.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // lblPositionInfoLeg1
            // 
            this.lblPositionInfoLeg1.AutoSize = true;
            this.lblPositionInfoLeg1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPositionInfoLeg1.ForeColor = System.Drawing.Color.Maroon;
            this.lblPositionInfoLeg1.Location = new System.Drawing.Point(276, 53);
            this.lblPositionInfoLeg1.Name = "lblPositionInfoLeg1";
            this.lblPositionInfoLeg1.Size = new System.Drawing.Size(70, 13);
            this.lblPositionInfoLeg1.TabIndex = 25;
            this.lblPositionInfoLeg1.Tag = "PosLeg1: {0}";
            this.lblPositionInfoLeg1.Text = "PosLeg1: {0} ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Benchmark :";
            // 
            // nudMaxPosition
            // 
            this.nudMaxPosition.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudMaxPosition.Location = new System.Drawing.Point(221, 56);
            this.nudMaxPosition.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudMaxPosition.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxPosition.Name = "nudMaxPosition";
            this.nudMaxPosition.Size = new System.Drawing.Size(54, 22);
            this.nudMaxPosition.TabIndex = 4;
            this.nudMaxPosition.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxPosition.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(165, 58);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(55, 13);
            this.label16.TabIndex = 12;
            this.label16.Text = "Max Pos :";
            // 
            // nudBenchmarkSpread
            // 
            this.nudBenchmarkSpread.DecimalPlaces = 2;
            this.nudBenchmarkSpread.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudBenchmarkSpread.Location = new System.Drawing.Point(89, 31);
            this.nudBenchmarkSpread.Maximum = new decimal(new int[] {
            50000000,
            0,
            0,
            0});
            this.nudBenchmarkSpread.Minimum = new decimal(new int[] {
            50000000,
            0,
            0,
            -2147483648});
            this.nudBenchmarkSpread.Name = "nudBenchmarkSpread";
            this.nudBenchmarkSpread.Size = new System.Drawing.Size(70, 22);
            this.nudBenchmarkSpread.TabIndex = 2;
            this.nudBenchmarkSpread.ValueChanged += new System.EventHandler(this.OnBenchmarkSpreadValueChanged);
            this.nudBenchmarkSpread.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // chkEnableOrderRouting
            // 
            this.chkEnableOrderRouting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEnableOrderRouting.AutoSize = true;
            this.chkEnableOrderRouting.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnableOrderRouting.Location = new System.Drawing.Point(11, 524);
            this.chkEnableOrderRouting.Name = "chkEnableOrderRouting";
            this.chkEnableOrderRouting.Size = new System.Drawing.Size(139, 17);
            this.chkEnableOrderRouting.TabIndex = 12;
            this.chkEnableOrderRouting.Text = "Enable Order Routing";
            this.chkEnableOrderRouting.UseVisualStyleBackColor = true;
            // 
            // chkActivateProfiling
            // 
            this.chkActivateProfiling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkActivateProfiling.AutoSize = true;
            this.chkActivateProfiling.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkActivateProfiling.Location = new System.Drawing.Point(11, 484);
            this.chkActivateProfiling.Name = "chkActivateProfiling";
            this.chkActivateProfiling.Size = new System.Drawing.Size(113, 17);
            this.chkActivateProfiling.TabIndex = 10;
            this.chkActivateProfiling.Text = "Activate Profiling";
            this.chkActivateProfiling.UseVisualStyleBackColor = true;
            // 
            // timerRefresh
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Interval = 600;
            this.timerRefresh.Tick += new System.EventHandler(this.OnTimerRefreshTick);
            // 
            // chkThresholdQuantityCheck
            // 
            this.chkThresholdQuantityCheck.AutoSize = true;
            this.chkThresholdQuantityCheck.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkThresholdQuantityCheck.Location = new System.Drawing.Point(7, 114);
            this.chkThresholdQuantityCheck.Name = "chkThresholdQuantityCheck";
            this.chkThresholdQuantityCheck.Size = new System.Drawing.Size(155, 17);
            this.chkThresholdQuantityCheck.TabIndex = 5;
            this.chkThresholdQuantityCheck.Text = "Threshold Quantiy Check";
            this.chkThresholdQuantityCheck.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.nudConvertEntryOrderToMarketAfterPercentageValue);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(7, 263);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(336, 77);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "";
            this.groupBox1.Text = "Entry Policy";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(193, 46);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(140, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Seconds. (After First Exec.)";
            // 
            // nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue
            // 
            this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.ForeColor = System.Drawing.Color.Black;
            this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Location = new System.Drawing.Point(155, 44);
            this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Name = "nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue";
            this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Size = new System.Drawing.Size(38, 22);
            this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.TabIndex = 1;
            this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(7, 46);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(148, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Revert Order, If not filled in";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(271, 23);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "% Filled.";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(6, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(214, 13);
            this.label11.TabIndex = 1;
            this.label11.Text = "Modify Order At Second Level Best After ";
            // 
            // nudConvertEntryOrderToMarketAfterPercentageValue
            // 
            this.nudConvertEntryOrderToMarketAfterPercentageValue.DecimalPlaces = 2;
            this.nudConvertEntryOrderToMarketAfterPercentageValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudConvertEntryOrderToMarketAfterPercentageValue.ForeColor = System.Drawing.Color.Black;
            this.nudConvertEntryOrderToMarketAfterPercentageValue.Location = new System.Drawing.Point(221, 21);
            this.nudConvertEntryOrderToMarketAfterPercentageValue.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudConvertEntryOrderToMarketAfterPercentageValue.Name = "nudConvertEntryOrderToMarketAfterPercentageValue";
            this.nudConvertEntryOrderToMarketAfterPercentageValue.Size = new System.Drawing.Size(50, 22);
            this.nudConvertEntryOrderToMarketAfterPercentageValue.TabIndex = 0;
            this.nudConvertEntryOrderToMarketAfterPercentageValue.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.nudConvertEntryOrderToMarketAfterPercentageValue.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // lblRatioError
            // 
            this.lblRatioError.AutoSize = true;
            this.lblRatioError.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRatioError.ForeColor = System.Drawing.Color.Red;
            this.lblRatioError.Location = new System.Drawing.Point(213, 33);
            this.lblRatioError.Name = "lblRatioError";
            this.lblRatioError.Size = new System.Drawing.Size(102, 13);
            this.lblRatioError.TabIndex = 29;
            this.lblRatioError.Tag = "";
            this.lblRatioError.Text = "#Ratio Not In Sync";
            this.lblRatioError.Visible = false;
            // 
            // lblPositionInfoLeg2
            // 
            this.lblPositionInfoLeg2.AutoSize = true;
            this.lblPositionInfoLeg2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPositionInfoLeg2.ForeColor = System.Drawing.Color.Maroon;
            this.lblPositionInfoLeg2.Location = new System.Drawing.Point(276, 69);
            this.lblPositionInfoLeg2.Name = "lblPositionInfoLeg2";
            this.lblPositionInfoLeg2.Size = new System.Drawing.Size(70, 13);
            this.lblPositionInfoLeg2.TabIndex = 30;
            this.lblPositionInfoLeg2.Tag = "PosLeg2: {0}";
            this.lblPositionInfoLeg2.Text = "PosLeg2: {0} ";
            // 
            // chkOrderProfiling
            // 
            this.chkOrderProfiling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkOrderProfiling.AutoSize = true;
            this.chkOrderProfiling.Location = new System.Drawing.Point(11, 504);
            this.chkOrderProfiling.Name = "chkOrderProfiling";
            this.chkOrderProfiling.Size = new System.Drawing.Size(103, 17);
            this.chkOrderProfiling.TabIndex = 11;
            this.chkOrderProfiling.Text = "Order Profiling";
            this.chkOrderProfiling.UseVisualStyleBackColor = true;
            // 
            // chkSLSpreadCheck
            // 
            this.chkSLSpreadCheck.AutoSize = true;
            this.chkSLSpreadCheck.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSLSpreadCheck.Location = new System.Drawing.Point(10, 8);
            this.chkSLSpreadCheck.Name = "chkSLSpreadCheck";
            this.chkSLSpreadCheck.Size = new System.Drawing.Size(75, 17);
            this.chkSLSpreadCheck.TabIndex = 0;
            this.chkSLSpreadCheck.Text = "Stop Loss";
            this.chkSLSpreadCheck.UseVisualStyleBackColor = true;
            this.chkSLSpreadCheck.CheckedChanged += new System.EventHandler(this.chkSpreadCheck_CheckedChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(19, 87);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 13);
            this.label12.TabIndex = 31;
            this.label12.Text = "Max Mod. :";
            // 
            // nudMaxModification
            // 
            this.nudMaxModification.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudMaxModification.Location = new System.Drawing.Point(89, 85);
            this.nudMaxModification.Name = "nudMaxModification";
            this.nudMaxModification.Size = new System.Drawing.Size(70, 22);
            this.nudMaxModification.TabIndex = 32;
            // 
            // ChangeParameterUserControl
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(358, 550);
            this.Controls.Add(this.nudMaxModification);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.chkSLSpreadCheck);
            this.Controls.Add(this.chkOrderProfiling);
            this.Controls.Add(this.lblPositionInfoLeg2);
            this.Controls.Add(this.lblRatioError);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkThresholdQuantityCheck);
            this.Controls.Add(this.lblPositionInfoLeg1);
            this.Controls.Add(this.grpExitPolicy);
            this.Controls.Add(this.chkEnableOrderRouting);
            this.Controls.Add(this.cbxBiddingLeg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkActivateProfiling);
            this.Controls.Add(this.lblMarketSpread);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpLeg2);
            this.Controls.Add(this.grpLeg1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudBenchmarkSpread);
            this.Controls.Add(this.nudMaxPosition);
            this.Controls.Add(this.label16);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeParameterUserControl";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Parameter";
            this.grpExitPolicy.ResumeLayout(false);
            this.grpExitPolicy.PerformLayout();
            this.grpExitBiddingLogicControl.ResumeLayout(false);
            this.grpExitBiddingLogicControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudModifyExitOrderToMarketAfterTimeInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModifyExitOrderTimeInterval)).EndInit();
            this.grpLeg2.ResumeLayout(false);
            this.grpLeg2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOrderQtyInLotsLeg2)).EndInit();
            this.grpLeg1.ResumeLayout(false);
            this.grpLeg1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOrderQtyInLotsLeg1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBenchmarkSpread)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReverseEntryOrderIfDoesNotGetFilledInSecondsValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudConvertEntryOrderToMarketAfterPercentageValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxModification)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
