/*
 * Presents an editing dialog for a running strategy instance: it loads the instance's named
 * parameters into controls, lets the user change the editable ones, and sends the whole parameter
 * array back through the strategy instance collection. Init must run first, because it fills the
 * order type, price type and template lists and stores the collection the save handler calls.
 * Later Text and SelectedItem assignments depend on those lists. ResetActiveStrategyInstance then
 * binds one instance, copying its parameters into a private array and showing them. While the
 * dialog is active, a refresh timer paints bid, ask, mid and last prices from the instrument's
 * market data container. Closing only hides the form, so the same object can be shown again for
 * another instance.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;

using CYTEVIO.Blitz.Strategy.POVX1;
using CYTEVIO.Blitz.Strategy.TWAPX1;
using CYTEVIO.Common.Helper;


namespace CYTEVIO.Blitz.StrategyPlugins.POVX1
{
    /// <summary>
    /// ParameterUserControl
    /// </summary>
    public partial class ChangeParameterUserControl : Form
    {
        #region Private Fields

        /// <summary>
        /// The _strategy instance collection
        /// </summary>
        private IStrategyInstanceCollection _strategyInstanceCollection;

        /// <summary>
        /// The runtime property info
        /// </summary>
        private IStrategyInstanceRuntimePropertyInfo _strategyInstanceRuntimePropertyInfo = null;

        /// <summary>
        /// The client market data container
        /// </summary>
        private IClientMarketDataContainer _clientMarketDataContainer = null;

        /// <summary>
        /// The _selected instrument
        /// </summary>
        private InstrumentInfo.Instrument _selectedInstrument = null;

        /// <summary>
        /// The strategy parameters array
        /// </summary>
        private StrategyParameterInfo[] _strategyParametersArray = null;

        /// <summary>
        /// The _strategy instance information
        /// </summary>
        private StrategyInstanceInfo _strategyInstanceInfo;

        #endregion

        #region CTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeParameterUserControl" /> class.
        /// </summary>
        public ChangeParameterUserControl()
        {
            // Only builds the designer controls and wires their handlers; every data field stays
            // null until Init and ResetActiveStrategyInstance run, which is why the timer and save
            // handler test for null first.
            InitializeComponent();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Activated" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnActivated(EventArgs e)
        {
            // Starts the price refresh whenever the window gains focus; OnClosing switches it off
            // again, so prices are polled only while the dialog is in use.
            timerRefresh.Enabled = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Overrides the OnClosing event
        /// </summary>
        ///<param name="e">CancelEvent Args</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Stopping the timer first keeps ticks from repainting labels on a form that is about
            // to be hidden.
            timerRefresh.Enabled = false;
            // Cancelling the close and hiding instead keeps this form object, with its filled
            // combo boxes and wired handlers, alive for reuse; the Close calls from a successful
            // save and from Cancel both end up here.
            e.Cancel = true;
            Hide();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the specified strategy instance collection.
        /// </summary>
        /// <param name="strategyInstanceCollection">The strategy instance collection.</param>
        public void Init(IStrategyInstanceCollection strategyInstanceCollection)
        {
            // Checked before any control is touched, so a null argument leaves the combo boxes
            // empty and the collection unset.
            if (strategyInstanceCollection == null)
                throw new ArgumentNullException("strategyInstanceCollection");

            // The lists must exist before any parameter is shown, because the display code selects
            // stage items by their enum names.
            FillOrderTypeCombobox();
            FillPriceTypeCombobox();

            // Attached before the template list is filled, so the SelectedIndex = 0 inside
            // FillAvailableTemplatesCombobox already raises it and loads the first listed template
            // into all three stage groups.
            cbxTemplate.SelectedIndexChanged += OnTemplateChanged;
            FillAvailableTemplatesCombobox();
            // Stored last; the save handler calls ChangeStrategyInstanceParameter on it, so saving
            // needs Init to have run.
            _strategyInstanceCollection = strategyInstanceCollection;
        }

        /// <summary>
        /// Resets the active strategy instance.
        /// </summary>
        /// <param name="strategyInstanceRuntimePropertyInfo">The strategy instance runtime property information.</param>
        /// <exception cref="ArgumentNullException">strategyInstanceRuntimePropertyInfo</exception>
        public void ResetActiveStrategyInstance(IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            if (strategyInstanceRuntimePropertyInfo == null)
                throw new ArgumentNullException("strategyInstanceRuntimePropertyInfo");

            // Both the instance info and the runtime info are replaced on every call, so the
            // dialog reflects the most recently passed instance.
            _strategyInstanceInfo = strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo;
            _strategyInstanceRuntimePropertyInfo = strategyInstanceRuntimePropertyInfo;
            // The instrument stored under the "IV" key supplies the tick size and display decimals
            // used by the ceiling price box and the price labels.
            _selectedInstrument = _strategyInstanceRuntimePropertyInfo.GetInstrument("IV");
            // Looked up once per bound instance; timerRefresh_Tick reads its prices on every tick.
            _clientMarketDataContainer = ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(_selectedInstrument.InstrumentID);

            Text = "Change Parameter - " + _strategyInstanceInfo.InstanceName;

            // Edits are written into this separate array of Clone() results, not into
            // StrategyParameters itself, and only this array is sent by the save handler.
            _strategyParametersArray = new StrategyParameterInfo[_strategyInstanceInfo.StrategyParameters.Length];
            for (int i = 0; i < _strategyInstanceInfo.StrategyParameters.Length; i++)
                _strategyParametersArray[i] = _strategyInstanceInfo.StrategyParameters[i].Clone();

            // One arrow click moves the ceiling price by one tick; with a tick size of 0.05,
            // 100.00 steps to 100.05.
            nudCeilingPrice.Increment = (decimal) _selectedInstrument.TickSize;

            // Called last because it reads both the new parameter array and _strategyInstanceInfo
            // set above.
            UpdateUserInterfaceFromParameter();
        }

        /// <summary>
        /// Updates the user interface from parameter.
        /// </summary>
        private void UpdateUserInterfaceFromParameter()
        {
            // Nothing to show before an instance has been bound.
            if (_strategyParametersArray == null) return;

            // The first entry named "Strategy Type" decides whether the POV group is editable; if
            // the array has no such entry, indexing [0] throws IndexOutOfRangeException.
            var strategy = _strategyParametersArray.Where(iterator => iterator.Name == "Strategy Type").ToArray();
            if (strategy != null)
            {
                var strategyType = strategy[0];
                // For POV the volume percentage and both volume check boxes are switched on; any
                // other strategy type disables them.
                if ((StrategyType) strategyType.Value == StrategyType.POV)
                {
                    grpPOVParameters.Enabled = true;

                    nudPOV.Enabled = true;

                    chkIncludeFullDayVol.Enabled = true;
                    chkIncludeOwnVol.Enabled = true;
                }
                else
                {
                    chkIncludeFullDayVol.Enabled = false;
                    chkIncludeOwnVol.Enabled = false;

                    // Disabling the GroupBox also disables every control inside it, including
                    // nudPOV, which is not set individually in this branch.
                    grpPOVParameters.Enabled = false;
                }
            }

            // Each parameter is matched by its exact name string; the save handler uses the same
            // strings, so renaming a name on one side only would drop that field from the round
            // trip.
            foreach (var parameter in _strategyParametersArray)
            {
                switch (parameter.Name)
                {
                    case "Activate Profiling":
                        // A boxed value must be unboxed as its exact type, so a parameter stored
                        // as anything other than bool throws InvalidCastException here.
                        chkActivateProfiling.Checked = (bool) parameter.Value;
                        break;

                    case "Order Routing Enabled":
                        chkEnableOrderRouting.Checked = (bool) parameter.Value;
                        break;

                    case "Entry Order Side":
                        // A boxed int can only be unboxed as int, so it is unboxed first, then
                        // narrowed to ushort and converted to OrderSide.
                        var iSide = (OrderSide) (ushort) (int) parameter.Value;
                        txtOrderSide.Text = iSide.ToString();
                        // The form's own background shows the side: blue for BUY and tomato red
                        // for any other side.
                        if (iSide == OrderSide.BUY)
                            BackColor = Color.DeepSkyBlue;
                        else
                            BackColor = Color.Tomato;
                        break;

                    case "Entry Order Qty":
                        // nudQty is disabled in the designer and has no case in the save handler,
                        // so quantity is display only; a value outside 0 to 1,000,000 makes the
                        // Value setter throw ArgumentOutOfRangeException.
                        nudQty.Value = (int) parameter.Value;
                        break;

                    case "Start Time":
                        // The stored int is turned into a time by DateHelper.ToDateTimeEpoch; the
                        // pickers show only HH:mm:ss and are disabled, so start and end times
                        // cannot be edited here.
                        dtpStartTime.Value = DateHelper.ToDateTimeEpoch((int)parameter.Value);
                        break;

                    case "End Time":
                        dtpEndTime.Value = DateHelper.ToDateTimeEpoch((int)parameter.Value);
                        break;

                    case "Slice Time Out Seconds":
                        // Display only: the box is disabled and the save handler has no case for
                        // this name; its range is 1 to 10000 seconds.
                        nudSlicedTimeout.Value = (int)parameter.Value;
                        break;

                    case "MaxPerOrderQuantity":
                        // nudThresholdQty is disabled, yet the save handler still writes its value
                        // back, so the loaded number goes back unchanged.
                        nudThresholdQty.Value = (int)parameter.Value;
                        break;

                    // When the selection really changes, SelectedIndexChanged runs
                    // OnTemplateChanged, which overwrites all stage controls with that template's
                    // values. Stage parameters later in the array then overwrite those again, so
                    // the final stage values depend on where "Template" sits in the array.
                    case "Template":
                        // Stored codes map to list entries 0 DEFAULT, 1 NORMAL, 2 PASSIVE, 3
                        // AGRRESIVE; any other code leaves the current selection as it is.
                        var template = (int) parameter.Value;
                        if (template == 0)
                        {
                            cbxTemplate.SelectedItem = "DEFAULT";
                        }
                        else if (template == 1)
                        {
                            cbxTemplate.SelectedItem = "NORMAL";
                        }
                        else if (template == 2)
                        {
                            cbxTemplate.SelectedItem = "PASSIVE";
                        }
                        else if (template == 3)
                        {
                            cbxTemplate.SelectedItem = "AGRRESIVE";
                        }
                        break;

                    case "Percentage Of Volume":
                        // The boxed double is unboxed as double before converting to decimal;
                        // nudPOV keeps the NumericUpDown default range of 0 to 100, so a value
                        // outside it throws from the Value setter.
                        nudPOV.Value = (decimal) (double) parameter.Value;
                        break;

                    case "Include Own Volume":
                        chkIncludeOwnVol.Checked = (bool) parameter.Value;
                        break;

                    case "Include Full Day Volume":
                        chkIncludeFullDayVol.Checked = (bool) parameter.Value;
                        break;

                    case "Max Open Slice":
                        // nudMaxOpenSliced has a minimum of 1 and the default maximum of 100, so a
                        // stored 0 or 101 throws ArgumentOutOfRangeException.
                        nudMaxOpenSliced.Value = (int) parameter.Value;
                        break;

                    case "CeilingPrice":
                        // The ceiling price box accepts 0 to 100000 with two decimal places.
                        nudCeilingPrice.Value = (decimal) (double) parameter.Value;
                        break;

                    case "Stage1 Price Type":
                        // The stored int is converted to its PriceType name; because the list
                        // holds enum values, assigning that name to Text selects the matching
                        // item.
                        cbxPriceTypeStage1.Text = ((PriceType) (int) parameter.Value).ToString();
                        break;

                    case "Stage1 Order Type":
                        // Changing the selected order type raises SelectedValueChanged, so the
                        // stage's market protection box is enabled or disabled as a side effect of
                        // loading.
                        cbxOrderTypeStage1.Text = ((SlicedOrderType) (int) parameter.Value).ToString();
                        break;

                    case "Stage1 Offset Tick":
                        // The offset box runs from -100 up to the default maximum of 100, so an
                        // offset can move in either direction.
                        nudOffsetTickStage1.Value = (int) parameter.Value;
                        break;

                    case "Stage1 Market Protection Percntage":
                        // Same double-to-decimal unboxing as the volume percentage; two decimal
                        // places and the default 0 to 100 range.
                        nudMarketProtectionStage1.Value = (decimal) (double) parameter.Value;
                        break;

                    case "Stage1 Modify Count":
                        // Modify count accepts 1 to 25.
                        nudModifyCountStage1.Value = (int) parameter.Value;
                        break;

                    case "Stage1 Seccond To Modify":
                        // Modify interval accepts 1 to 10 seconds.
                        nudSeccondToModifyStage1.Value = (int) parameter.Value;
                        break;

                    // The Stage2 and Stage3 cases repeat the Stage1 conversions and ranges, each
                    // feeding its own group box.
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

                    default:
                        // Every name without a case, such as "Strategy Type", lands here, so the
                        // client text is rebuilt once for each unmatched parameter as first name,
                        // last name and client ID in brackets.
                        var clientInfo = ClientRepositoryManager.Instance.Clients.GetClientInfo(_strategyInstanceInfo.ClientID);
                        txtClientID.Text = string.Format("{0} {1} ({2})", clientInfo.FirstName, clientInfo.LastName,
                            _strategyInstanceInfo.ClientID);
                        break;
                }
            }
        }

        /// <summary>
        /// Called when changeOrderParameter button clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnbtnChangeParameterClicked(object sender, EventArgs e)
        {
            // Without a bound instance there is nothing to write back or send.
            if (_strategyParametersArray == null) return;

            var maxOpenSlice = (int) nudMaxOpenSliced.Value;
            var ceilingPrice = (double) nudCeilingPrice.Value;

            var strategy = _strategyParametersArray.Where(iterator => iterator.Name == "Strategy Type").ToArray();
            if (strategy != null)
            {
                var strategyType = strategy[0];
            }

            var PriceType1 = (PriceType) Enum.Parse(typeof(PriceType), cbxPriceTypeStage1.Text);
            var SlicedOrderType1 = (SlicedOrderType) Enum.Parse(typeof(SlicedOrderType), cbxOrderTypeStage1.Text);
            var OffsetTicks1 = (int) nudOffsetTickStage1.Value;
            var MarketProtectionPercentage1 = (double) nudMarketProtectionStage1.Value;
            var ModifyCount1 = (int) nudModifyCountStage1.Value;
            var SecondToModify1 = (int) nudSeccondToModifyStage1.Value;


            var PriceType2 = (PriceType) Enum.Parse(typeof(PriceType), cbxPriceTypeStage2.Text);
            var SlicedOrderType2 = (SlicedOrderType) Enum.Parse(typeof(SlicedOrderType), cbxOrderTypeStage2.Text);
            var OffsetTicks2 = (int) nudOffsetTickStage2.Value;
            var MarketProtectionPercentage2 = (double) nudMarketProtectionStage2.Value;
            var ModifyCount2 = (int) nudModifyCountStage2.Value;
            var SecondToModify2 = (int) nudSeccondToModifyStage3.Value;


            var PriceType3 = (PriceType) Enum.Parse(typeof(PriceType), cbxPriceTypeStage3.Text);
            var SlicedOrderType3 = (SlicedOrderType) Enum.Parse(typeof(SlicedOrderType), cbxOrderTypeStage3.Text);
            var OffsetTicks3 = (int) nudOffsetTickStage3.Value;
            var MarketProtectionPercentage3 = (double) nudMarketProtectionStage3.Value;
            var ModifyCount3 = (int) nudModifyCountStage3.Value;
            var SecondToModify3 = (int) nudSeccondToModifyStage3.Value;


            // Control values are written back into the same array by name; parameters with no case
            // here (side, quantity, start and end time, slice time out, template, strategy type)
            // keep the values they held when loaded.
            foreach (var parameter in _strategyParametersArray)
            {
                switch (parameter.Name)
                {
                    case "Activate Profiling":
                        parameter.Value = chkActivateProfiling.Checked;
                        break;

                    case "Order Routing Enabled":
                        parameter.Value = chkEnableOrderRouting.Checked;
                        break;

                    case "Include Full Day Volume":
                        parameter.Value = chkIncludeFullDayVol.Checked;
                        break;

                    case "Include Own Volume":
                        parameter.Value = chkIncludeOwnVol.Checked;
                        break;

                    case "Percentage Of Volume":
                        // Decimal box values are stored as double so the next load can unbox them
                        // with the (double) cast the display code uses.
                        parameter.Value = (double) nudPOV.Value;
                        break;

                    case "MaxPerOrderQuantity":
                        parameter.Value = (int) nudThresholdQty.Value;
                        break;

                    case "Max Open Slice":
                        // Stored as int so the display code's (int) unboxing succeeds on the next
                        // load.
                        parameter.Value = (int) nudMaxOpenSliced.Value;
                        break;

                    case "CeilingPrice":
                        // The ceiling price is stored as a double, matching the cast in the display
                        // code.
                        parameter.Value = (double) nudCeilingPrice.Value;
                        break;

                    case "Stage1 Price Type":
                        // Parses the displayed name back into the enum and stores its integer, the
                        // same form the display code reads with (int); a Text that is not a member
                        // name makes Enum.Parse throw ArgumentException.
                        parameter.Value = (int) (PriceType) Enum.Parse(typeof(PriceType), cbxPriceTypeStage1.Text);
                        break;

                    case "Stage1 Order Type":
                        parameter.Value = (int) (SlicedOrderType) Enum.Parse(typeof(SlicedOrderType),
                            cbxOrderTypeStage1.Text);
                        break;

                    case "Stage1 Offset Tick":
                        parameter.Value = (int) nudOffsetTickStage1.Value;
                        break;

                    case "Stage1 Market Protection Percntage":
                        parameter.Value = (double) nudMarketProtectionStage1.Value;
                        break;

                    case "Stage1 Modify Count":
                        parameter.Value = (int) nudModifyCountStage1.Value;
                        break;

                    case "Stage1 Seccond To Modify":
                        parameter.Value = (int) nudSeccondToModifyStage1.Value;
                        break;

                    case "Stage2 Price Type":
                        parameter.Value = (int) (PriceType) Enum.Parse(typeof(PriceType), cbxPriceTypeStage2.Text);
                        break;

                    case "Stage2 Order Type":
                        parameter.Value = (int) (SlicedOrderType) Enum.Parse(typeof(SlicedOrderType),
                            cbxOrderTypeStage2.Text);
                        break;

                    case "Stage2 Offset Tick":
                        parameter.Value = (int) nudOffsetTickStage2.Value;
                        break;

                    case "Stage2 Market Protection Percntage":
                        parameter.Value = (double) nudMarketProtectionStage2.Value;
                        break;

                    case "Stage2 Modify Count":
                        parameter.Value = (int) nudModifyCountStage2.Value;
                        break;

                    case "Stage2 Seccond To Modify":
                        parameter.Value = (int) nudSeccondToModifyStage2.Value;
                        break;

                    case "Stage3 Price Type":
                        parameter.Value = (int) (PriceType) Enum.Parse(typeof(PriceType), cbxPriceTypeStage3.Text);
                        break;

                    case "Stage3 Order Type":
                        parameter.Value = (int) (SlicedOrderType) Enum.Parse(typeof(SlicedOrderType),
                            cbxOrderTypeStage3.Text);
                        break;

                    case "Stage3 Offset Tick":
                        parameter.Value = (int) nudOffsetTickStage3.Value;
                        break;

                    case "Stage3 Market Protection Percntage":
                        parameter.Value = (double) nudMarketProtectionStage3.Value;
                        break;

                    case "Stage3 Modify Count":
                        parameter.Value = (int) nudModifyCountStage3.Value;
                        break;

                    case "Stage3 Seccond To Modify":
                        parameter.Value = (int) nudSeccondToModifyStage3.Value;
                        break;

                }
            }

            // ChangeStrategyInstanceParameter fills this through ref when it reports failure; it
            // is then shown to the user.
            string errorClientToServerMessage = string.Empty;

            // Change parameter..
            if (
                !_strategyInstanceCollection.ChangeStrategyInstanceParameter(_strategyInstanceInfo.StrategyInstanceID,
                    _strategyParametersArray, ref errorClientToServerMessage))
            {
                // On failure the dialog stays open with the edited values, so the user can adjust
                // them and try again.
                MessageBox.Show(errorClientToServerMessage, @"Parameter Change Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            else
            {
                // Success goes through Close, which OnClosing turns into Hide.
                Close();
            }
        }

        /// <summary>
        /// Btn Cancel  clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnButtonCancelClicked(object sender, EventArgs e)
        {
            // Nothing is sent; the parameter array stays untouched because only the save handler
            // writes into it, and the next ResetActiveStrategyInstance reloads both the array and
            // the controls.
            Close();
        }

        /// <summary>
        /// Refresh timer tick.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            // Until a container is bound, all four labels fall back to their Tag templates.
            if (_clientMarketDataContainer != null)
            {
                // NaN marks a missing price. The label then shows its raw Tag format string, such
                // as "Bid : {0}", instead of a number. Keeping the format in Tag lets the text be
                // rebuilt on every tick.
                if (double.IsNaN(_clientMarketDataContainer.BestBidPrice))
                    lblBid.Text = lblBid.Tag.ToString();
                else
                    lblBid.Text = string.Format(lblBid.Tag.ToString(),
                        _clientMarketDataContainer.BestBidPrice.RoundToWholeTick(_selectedInstrument.TickSize, _selectedInstrument.DecimalDisplace));

                if (double.IsNaN(_clientMarketDataContainer.BestAskPrice))
                    lblAsk.Text = lblAsk.Tag.ToString();
                else
                    lblAsk.Text = string.Format(lblAsk.Tag.ToString(),
                        _clientMarketDataContainer.BestAskPrice.RoundToWholeTick(_selectedInstrument.TickSize, _selectedInstrument.DecimalDisplace));

                // Mid needs both sides; for example, a bid of 100.00 and an ask of 100.10 average
                // to 100.05 before RoundToWholeTick applies the instrument's tick size and
                // DecimalDisplace.
                if (double.IsNaN(_clientMarketDataContainer.BestBidPrice) ||
                    double.IsNaN(_clientMarketDataContainer.BestAskPrice))
                    lblMid.Text = lblMid.Tag.ToString();
                else
                    lblMid.Text =
                        string.Format(lblMid.Tag.ToString(),
                            ((_clientMarketDataContainer.BestBidPrice + _clientMarketDataContainer.BestAskPrice)/2)
                                .RoundToWholeTick(_selectedInstrument.TickSize, _selectedInstrument.DecimalDisplace));

                // Last traded price follows the same NaN fallback as bid and ask.
                if (double.IsNaN(_clientMarketDataContainer.LastPrice))
                    lblLTP.Text = lblLTP.Tag.ToString();
                else
                    lblLTP.Text = string.Format(lblLTP.Tag.ToString(),
                        _clientMarketDataContainer.LastPrice.RoundToWholeTick(_selectedInstrument.TickSize, _selectedInstrument.DecimalDisplace));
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
        /// Copies all six settings of each stage from the selected template in TWAPTemplateManager,
        /// using the same parameter names the display and save code use. Only stage controls
        /// change; POV, ceiling price and the check boxes are left alone.
        /// </summary>
        private void OnTemplateChanged(object sender, EventArgs e)
        {
            // Read at event time; during FillAvailableTemplatesCombobox this is the first listed
            // template.
            var templateName = cbxTemplate.Text;

                // The template value is turned into a string and parsed as PriceType, which
                // accepts either a member name or a numeric string; its name then selects the
                // matching list item.
                cbxPriceTypeStage1.Text =
                    ((PriceType)
                        Enum.Parse(typeof (PriceType),
                            TWAPTemplateManager.Instance.GetValue(templateName, "Stage1 Price Type").ToString())).
                        ToString();
                cbxOrderTypeStage1.Text =
                    ((SlicedOrderType)
                        Enum.Parse(typeof (SlicedOrderType),
                            TWAPTemplateManager.Instance.GetValue(templateName, "Stage1 Order Type").ToString())).
                        ToString();
                // Convert.ToInt32 accepts any convertible template value, but the NumericUpDown
                // range still applies and an out-of-range result throws.
                nudOffsetTickStage1.Value =
                    Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, "Stage1 Offset Tick"));
                nudMarketProtectionStage1.Value =
                    Convert.ToDecimal(
                        TWAPTemplateManager.Instance.GetValue(templateName, "Stage1 Market Protection Percntage"));
                nudModifyCountStage1.Value =
                    Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, "Stage1 Modify Count"));
                nudSeccondToModifyStage1.Value =
                    Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, "Stage1 Seccond To Modify"));


                // Stage 2 and Stage 3 below follow the same lookups as Stage 1, each writing to
                // its own group's controls.
                cbxPriceTypeStage2.Text =
                    ((PriceType)
                        Enum.Parse(typeof (PriceType),
                            TWAPTemplateManager.Instance.GetValue(templateName, "Stage2 Price Type").ToString())).
                        ToString();
                cbxOrderTypeStage2.Text =
                    ((SlicedOrderType)
                        Enum.Parse(typeof (SlicedOrderType),
                            TWAPTemplateManager.Instance.GetValue(templateName, "Stage2 Order Type").ToString())).
                        ToString();
                nudOffsetTickStage2.Value =
                    Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, "Stage2 Offset Tick"));
                nudMarketProtectionStage2.Value =
                    Convert.ToDecimal(
                        TWAPTemplateManager.Instance.GetValue(templateName, "Stage2 Market Protection Percntage"));
                nudModifyCountStage2.Value =
                    Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, "Stage2 Modify Count"));
                nudSeccondToModifyStage2.Value =
                    Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, "Stage2 Seccond To Modify"));


                cbxPriceTypeStage3.Text =
                    ((PriceType)
                        Enum.Parse(typeof (PriceType),
                            TWAPTemplateManager.Instance.GetValue(templateName, "Stage3 Price Type").ToString())).
                        ToString();
                cbxOrderTypeStage3.Text =
                    ((SlicedOrderType)
                        Enum.Parse(typeof (SlicedOrderType),
                            TWAPTemplateManager.Instance.GetValue(templateName, "Stage3 Order Type").ToString())).
                        ToString();
                nudOffsetTickStage3.Value =
                    Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, "Stage3 Offset Tick"));
                nudMarketProtectionStage3.Value =
                    Convert.ToDecimal(
                        TWAPTemplateManager.Instance.GetValue(templateName, "Stage3 Market Protection Percntage"));
                nudModifyCountStage3.Value =
                    Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, "Stage3 Modify Count"));
                nudSeccondToModifyStage3.Value =
                    Convert.ToInt32(TWAPTemplateManager.Instance.GetValue(templateName, "Stage3 Seccond To Modify"));
            

        }

        /// <summary>
        /// Adds the three order types in the same order for every stage; SelectedIndex 0 makes
        /// Limit the initial choice, and that selection change runs the stage's handler, which
        /// leaves market protection disabled.
        /// </summary>
        private void FillOrderTypeCombobox()
        {
            cbxOrderTypeStage1.Items.Add(SlicedOrderType.Limit);
            cbxOrderTypeStage1.Items.Add(SlicedOrderType.Market);
            cbxOrderTypeStage1.Items.Add(SlicedOrderType.IOC);
            cbxOrderTypeStage1.SelectedIndex = 0;

            cbxOrderTypeStage2.Items.Add(SlicedOrderType.Limit);
            cbxOrderTypeStage2.Items.Add(SlicedOrderType.Market);
            cbxOrderTypeStage2.Items.Add(SlicedOrderType.IOC);
            cbxOrderTypeStage2.SelectedIndex = 0;

            cbxOrderTypeStage3.Items.Add(SlicedOrderType.Limit);
            cbxOrderTypeStage3.Items.Add(SlicedOrderType.Market);
            cbxOrderTypeStage3.Items.Add(SlicedOrderType.IOC);
            cbxOrderTypeStage3.SelectedIndex = 0;
        }

        /// <summary>
        /// Five price types per stage, with TL selected first until parameters or a template
        /// replace it.
        /// </summary>
        private void FillPriceTypeCombobox()
        {
            cbxPriceTypeStage1.Items.Add(PriceType.TL);
            cbxPriceTypeStage1.Items.Add(PriceType.CTL);
            cbxPriceTypeStage1.Items.Add(PriceType.LTP);
            cbxPriceTypeStage1.Items.Add(PriceType.MID);
            cbxPriceTypeStage1.Items.Add(PriceType.MKTATP);
            cbxPriceTypeStage1.SelectedIndex = 0;

            cbxPriceTypeStage2.Items.Add(PriceType.TL);
            cbxPriceTypeStage2.Items.Add(PriceType.CTL);
            cbxPriceTypeStage2.Items.Add(PriceType.LTP);
            cbxPriceTypeStage2.Items.Add(PriceType.MID);
            cbxPriceTypeStage2.Items.Add(PriceType.MKTATP);
            cbxPriceTypeStage2.SelectedIndex = 0;

            cbxPriceTypeStage3.Items.Add(PriceType.TL);
            cbxPriceTypeStage3.Items.Add(PriceType.CTL);
            cbxPriceTypeStage3.Items.Add(PriceType.LTP);
            cbxPriceTypeStage3.Items.Add(PriceType.MID);
            cbxPriceTypeStage3.Items.Add(PriceType.MKTATP);
            cbxPriceTypeStage3.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists the templates from TWAPTemplateManager except the one named "DEFAULT"; Clear stops
        /// a repeated call from duplicating entries, and SelectedIndex = 0 throws
        /// ArgumentOutOfRangeException if no other template exists.
        /// </summary>
        private void FillAvailableTemplatesCombobox()
        {
            var listTemplate = TWAPTemplateManager.Instance.GetAvailableTemplates();
            cbxTemplate.Items.Clear();
            foreach (var template in listTemplate)
            {
                if (template.Equals("DEFAULT"))
                    continue;
                cbxTemplate.Items.Add(template);
            }
            cbxTemplate.SelectedIndex = 0;
        }

        /// <summary>
        /// Market protection applies only to Market orders; choosing Limit or IOC disables this
        /// stage's protection box. The cast holds because only SlicedOrderType values are added to
        /// the list.
        /// </summary>
        private void cbxOrderTypeStage1_ValueMemberChanged(object sender, EventArgs e)
        {
            if ((SlicedOrderType) cbxOrderTypeStage1.SelectedItem == SlicedOrderType.Market)
                nudMarketProtectionStage1.Enabled = true;
            else
                nudMarketProtectionStage1.Enabled = false;
        }

        /// <summary>
        /// Same rule as the Stage 1 handler, applied to the Stage 2 box.
        /// </summary>
        private void cbxOrderTypeStage2_ValueMemberChanged(object sender, EventArgs e)
        {
            if ((SlicedOrderType) cbxOrderTypeStage2.SelectedItem == SlicedOrderType.Market)
                nudMarketProtectionStage2.Enabled = true;
            else
                nudMarketProtectionStage2.Enabled = false;
        }

        /// <summary>
        /// Same rule as the Stage 1 handler, applied to the Stage 3 box.
        /// </summary>
        private void cbxOrderTypeStage3_ValueMemberChanged(object sender, EventArgs e)
        {
            if ((SlicedOrderType) cbxOrderTypeStage3.SelectedItem == SlicedOrderType.Market)
                nudMarketProtectionStage3.Enabled = true;
            else
                nudMarketProtectionStage3.Enabled = false;
        }

        /// <summary>
        /// Shared Enter handler for the numeric boxes: it selects the whole text so typing replaces
        /// the value instead of inserting into it.
        /// </summary>
        private void OnNumericUpDownEnter(object sender, EventArgs e)
        {
            var iSender = (NumericUpDown) sender;
            if (iSender == null) return;
            iSender.Select();
            // Select(0, length) highlights every character of the displayed value.
            iSender.Select(0, iSender.Text.Length);
        }

        /// <summary>
        /// Updates the user interface from the given strategy parameters.
        /// </summary>
        /// <param name="strategyParametersArray">The strategy parameters.</param>
        /// <param name="strategyInstanceInfo">The strategy instance information.</param>
        public void UpdateUIFromSignalWatch(StrategyParameterInfo[] strategyParametersArray, StrategyInstanceInfo strategyInstanceInfo)
        {
            // Keeps the caller's array itself, with no copy, so a later save writes control values
            // into the caller's parameter objects; the instrument and market data container are
            // left as they were.
            _strategyParametersArray = strategyParametersArray;
            _strategyInstanceInfo = strategyInstanceInfo;

            // Same POV enable rule as UpdateUserInterfaceFromParameter, including the
            // IndexOutOfRangeException when no "Strategy Type" entry exists.
            var strategy = _strategyParametersArray.Where(iterator => iterator.Name == "Strategy Type").ToArray();
            if (strategy != null)
            {
                var strategyType = strategy[0];
                if ((StrategyType)strategyType.Value == StrategyType.POV)
                {
                    grpPOVParameters.Enabled = true;

                    nudPOV.Enabled = true;

                    chkIncludeFullDayVol.Enabled = true;
                    chkIncludeOwnVol.Enabled = true;
                }
                else
                {
                    chkIncludeFullDayVol.Enabled = false;
                    chkIncludeOwnVol.Enabled = false;

                    grpPOVParameters.Enabled = false;
                }
            }

            // Handles only a subset of names; side, quantity, times, slice time out, max per order
            // quantity and template are not refreshed, and unmatched names are skipped without
            // touching the client text.
            foreach (var parameter in _strategyParametersArray)
            {
                switch (parameter.Name)
                {
                    case "Activate Profiling":
                        chkActivateProfiling.Checked = (bool)parameter.Value;
                        break;

                    case "Order Routing Enabled":
                        chkEnableOrderRouting.Checked = (bool)parameter.Value;
                        break;

                    case "Percentage Of Volume":
                        // Same double-to-decimal unboxing and default 0 to 100 range as the other
                        // display method.
                        nudPOV.Value = (decimal)(double)parameter.Value;
                        break;

                    case "Include Own Volume":
                        chkIncludeOwnVol.Checked = (bool)parameter.Value;
                        break;

                    case "Include Full Day Volume":
                        chkIncludeFullDayVol.Checked = (bool)parameter.Value;
                        break;

                    case "Max Open Slice":
                        nudMaxOpenSliced.Value = (int)parameter.Value;
                        break;

                    case "CeilingPrice":
                        nudCeilingPrice.Value = (decimal)(double)parameter.Value;
                        break;

                    case "Stage1 Price Type":
                        cbxPriceTypeStage1.Text = ((PriceType)(int)parameter.Value).ToString();
                        break;

                    case "Stage1 Order Type":
                        // As in the other display method, changing the order type here toggles the
                        // stage's market protection box through its handler.
                        cbxOrderTypeStage1.Text = ((SlicedOrderType)(int)parameter.Value).ToString();
                        break;

                    case "Stage1 Offset Tick":
                        nudOffsetTickStage1.Value = (int)parameter.Value;
                        break;

                    case "Stage1 Market Protection Percntage":
                        nudMarketProtectionStage1.Value = (decimal)(double)parameter.Value;
                        break;

                    case "Stage1 Modify Count":
                        nudModifyCountStage1.Value = (int)parameter.Value;
                        break;

                    case "Stage1 Seccond To Modify":
                        nudSeccondToModifyStage1.Value = (int)parameter.Value;
                        break;

                    case "Stage2 Price Type":
                        cbxPriceTypeStage2.Text = ((PriceType)(int)parameter.Value).ToString();
                        break;

                    case "Stage2 Order Type":
                        cbxOrderTypeStage2.Text = ((SlicedOrderType)(int)parameter.Value).ToString();
                        break;

                    case "Stage2 Offset Tick":
                        nudOffsetTickStage2.Value = (int)parameter.Value;
                        break;

                    case "Stage2 Market Protection Percntage":
                        nudMarketProtectionStage2.Value = (decimal)(double)parameter.Value;
                        break;

                    case "Stage2 Modify Count":
                        nudModifyCountStage2.Value = (int)parameter.Value;
                        break;

                    case "Stage2 Seccond To Modify":
                        nudSeccondToModifyStage2.Value = (int)parameter.Value;
                        break;

                    case "Stage3 Price Type":
                        cbxPriceTypeStage3.Text = ((PriceType)(int)parameter.Value).ToString();
                        break;

                    case "Stage3 Order Type":
                        cbxOrderTypeStage3.Text = ((SlicedOrderType)(int)parameter.Value).ToString();
                        break;

                    case "Stage3 Offset Tick":
                        nudOffsetTickStage3.Value = (int)parameter.Value;
                        break;

                    case "Stage3 Market Protection Percntage":
                        nudMarketProtectionStage3.Value = (decimal)(double)parameter.Value;
                        break;

                    case "Stage3 Modify Count":
                        nudModifyCountStage3.Value = (int)parameter.Value;
                        break;

                    case "Stage3 Seccond To Modify":
                        nudSeccondToModifyStage3.Value = (int)parameter.Value;
                        break;

                }
            }
        }

        #endregion

        /// <summary>
        /// The designer wires this Load handler, but it does nothing; all setup happens in Init and
        /// ResetActiveStrategyInstance.
        /// </summary>
        private void ChangeParameterUserControl_Load(object sender, EventArgs e)
        {

        }
    }
}
