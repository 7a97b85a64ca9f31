/*
 * Edits the running parameters of one strategy instance in a dialog that is hidden rather than
 * closed, so the same form can be reused. Init must run first: it fills the combo boxes and loads
 * a template. ResetActiveStrategyInstance or UpdateUIFromSignalWatch then supplies a parameter
 * array, and the controls are filled from it by parameter name. On save, the control values are
 * written back into that array under the same names and with the same boxed types. The array is
 * then handed to the instance collection, which may reject it with a message. While the dialog is
 * active, a timer shows the instrument's bid, ask, mid and last price.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using CYTEVIO.Base.Common;
using CYTEVIO.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Strategy.InstExecutionX1;
using CYTEVIO.Blitz.Strategy.TWAPX1;

namespace CYTEVIO.Blitz.StrategyPlugins.InstExecutionX1
{
    public partial class ChangeParameterUserControl : Form
    {
        /// <summary>
        /// Receives the edited parameter array on save; it is set only by Init, so saving before
        /// Init has no collection to call.
        /// </summary>
        private IStrategyInstanceCollection _strategyInstanceCollection = null;
        /// <summary>
        /// The runtime info last passed to ResetActiveStrategyInstance; the instrument and instance
        /// info are read from it.
        /// </summary>
        private IStrategyInstanceRuntimePropertyInfo _strategyInstanceRuntimePropertyInfo = null;
        /// <summary>
        /// Supplies the instance name for the title bar and the instance ID used when submitting
        /// changes.
        /// </summary>
        private StrategyInstanceInfo _strategyInstanceInfo = null;
        /// <summary>
        /// Price source polled by the timer; while it is null, the price labels show their bare
        /// format templates.
        /// </summary>
        private IClientMarketDataContainer _clientMarketDataContainer = null;
        /// <summary>
        /// Its tick size sets the ceiling price step, and its tick size and decimal displace round
        /// the prices the timer displays.
        /// </summary>
        private Instrument _selectedInstrument = null;
        /// <summary>
        /// Working set of parameters that the controls are filled from and written into; while it
        /// is null, the fill method returns early and the save button does nothing.
        /// </summary>
        private StrategyParameterInfo[] _strategyParametersArray = null;


        /// <summary>
        /// Builds the controls only; call Init and then one of the two loading methods before
        /// showing the dialog.
        /// </summary>
        public ChangeParameterUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Price polling runs only after the dialog becomes active; the timer's Interval is not
        /// set, so it keeps the WinForms default.
        /// </summary>
        protected override void OnActivated(EventArgs e)
		{
			this.timerRefresh.Enabled = true;
		}

		/// <summary>
		/// Cancelling the close and hiding keeps the form and its controls alive for the next use,
		/// and stopping the timer ends price polling while the dialog is hidden.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			this.timerRefresh.Enabled = false;
			e.Cancel = true;
			this.Hide();
		}

        /// <summary>
        /// Order matters here: the order and price combos must already hold their items before the
        /// template handler is attached. Attaching the handler before the template list is filled
        /// means selecting the first template immediately copies its stage values into the stage
        /// controls.
        /// </summary>
        public void Init(IStrategyInstanceCollection strategyInstanceCollection)
        {
            if (strategyInstanceCollection == null) throw new ArgumentNullException("strategyInstanceCollection");

			this.FillOrderTypeCombobox();
			this.FillPriceTypeCombobox();
            this.cbxTemplate.SelectedIndexChanged += OnTemplateChanged;
            // Needs at least one template besides DEFAULT, because the fill ends by selecting
            // index 0.
            this.FillAvailableTemplatesCombobox();


            _strategyInstanceCollection = strategyInstanceCollection;
        }



        /// <summary>
        /// Binds the dialog to one strategy instance and refreshes every control from a copy of
        /// that instance's parameters.
        /// </summary>
        public void ResetActiveStrategyInstance(IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
			if (strategyInstanceRuntimePropertyInfo == null) throw new ArgumentNullException("strategyInstanceRuntimePropertyInfo");

			_strategyInstanceInfo = strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo;
			_strategyInstanceRuntimePropertyInfo = strategyInstanceRuntimePropertyInfo;

			// The instrument is looked up under the key IV; its ID selects the market data
			// container the timer reads.
			_selectedInstrument = _strategyInstanceRuntimePropertyInfo.GetInstrument("IV");
			_clientMarketDataContainer = ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(_selectedInstrument.InstrumentID);
			
			this.Text = "Change Parameter - " + _strategyInstanceInfo.InstanceName;
			// Each parameter is cloned, so edits land in the copies and the instance's own
			// parameter objects stay unchanged until the collection accepts the new array.
			_strategyParametersArray = new StrategyParameterInfo[_strategyInstanceInfo.StrategyParameters.Length];
			for (int counter = 0; counter < _strategyInstanceInfo.StrategyParameters.Length; counter++) _strategyParametersArray[counter] = _strategyInstanceInfo.StrategyParameters[counter].Clone();

            // One click of the ceiling price spinner moves the price by exactly one tick of the
            // instrument.
            this.nudCeilingPrice.Increment = (decimal)_selectedInstrument.TickSize;
			this.UpdateUserInterfaceFromParameter();
		}

		/// <summary>
		/// Copies the working parameter array into the controls. It first sets which groups are
		/// enabled from the strategy type, then walks every parameter and matches it to its control
		/// by name; names with no case are ignored.
		/// </summary>
		private void UpdateUserInterfaceFromParameter()
		{
			if (_strategyParametersArray == null) return;

            // Only the first parameter named Strategy Type is used, and its value must be boxed as
            // a StrategyType for the casts below.
            var strategyTypeParameter = _strategyParametersArray.Where(iterator => iterator.Name == "Strategy Type").ToArray();
            StrategyParameterInfo strategyTypeParameterInfo;
            if (strategyTypeParameter != null)
            {
                //should not be more that one row, but just in case, take the first one only
                strategyTypeParameterInfo = strategyTypeParameter[0];

                // For IS, the POV group stays enabled so the two volume checkboxes can be changed,
                // but the single POV percentage is disabled because the IS group carries its own
                // POV bounds.
                if ((StrategyType)strategyTypeParameterInfo.Value == StrategyType.IS)
                {
                    grpISParameters.Enabled = true;
                    grpPOVParameters.Enabled = true;
                    nudPOV.Enabled = false;
					chkIncludeFullDayVol.Enabled = true;
					chkIncludeOwnVol.Enabled = true;
                }
                else if ((StrategyType)strategyTypeParameterInfo.Value == StrategyType.POV)
                {
                    // For POV, only the POV group is editable; the IS fields stay disabled.
                    grpPOVParameters.Enabled = true;
                    grpISParameters.Enabled = false;
                    nudPOV.Enabled = true;
					chkIncludeFullDayVol.Enabled = true;
					chkIncludeOwnVol.Enabled = true;
                }
                else
                {
					// For any other strategy type, both strategy-specific groups and their
					// checkboxes are disabled, so only the entry and stage settings can be edited.
					chkIncludeFullDayVol.Enabled = false;
					chkIncludeOwnVol.Enabled = false;
                    grpISParameters.Enabled = false;
                    grpPOVParameters.Enabled = false;
                }
            }

            foreach (var parInfo in _strategyParametersArray)
            {
                switch (parInfo.Name)
                {
                    case "Activate Profiling":
                        // Unboxing demands the exact stored type: flags must be boxed bool, or the
                        // cast throws InvalidCastException.
                        chkActivateProfiling.Checked = (bool)parInfo.Value;
                        break;
                    case "Order Routing Enabled":
                        chkEnableOrderRouting.Checked = (bool)parInfo.Value;
                        break;
                    case "InitialPOVPer":
                        // Percentage values must be boxed double; they are unboxed as double and
                        // then converted to decimal. A boxed int or decimal here would throw
                        // InvalidCastException.
                        nudInitialPOVPer.Value = (decimal)(double)parInfo.Value;
                        break;
                    case "MinPOVPer":
                        nudMinPOVPer.Value = (decimal)(double)parInfo.Value;
                        break;
                    case "MaxPOVPer":
                        nudMaxPOVPer.Value = (decimal)(double)parInfo.Value;
                        break;
                    case "PositivePriceChgPer":
                        nudPositivePriceChgPer.Value = (decimal)(double)parInfo.Value;
                        break;
                    case "NegativeModifyPer":
                        // The NegativeModifyPer parameter feeds the negative participation box.
                        // That box accepts only -100 to 0, so a positive stored value makes the
                        // Value setter throw ArgumentOutOfRangeException.
                        nudNegativeVolPer.Value = (decimal)(double)parInfo.Value;
                        break;
                    case "NegativePriceChgPer":
                        nudNegativePriceChgPer.Value = (decimal)(double)parInfo.Value;
                        break;
                    case "PositiveModifyVolPer":
                        nudPositiveVolPer.Value = (decimal)(double)parInfo.Value;
                        break;
                    case "Percentage Of Volume":
                        // The stored value is loaded even when this spinner is disabled, so it is
                        // written back unchanged on save.
                        nudPOV.Value = (decimal)(double)parInfo.Value;
                        break;
					case "Include Own Volume":
						chkIncludeOwnVol.Checked = (bool)parInfo.Value;
						break;
					case "Include Full Day Volume":
						chkIncludeFullDayVol.Checked = (bool)parInfo.Value;
						break;
					case "Max Open Slice":
                        // Stored as boxed int, and it must lie in the spinner range of 1 to 100
                        // (the Maximum is left at its default).
                        this.nudMaxOpenSliced.Value = (int)parInfo.Value;
                        break;
                    case "CeilingPrice":
                        // The ceiling price spinner accepts 0 to 100000 with two decimals, so any
                        // stored price outside that range throws when it is assigned.
                        this.nudCeilingPrice.Value = (decimal)(double)parInfo.Value;
                        break;
                    case "Stage1 Price Type":
                        // Enums are stored as boxed int and shown by name. Setting Text on a
                        // drop-down-list combo selects the item whose text matches, which works
                        // because the items are the enum values themselves.
                        this.cbxPriceTypeStage1.Text = ((PriceType)(int)parInfo.Value).ToString();
                        break;
                    case "Stage1 Order Type":
                        // Changing the selected order type raises SelectedValueChanged, which
                        // re-enables or disables this stage's market protection box.
                        this.cbxOrderTypeStage1.Text = ((SlicedOrderType)(int)parInfo.Value).ToString();
                        break;
                    case "Stage1 Offset Tick":
                        // The offset tick spinner allows -100 to 100, so negative offsets are
                        // valid here.
                        this.nudOffsetTickStage1.Value = (int)parInfo.Value;
                        break;
                    case "Stage1 Market Protection Percntage":
                        this.nudMarketProtectionStage1.Value = (decimal)(double)parInfo.Value;
                        break;
                    case "Stage1 Modify Count":
                        // Modify count is limited to 1 to 25 and the modify interval to 1 to 10
                        // seconds; stored values outside these ranges throw when assigned.
                        this.nudModifyCountStage1.Value = (int)parInfo.Value;
                        break;
                    case "Stage1 Seccond To Modify":
                        this.nudSeccondToModifyStage1.Value = (int)parInfo.Value;
                        break;
                    case "Stage2 Price Type":
                        this.cbxPriceTypeStage2.Text = ((PriceType)(int)parInfo.Value).ToString();
                        break;
                    case "Stage2 Order Type":
                        this.cbxOrderTypeStage2.Text = ((SlicedOrderType)(int)parInfo.Value).ToString();
                        break;
                    case "Stage2 Offset Tick":
                        this.nudOffsetTickStage2.Value = (int)parInfo.Value;
                        break;
                    case "Stage2 Market Protection Percntage":
                        this.nudMarketProtectionStage2.Value = (decimal)(double)parInfo.Value;
                        break;
                    case "Stage2 Modify Count":
                        this.nudModifyCountStage2.Value = (int)parInfo.Value;
                        break;
                    case "Stage2 Seccond To Modify":
                        this.nudSeccondToModifyStage2.Value = (int)parInfo.Value;
                        break;
                    case "Stage3 Price Type":
                        this.cbxPriceTypeStage3.Text = ((PriceType)(int)parInfo.Value).ToString();
                        break;
                    case "Stage3 Order Type":
                        this.cbxOrderTypeStage3.Text = ((SlicedOrderType)(int)parInfo.Value).ToString();
                        break;
                    case "Stage3 Offset Tick":
                        this.nudOffsetTickStage3.Value = (int)parInfo.Value;
                        break;
                    case "Stage3 Market Protection Percntage":
                        this.nudMarketProtectionStage3.Value = (decimal)(double)parInfo.Value;
                        break;
                    case "Stage3 Modify Count":
                        this.nudModifyCountStage3.Value = (int)parInfo.Value;
                        break;
                    case "Stage3 Seccond To Modify":
                        this.nudSeccondToModifyStage3.Value = (int)parInfo.Value;
                        break;
                }
            }
		}

        #region Events Handling
		/// <summary>
		/// Applies the edits: IS-specific checks run first and may stop the save, then every
		/// control is read and written into the working array, and finally the array is submitted.
		/// A failed submit leaves the dialog open with its edits.
		/// </summary>
		private void OnbtnChangeParameterClicked(object sender, EventArgs e)
		{
            if (this._strategyParametersArray != null)
            {
               
                // max open slice

                int maxOpenSlice = (int)this.nudMaxOpenSliced.Value;

                // Decimal-to-double conversion matches the boxed double type that the fill methods
                // unbox.
                double ceilingPrice = (double)this.nudCeilingPrice.Value;

                double initiaPOVPer = (double)this.nudInitialPOVPer.Value;
                double minPOVPer = (double)this.nudMinPOVPer.Value;
                double maxPOVPer = (double)this.nudMaxPOVPer.Value;
                double positivePriceChgPer = (double)this.nudPositivePriceChgPer.Value;
                double negativeVolPer = (double)this.nudNegativeVolPer.Value;
                double negativePriceChgPer = (double)this.nudNegativePriceChgPer.Value;
                double positiveVolPer = (double)this.nudPositiveVolPer.Value;

                var strategyTypeParameter = _strategyParametersArray.Where(iterator => iterator.Name == "Strategy Type").ToArray();
                StrategyParameterInfo strategyTypeParameterInfo;
                if (strategyTypeParameter != null)
                {
                    //should not be more that one row, but just in case, take the first one only
                    strategyTypeParameterInfo = strategyTypeParameter[0];

                    // Validation runs only for IS; other strategy types skip straight to writing
                    // the values.
                    if ((StrategyType)strategyTypeParameterInfo.Value == StrategyType.IS)
                    {
                        grpISParameters.Enabled = true;
                        // Example: min 40 and max 35 stop the save here.
                        if (minPOVPer > maxPOVPer)
                        {
                            MessageBox.Show("Min POV % can not be less than Max POV %", "Instance Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // Example: initial 0, min 5, max 35 fails this check, so the zero check
                        // below is never reached for that case.
                        if (initiaPOVPer < minPOVPer)
                        {
                            MessageBox.Show("Initial POV % can not be less than Min POV %", "Instance Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // Reached with, for example, initial 0, min 0, max 35. The four change
                        // percentages are rejected only when all of them are zero; one non-zero
                        // value is enough to pass.
                        if (initiaPOVPer == 0 || minPOVPer == 0 || maxPOVPer == 0 || (positivePriceChgPer == 0 && negativeVolPer == 0 && negativePriceChgPer == 0 && positiveVolPer == 0))
                        {
                            MessageBox.Show("Implementation Shortfall parameters can not be set to 0 (ZERO)", "Instance Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                }

                // Enum.Parse reads the combo text, so every stage combo needs a selected item;
                // empty text would make it throw ArgumentException.
                var stage1PriceType = (PriceType)Enum.Parse(typeof(PriceType), this.cbxPriceTypeStage1.Text);
                var stage1OrderType = (SlicedOrderType)Enum.Parse(typeof(SlicedOrderType), this.cbxOrderTypeStage1.Text);
                var stage1OffsetTick = (int)this.nudOffsetTickStage1.Value;
                var stage1MarketProtectionPercentage = (double)this.nudMarketProtectionStage1.Value;
                var stage1ModifyCount = (int)this.nudModifyCountStage1.Value;
                var stage1SecondToModify = (int)this.nudSeccondToModifyStage1.Value;

                var stage2PriceType = (PriceType)Enum.Parse(typeof(PriceType), this.cbxPriceTypeStage2.Text);
                var stage2OrderType = (SlicedOrderType)Enum.Parse(typeof(SlicedOrderType), this.cbxOrderTypeStage2.Text);
                var stage2OffsetTick = (int)this.nudOffsetTickStage2.Value;
                var stage2MarketProtectionPercentage = (double)this.nudMarketProtectionStage2.Value;
                var stage2ModifyCount = (int)this.nudModifyCountStage2.Value;
                var stage2SecondToModify = (int)this.nudSeccondToModifyStage2.Value;

                var stage3PriceType = (PriceType)Enum.Parse(typeof(PriceType), this.cbxPriceTypeStage3.Text);
                var stage3OrderType = (SlicedOrderType)Enum.Parse(typeof(SlicedOrderType), this.cbxOrderTypeStage3.Text);
                var stage3OffsetTick = (int)this.nudOffsetTickStage3.Value;
                var stage3MarketProtectionPercentage = (double)this.nudMarketProtectionStage3.Value;
                var stage3ModifyCount = (int)this.nudModifyCountStage3.Value;
                var stage3SecondToModify = (int)this.nudSeccondToModifyStage3.Value;

                // Values are written back with the same boxed types the fill methods expect: bool
                // for flags, double for percentages and prices, and int for counts, ticks and
                // enums. Reloading the array therefore reproduces the same control values.
                // Strategy Type has no case, so it stays unchanged.
                foreach (var parInfo in _strategyParametersArray)
                {
                    switch (parInfo.Name)
                    {
                        case "Activate Profiling":
                            parInfo.Value = chkActivateProfiling.Checked;
                            break;
                        case "Order Routing Enabled":
                            parInfo.Value = chkEnableOrderRouting.Checked;
                            break;
						case "Include Full Day Volume":
							parInfo.Value = chkIncludeFullDayVol.Checked;
							break;
						case "Include Own Volume":
							parInfo.Value = chkIncludeOwnVol.Checked;
							break;
						case "Percentage Of Volume":
							// Read directly from the spinner, which still holds its loaded value
							// when disabled under IS.
							parInfo.Value = (double)nudPOV.Value;
							break;
                        case "InitialPOVPer":
                            parInfo.Value = initiaPOVPer;
                            break;
                        case "MinPOVPer":
                            parInfo.Value = minPOVPer;
                            break;
                        case "MaxPOVPer":
                            parInfo.Value = maxPOVPer;
                            break;
                        case "PositivePriceChgPer":
                            parInfo.Value = positivePriceChgPer;
                            break;
                        case "NegativeModifyPer":
                            parInfo.Value = negativeVolPer;
                            break;
                        case "NegativePriceChgPer":
                            parInfo.Value = negativePriceChgPer;
                            break;
                        case "PositiveModifyVolPer":
                            parInfo.Value = positiveVolPer;
                            break;
                        case "Max Open Slice":
                            parInfo.Value = maxOpenSlice;
                            break;
                        case "CeilingPrice":
                            parInfo.Value = ceilingPrice;
                            break;
                        case "Stage1 Price Type":
                            parInfo.Value = (int)stage1PriceType;
                            break;
                        case "Stage1 Order Type":
                            parInfo.Value = (int)stage1OrderType;
                            break;
                        case "Stage1 Offset Tick":
                            parInfo.Value = stage1OffsetTick;
                            break;
                        case "Stage1 Market Protection Percntage":
                            parInfo.Value = stage1MarketProtectionPercentage;
                            break;
                        case "Stage1 Modify Count":
                            parInfo.Value = stage1ModifyCount;
                            break;
                        case "Stage1 Seccond To Modify":
                            parInfo.Value = stage1SecondToModify;
                            break;
                        case "Stage2 Price Type":
                            parInfo.Value = (int)stage2PriceType;
                            break;
                        case "Stage2 Order Type":
                            parInfo.Value = (int)stage2OrderType;
                            break;
                        case "Stage2 Offset Tick":
                            parInfo.Value = stage2OffsetTick;
                            break;
                        case "Stage2 Market Protection Percntage":
                            parInfo.Value = stage2MarketProtectionPercentage;
                            break;
                        case "Stage2 Modify Count":
                            parInfo.Value = stage2ModifyCount;
                            break;
                        case "Stage2 Seccond To Modify":
                            parInfo.Value = stage2SecondToModify;
                            break;
                        case "Stage3 Price Type":
                            parInfo.Value = (int)stage3PriceType;
                            break;
                        case "Stage3 Order Type":
                            parInfo.Value = (int)stage3OrderType;
                            break;
                        case "Stage3 Offset Tick":
                            parInfo.Value = stage3OffsetTick;
                            break;
                        case "Stage3 Market Protection Percntage":
                            parInfo.Value = stage3MarketProtectionPercentage;
                            break;
                        case "Stage3 Modify Count":
                            parInfo.Value = stage3ModifyCount;
                            break;
                        case "Stage3 Seccond To Modify":
                            parInfo.Value = stage3SecondToModify;
                            break;
                    }
                }

                var message = string.Empty;
                // The collection reports rejection by returning false and supplying the reason
                // through the ref message; the edited array is kept, so the user can correct the
                // values and save again.
                if (!_strategyInstanceCollection.ChangeStrategyInstanceParameter(_strategyInstanceInfo.StrategyInstanceID, _strategyParametersArray, ref message))
                {
                    MessageBox.Show(message, "Parameter Change Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Close goes through OnClosing, which hides the dialog and stops the timer instead
                // of disposing the form.
                this.Close();
            }
		}

		private void OnButtonCancelClicked(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion


		/// <summary>
		/// Refreshes the four price labels on each tick. Each label's Tag holds a format template
		/// such as Bid : {0}. A NaN price shows the template unformatted, and mid needs both bid
		/// and ask to be valid.
		/// </summary>
		private void timerRefresh_Tick(object sender, EventArgs e)
		{
			if (_clientMarketDataContainer != null)
			{
				if (double.IsNaN(this._clientMarketDataContainer.BestBidPrice)) lblBid.Text = lblBid.Tag.ToString(); else lblBid.Text = string.Format(lblBid.Tag.ToString(), this._clientMarketDataContainer.BestBidPrice.RoundToWholeTick(_selectedInstrument.TickSize, _selectedInstrument.DecimalDisplace));
				if (double.IsNaN(this._clientMarketDataContainer.BestAskPrice)) lblAsk.Text = lblAsk.Tag.ToString(); else lblAsk.Text = string.Format(lblAsk.Tag.ToString(), this._clientMarketDataContainer.BestAskPrice.RoundToWholeTick(_selectedInstrument.TickSize, _selectedInstrument.DecimalDisplace));
				// Mid is the plain average, rounded to the instrument tick: a bid of 10.00 and an
				// ask of 10.10 give 10.05 before rounding.
				if (double.IsNaN(this._clientMarketDataContainer.BestBidPrice) || double.IsNaN(this._clientMarketDataContainer.BestAskPrice)) lblMid.Text = lblMid.Tag.ToString(); else lblMid.Text = string.Format(lblMid.Tag.ToString(), ((this._clientMarketDataContainer.BestBidPrice + this._clientMarketDataContainer.BestAskPrice) / 2.0d).RoundToWholeTick(_selectedInstrument.TickSize, _selectedInstrument.DecimalDisplace));
				if (double.IsNaN(this._clientMarketDataContainer.LastPrice)) lblLTP.Text = lblLTP.Tag.ToString(); else lblLTP.Text = string.Format(lblLTP.Tag.ToString(), this._clientMarketDataContainer.LastPrice.RoundToWholeTick(_selectedInstrument.TickSize, _selectedInstrument.DecimalDisplace));
			}
			else
			{
				lblBid.Text = lblBid.Tag.ToString();
				lblAsk.Text = lblAsk.Tag.ToString();
				lblMid.Text = lblMid.Tag.ToString();
				lblLTP.Text = lblLTP.Tag.ToString();
			}
		}

		/// <summary>
		/// Loads all three stage definitions from the selected template by the same parameter names
		/// used in the array. Entry, POV and IS fields are left unchanged.
		/// </summary>
		private void OnTemplateChanged(object sender, EventArgs e)
		{
			var templateName = this.cbxTemplate.Text;

			// Template values are converted to text and then parsed, so they work whether the
			// template stores the enum name or its number.
			this.cbxPriceTypeStage1.Text = ((PriceType)Enum.Parse(typeof(PriceType), TWAPTemplateManager.Instance.GetValue(templateName, ("Stage1 Price Type")).ToString())).ToString();
			this.cbxOrderTypeStage1.Text = ((SlicedOrderType)Enum.Parse(typeof(SlicedOrderType), TWAPTemplateManager.Instance.GetValue(templateName, ("Stage1 Order Type")).ToString())).ToString();
			// Convert handles whatever type the template returns, but the result must still fit
			// the spinner range, or the Value setter throws.
			this.nudOffsetTickStage1.Value = Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, ("Stage1 Offset Tick")));
			this.nudMarketProtectionStage1.Value = Convert.ToDecimal(TWAPTemplateManager.Instance.GetValue(templateName, ("Stage1 Market Protection Percntage")));
			this.nudModifyCountStage1.Value = Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, ("Stage1 Modify Count")));
			this.nudSeccondToModifyStage1.Value = Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, ("Stage1 Seccond To Modify")));

			this.cbxPriceTypeStage2.Text = ((PriceType)Enum.Parse(typeof(PriceType), TWAPTemplateManager.Instance.GetValue(templateName, ("Stage2 Price Type")).ToString())).ToString();
			this.cbxOrderTypeStage2.Text = ((SlicedOrderType)Enum.Parse(typeof(SlicedOrderType), TWAPTemplateManager.Instance.GetValue(templateName, ("Stage2 Order Type")).ToString())).ToString();
			this.nudOffsetTickStage2.Value = Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, ("Stage2 Offset Tick")));
			this.nudMarketProtectionStage2.Value = Convert.ToDecimal(TWAPTemplateManager.Instance.GetValue(templateName, ("Stage2 Market Protection Percntage")));
			this.nudModifyCountStage2.Value = Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, ("Stage2 Modify Count")));
			this.nudSeccondToModifyStage2.Value = Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, ("Stage2 Seccond To Modify")));

			this.cbxPriceTypeStage3.Text = ((PriceType)Enum.Parse(typeof(PriceType), TWAPTemplateManager.Instance.GetValue(templateName, ("Stage3 Price Type")).ToString())).ToString();
			this.cbxOrderTypeStage3.Text = ((SlicedOrderType)Enum.Parse(typeof(SlicedOrderType), TWAPTemplateManager.Instance.GetValue(templateName, ("Stage3 Order Type")).ToString())).ToString();
			this.nudOffsetTickStage3.Value = Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, ("Stage3 Offset Tick")));
			this.nudMarketProtectionStage3.Value = Convert.ToDecimal(TWAPTemplateManager.Instance.GetValue(templateName, ("Stage3 Market Protection Percntage")));
			this.nudModifyCountStage3.Value = Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, ("Stage3 Modify Count")));
			this.nudSeccondToModifyStage3.Value = Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, ("Stage3 Seccond To Modify")));
        }

		/// <summary>
		/// Each stage offers the same three order types as boxed enum values, so the selected item
		/// can be cast straight back to SlicedOrderType. Selecting Limit first runs the change
		/// handler, which disables market protection.
		/// </summary>
		private void FillOrderTypeCombobox()
		{
			this.cbxOrderTypeStage1.Items.Add(SlicedOrderType.Limit);
			this.cbxOrderTypeStage1.Items.Add(SlicedOrderType.Market);
			this.cbxOrderTypeStage1.Items.Add(SlicedOrderType.IOC);
			this.cbxOrderTypeStage1.SelectedIndex = 0;

			this.cbxOrderTypeStage2.Items.Add(SlicedOrderType.Limit);
			this.cbxOrderTypeStage2.Items.Add(SlicedOrderType.Market);
			this.cbxOrderTypeStage2.Items.Add(SlicedOrderType.IOC);
			this.cbxOrderTypeStage2.SelectedIndex = 0;

			this.cbxOrderTypeStage3.Items.Add(SlicedOrderType.Limit);
			this.cbxOrderTypeStage3.Items.Add(SlicedOrderType.Market);
			this.cbxOrderTypeStage3.Items.Add(SlicedOrderType.IOC);
			this.cbxOrderTypeStage3.SelectedIndex = 0;
		}

		/// <summary>
		/// Each stage offers the same five price types, with TL selected initially.
		/// </summary>
		private void FillPriceTypeCombobox()
		{
			this.cbxPriceTypeStage1.Items.Add(PriceType.TL);
			this.cbxPriceTypeStage1.Items.Add(PriceType.CTL);
			this.cbxPriceTypeStage1.Items.Add(PriceType.LTP);
			this.cbxPriceTypeStage1.Items.Add(PriceType.MID);
			this.cbxPriceTypeStage1.Items.Add(PriceType.MKTATP);
			this.cbxPriceTypeStage1.SelectedIndex = 0;

			this.cbxPriceTypeStage2.Items.Add(PriceType.TL);
			this.cbxPriceTypeStage2.Items.Add(PriceType.CTL);
			this.cbxPriceTypeStage2.Items.Add(PriceType.LTP);
			this.cbxPriceTypeStage2.Items.Add(PriceType.MID);
			this.cbxPriceTypeStage2.Items.Add(PriceType.MKTATP);
			this.cbxPriceTypeStage2.SelectedIndex = 0;

			this.cbxPriceTypeStage3.Items.Add(PriceType.TL);
			this.cbxPriceTypeStage3.Items.Add(PriceType.CTL);
			this.cbxPriceTypeStage3.Items.Add(PriceType.LTP);
			this.cbxPriceTypeStage3.Items.Add(PriceType.MID);
			this.cbxPriceTypeStage3.Items.Add(PriceType.MKTATP);
			this.cbxPriceTypeStage3.SelectedIndex = 0;
		}

        /// <summary>
        /// Lists every template except DEFAULT, then selects the first one. Through the handler
        /// attached in Init, that selection loads its stage values.
        /// </summary>
        private void FillAvailableTemplatesCombobox()
        {
            var templates = TWAPTemplateManager.Instance.GetAvailableTemplates();

            this.cbxTemplate.Items.Clear();

            foreach (var template in templates)
            {
                if (template.Equals("DEFAULT"))
                    continue;
                         
                this.cbxTemplate.Items.Add(template);  
            }

            this.cbxTemplate.SelectedIndex = 0;
        }

		/// <summary>
		/// Market protection is editable only when the stage sends market orders; for Limit or IOC
		/// it is disabled but keeps its value, which is still saved.
		/// </summary>
		private void cbxOrderTypeStage1_ValueMemberChanged(object sender, EventArgs e)
		{
			if ((SlicedOrderType)this.cbxOrderTypeStage1.SelectedItem == SlicedOrderType.Market)
				this.nudMarketProtectionStage1.Enabled = true;
			else
				this.nudMarketProtectionStage1.Enabled = false;
		}

		private void cbxOrderTypeStage2_ValueMemberChanged(object sender, EventArgs e)
		{
			if ((SlicedOrderType)this.cbxOrderTypeStage2.SelectedItem == SlicedOrderType.Market)
				this.nudMarketProtectionStage2.Enabled = true;
			else
				this.nudMarketProtectionStage2.Enabled = false;
		}

		private void cbxOrderTypeStage3_ValueMemberChanged(object sender, EventArgs e)
		{
			if ((SlicedOrderType)this.cbxOrderTypeStage3.SelectedItem == SlicedOrderType.Market)
				this.nudMarketProtectionStage3.Enabled = true;
			else
				this.nudMarketProtectionStage3.Enabled = false;
		}

		/// <summary>
		/// Selecting the whole text on entry lets typed digits replace the current value instead of
		/// being appended to it.
		/// </summary>
		private void OnNumericUpDownEnter(object sender, EventArgs e)
		{
			var numericUpDown = sender as NumericUpDown;
			if (numericUpDown == null) return;

			numericUpDown.Select();
			numericUpDown.Select(0, numericUpDown.Text.Length);
		}


        /// <summary>
        /// Fills the controls from an array supplied by the caller and does not clone it. Saving
        /// therefore writes into the caller's parameter objects before the collection is called.
        /// The instrument, price source and ceiling price step keep whatever the last
        /// ResetActiveStrategyInstance set. A null array makes the LINQ Where call throw
        /// ArgumentNullException.
        /// </summary>
        public void UpdateUIFromSignalWatch(StrategyParameterInfo[] strategyParametersArray, StrategyInstanceInfo strategyInstanceInfo)
		{
			this._strategyParametersArray = strategyParametersArray;
			this._strategyInstanceInfo = strategyInstanceInfo;

            var strategyTypeParameter = _strategyParametersArray.Where(iterator => iterator.Name == "Strategy Type").ToArray();
            StrategyParameterInfo strategyTypeParameterInfo;
            if (strategyTypeParameter != null)
            {
                //should not be more that one row, but just in case, take the first one only
                strategyTypeParameterInfo = strategyTypeParameter[0];

                // The same enabling rules as in the fill method apply: IS enables both groups but
                // not the single POV box, POV enables only its own group, and any other type
                // disables both.
                if ((StrategyType)strategyTypeParameterInfo.Value == StrategyType.IS)
                {
                    grpISParameters.Enabled = true;
                    grpPOVParameters.Enabled = true;
                    nudPOV.Enabled = false;
					chkIncludeFullDayVol.Enabled = true;
					chkIncludeOwnVol.Enabled = true;
                }
                else if ((StrategyType)strategyTypeParameterInfo.Value == StrategyType.POV)
                {
                    grpPOVParameters.Enabled = true;
                    grpISParameters.Enabled = false;
                    nudPOV.Enabled = true;
					chkIncludeFullDayVol.Enabled = true;
					chkIncludeOwnVol.Enabled = true;
                }
                else
                {
					chkIncludeFullDayVol.Enabled = false;
					chkIncludeOwnVol.Enabled = false;
                    grpISParameters.Enabled = false;
                    grpPOVParameters.Enabled = false;
                }
            }

            // Uses the same name-to-control mapping, type casts and range limits as the fill
            // method, so a parameter with the wrong boxed type or an out-of-range value throws
            // here in the same way.
            foreach (var parameter in _strategyParametersArray)
            {
                switch (parameter.Name)
                {
                    case "Activate Profiling":
                        chkActivateProfiling.Checked = (bool) parameter.Value;
                        break;
                    case "Order Routing Enabled":
                        chkEnableOrderRouting.Checked = (bool) parameter.Value;
                        break;
                    case "InitialPOVPer":
                        nudInitialPOVPer.Value = (decimal) (double) parameter.Value;
                        break;
                    case "MinPOVPer":
                        nudMinPOVPer.Value = (decimal) (double) parameter.Value;
                        break;
                    case "MaxPOVPer":
                        nudMaxPOVPer.Value = (decimal) (double) parameter.Value;
                        break;
                    case "PositivePriceChgPer":
                        nudPositivePriceChgPer.Value = (decimal) (double) parameter.Value;
                        break;
                    case "NegativeModifyPer":
                        nudNegativeVolPer.Value = (decimal) (double) parameter.Value;
                        break;
                    case "NegativePriceChgPer":
                        nudNegativePriceChgPer.Value = (decimal) (double) parameter.Value;
                        break;
                    case "PositiveModifyVolPer":
                        nudPositiveVolPer.Value = (decimal) (double) parameter.Value;
                        break;
                    case "Percentage Of Volume":
                        nudPOV.Value = (decimal) (double) parameter.Value;
                        break;
                    case "Include Own Volume":
                        chkIncludeOwnVol.Checked = (bool) parameter.Value;
                        break;
                    case "Include Full Day Volume":
                        chkIncludeFullDayVol.Checked = (bool) parameter.Value;
                        break;
                    case "Max Open Slice":
                        nudMaxOpenSliced.Value = (int) parameter.Value;
                        break;
                    case "CeilingPrice":
                        nudCeilingPrice.Value = (decimal) (double) parameter.Value;
                        break;
                    case "Stage1 Price Type":
                        cbxPriceTypeStage1.Text = ((PriceType) (int) parameter.Value).ToString();
                        break;
                    case "Stage1 Order Type":
                        cbxOrderTypeStage1.Text = ((SlicedOrderType) (int) parameter.Value).ToString();
                        break;
                    case "Stage1 Offset Tick":
                        nudOffsetTickStage1.Value = (int) parameter.Value;
                        break;
                    case "Stage1 Market Protection Percntage":
                        nudMarketProtectionStage1.Value = (decimal) (double) parameter.Value;
                        break;
                    case "Stage1 Modify Count":
                        nudModifyCountStage1.Value = (int) parameter.Value;
                        break;
                    case "Stage1 Seccond To Modify":
                        nudSeccondToModifyStage1.Value = (int) parameter.Value;
                        break;
                    case "Stage2 Price Type":
                        cbxPriceTypeStage2.Text = ((PriceType) (int) parameter.Value).ToString();
                        break;
                    case "Stage2 Order Type":
                        cbxOrderTypeStage2.Text = ((SlicedOrderType) (int) parameter.Value).ToString();
                        break;
                    case "Stage2 Offset Tick":
                        nudOffsetTickStage2.Value = (int) parameter.Value;
                        break;
                    case "Stage2 Market Protection Percntage":
                        nudMarketProtectionStage2.Value = (decimal) (double) parameter.Value;
                        break;
                    case "Stage2 Modify Count":
                        nudModifyCountStage2.Value = (int) parameter.Value;
                        break;
                    case "Stage2 Seccond To Modify":
                        nudSeccondToModifyStage2.Value = (int) parameter.Value;
                        break;
                    case "Stage3 Price Type":
                        cbxPriceTypeStage3.Text = ((PriceType) (int) parameter.Value).ToString();
                        break;
                    case "Stage3 Order Type":
                        cbxOrderTypeStage3.Text = ((SlicedOrderType) (int) parameter.Value).ToString();
                        break;
                    case "Stage3 Offset Tick":
                        nudOffsetTickStage3.Value = (int) parameter.Value;
                        break;
                    case "Stage3 Market Protection Percntage":
                        nudMarketProtectionStage3.Value = (decimal) (double) parameter.Value;
                        break;
                    case "Stage3 Modify Count":
                        nudModifyCountStage3.Value = (int) parameter.Value;
                        break;
                    case "Stage3 Seccond To Modify":
                        nudSeccondToModifyStage3.Value = (int) parameter.Value;
                        break;
                }
            }
		}
	}
}
