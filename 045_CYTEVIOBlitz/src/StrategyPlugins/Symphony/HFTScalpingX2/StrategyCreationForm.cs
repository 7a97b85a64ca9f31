/*
 * Builds a dialog for one strategy type in which the user narrows an instrument through chained
 * selectors (exchange segment, instrument type, symbol, expiry, strike, call or put) and enters
 * scalping, jobbing, reset, jump, timing and client settings. Init must run after construction: it
 * loads the choices from ClientRepositoryManager and subscribes the chained SelectedIndexChanged
 * handlers. Each handler reads the candidate array that FillSymbolList stores in cbxInstrument.Tag
 * and narrows it until exactly one instrument matches, which is then kept in _selectedInstrument.
 * The instance name is rebuilt from pair ID, that instrument, order side and client whenever those
 * change. Create checks the selection, the name, the leg-1 instrument and the order side.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Common.Lib;
using CYTEVIO.Base.Common;

namespace CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTScalpingX2
{
    /// <summary>
    /// Modal-style form that hides instead of closing, so one instance keeps its selectors and
    /// entered values between showings.
    /// </summary>
    internal class StrategyCreationForm : Syncfusion.Windows.Forms.Office2007Form
    {
        /// <summary>
        /// Strategy whose name goes into the title and whose ConstantID Init uses to look up the
        /// instance collection.
        /// </summary>
        StrategyInfo _strategyInfo = null;
        /// <summary>
        /// Filled by Init from the client repository for this strategy's ConstantID; stays null
        /// until Init runs.
        /// </summary>
        IStrategyInstanceCollection _strategyInstanceCollection = null;
        /// <summary>
        /// Kept as given to the constructor; nothing else in this class reads it.
        /// </summary>
        ICustomizationHandler _customizationHandler = null;

        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxOrderSideLeg2;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxOrderSideLeg1;
        private Button btnCreate;
        private Label lblErrorText;
        private Label label18;
        private TextBox txtInstanceName;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label2;
        private NumericUpDown nudScalpingEntryPer;
        private Label label3;
        private NumericUpDown nudScalpSLPer;
        private NumericUpDown nudJobbingProfit;
        private NumericUpDown nudJobbingSLPer;
        private NumericUpDown nudJobbingEntryPer;
        private Label label6;
        private Label label5;
        private Label label4;
        private GroupBox groupBox3;
        private Label label8;
        private Label label7;
        private NumericUpDown nudFailureCount;
        private NumericUpDown nudMaxOpenPosition;
        private TextBox txtSquareOffTime;
        private Label label9;
        private Label label10;
        private Label label11;
        private ComboBox cbxOrderSide;
        private GroupBox groupBox4;
        private Button btnSetSelectedInstrumentLeg1;
        private Label label14;
        private TextBox txtLeg1Instrument;
        private Label label12;
        private Label label15;
        private Label label16;
        private ComboBox cbxExchangeSegment;
        private RadioButton rdbPut;
        private Label label17;
        private Label label19;
        private ComboBox cbxExpiry;
        private RadioButton rdbCall;
        private ComboBox cbxInstrument;
        private ComboBox cbxInstrumentType;
        private Label label20;
        private ComboBox cbxStrike;
        private Label label21;
        /// <summary>
        /// Changed only through SetInstrumentInternal. It is null whenever the current selectors do
        /// not pick out exactly one instrument. The Create button and the leg-1 Set button both
        /// test it.
        /// </summary>
        private InstrumentInfo.Instrument _selectedInstrument = null;
        private CheckBox chkActivateProfiling;
        private CheckBox chkOrderRouting;
        private Label label1;
        private NumericUpDown nudPairID;
        private GroupBox groupBox5;
        private Label label13;
        private Label label22;
        private NumericUpDown nudJumpTrigger;
        private NumericUpDown nudJumpPriceDiff;
        private NumericUpDown nudEntryDiffFromTrigger;
        private Label label23;
        private Label label24;
        private TextBox txtStartTime;
        private CheckBox chkJobbingWithoutScalping;
        private ComboBox cbxClientID;
        private Label label25;
        private NumericUpDown nudScalperLastSL;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent has to run before the title and error label are touched, because it
        /// creates lblErrorText. Clearing the label removes the designer's placeholder text. Data
        /// loading is left to Init.
        /// </summary>
        public StrategyCreationForm(StrategyInfo strategyInfo, ICustomizationHandler customizationHandler)
        {

            _strategyInfo = strategyInfo;
            _customizationHandler = customizationHandler;
            InitializeComponent();
            this.Text = "Create Strategy Instance of [" + _strategyInfo.Name + "]";
            lblErrorText.Text = string.Empty;
        }

        /// <summary>
        /// Cancelling the close and hiding the window keeps this form object and its bound lists
        /// alive, so the owner can show it again without calling Init a second time.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            base.Hide();
        }

        /// <summary>
        /// Intended to run once per form. Handlers are added with += and FillOrderSideCbx appends
        /// items without clearing, so a second call would subscribe every handler twice and list
        /// Buy and Sell twice.
        /// </summary>
        public void Init()
        {
            _strategyInstanceCollection = ClientRepositoryManager.Instance.Strategies.GetStrategyInstanceCollection(_strategyInfo.ConstantID);

            // The segment list is filled and its first entry selected before its handler is
            // attached, so that first selection does not yet trigger FillInstrumentType.
            InitializeExchangeSegmentCombobox();
            cbxExchangeSegment.SelectedIndexChanged += OnExchangeSegmentComboboxSelectedIndexChanged;
            // The type handler is attached before FillInstrumentType runs. When FillInstrumentType
            // selects index 0, this handler builds the symbol list, and FillInstrumentType then
            // builds it again itself.
            cbxInstrumentType.SelectedIndexChanged += OnInsrumentTypeComboboxSelectedIndexChanged;
            cbxInstrument.SelectedIndexChanged += OnInstrumentSelectedIndexChanged;
            cbxExpiry.SelectedIndexChanged += OnInstrumentExpirySelectedIndexChanged;
            cbxStrike.SelectedIndexChanged += OnInstrumentStrikeSelectedIndexChanged;
            rdbCall.CheckedChanged += OnInstrumentOptionTypeChanged;
            rdbPut.CheckedChanged += OnInstrumentOptionTypeChanged;
            // Starts the cascade once by hand: instrument types for the first segment, then
            // symbols, expiries and strikes for the first type.
            FillInstrumentType();


            FillOrderSideCbx();
            InitializeOrderSideSelectionCombobox();
            FillClientListCbx();
        }

        /// <summary>
        /// Offers only Buy and Sell, with Buy preselected. The designer wires this combo's
        /// SelectedValueChanged and TextChanged to UpdateInstanceName, so the preselection already
        /// refreshes the name.
        /// </summary>
        private void FillOrderSideCbx()
        {
            cbxOrderSide.Items.Add(OrderSide.Buy);
            cbxOrderSide.Items.Add(OrderSide.Sell);
            cbxOrderSide.SelectedIndex = 0;
        }

        #region FillClientListCbx
        /// <summary>
        /// Lists the clients assigned to the connected user and selects the first one. With no
        /// assigned clients the combo stays empty, its Text is empty, and the instance name then
        /// ends in "_".
        /// </summary>
        private void FillClientListCbx()
        {
            cbxClientID.Items.Clear();
            var clientList = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;
            foreach (var client in clientList)
            {
                cbxClientID.Items.Add(client);
            }
            if (cbxClientID.Items.Count > 0) cbxClientID.SelectedIndex = 0;
        }
        #endregion



        #region FillSymbolList
        /// <summary>
        /// Rebuilds the symbol list for the chosen segment and type, stores the matching
        /// instruments in cbxInstrument.Tag for the later handlers, and switches the expiry, strike
        /// and call/put controls on or off by type. Any exception is swallowed and leaves the lists
        /// as they were. For example, when no type is selected, unboxing the null SelectedItem to
        /// InstrumentType throws, and nothing further is rebuilt.
        /// </summary>
        private void FillSymbolList()
        {
            try
            {
                // No segment means nothing can be filtered, so the current lists are kept.
                if (cbxExchangeSegment.SelectedItem == null) return;
                ExchangeSegment selectedExchangeSegment = (ExchangeSegment)cbxExchangeSegment.SelectedItem;
                InstrumentType selectedInstrumentType = (InstrumentType)cbxInstrumentType.SelectedItem;
                // After this filter every element of availableInstruments has the selected type,
                // which is what makes the later casts to Futures or Options hold.
                var availableInstruments = ClientRepositoryManager.Instance.InstrumentContainer.AvailableInstrument.Where(instrument => instrument.ExchangeSegment == selectedExchangeSegment && instrument.InstrumentType == selectedInstrumentType).ToArray();
                // Several contracts that share one name, such as futures with different expiries,
                // collapse into a single symbol entry. Names are sorted with the default string
                // comparer.
                var instrumentNames = availableInstruments.Select(instrument => instrument.Name).Distinct().OrderBy(instrument => instrument).ToArray();
                // Tag is set before the new binding, because binding a non-empty array selects its
                // first item and fires OnInstrumentSelectedIndexChanged, which reads it. The
                // expiry and strike lists below are also built here from the fresh array.
                cbxInstrument.Tag = availableInstruments;
                // Clearing DataSource first drops the previous binding before the new array is
                // attached.
                cbxInstrument.DataSource = null;
                cbxInstrument.DataSource = instrumentNames;
                // This is the first bound name, or empty when no instrument matched. It decides
                // which expiries are listed below.
                string instrumentName = cbxInstrument.Text;
                switch (selectedInstrumentType)
                {
                    case InstrumentType.Futures:
                        {
                            cbxExpiry.Enabled = true;
                            cbxStrike.Enabled = false;
                            rdbCall.Enabled = false;
                            rdbPut.Enabled = false;
                            // Sorting on the ContractExpiration value before projecting to display
                            // strings keeps the expiry list in date order rather than text order.
                            // Distinct keeps the first occurrence of each string, so that order
                            // survives.
                            var expiryValues = availableInstruments.Where(instrument => instrument.Name == instrumentName).Select(instrument => (InstrumentInfo.Futures)instrument).OrderBy(instrment => instrment.ContractExpiration).Select(instrument => instrument.ContractExpirationString).Distinct().ToArray();
                            cbxExpiry.DataSource = null;
                            cbxExpiry.DataSource = expiryValues;
                            break;
                        }
                    case InstrumentType.Options:
                        {
                            cbxExpiry.Enabled = true;
                            cbxStrike.Enabled = true;
                            rdbCall.Enabled = true;
                            rdbPut.Enabled = true;
                            var optionInstruments = availableInstruments.Where(instrument => instrument.Name == instrumentName).Select(instrument => (InstrumentInfo.Options)instrument).ToArray();
                            var expiryValues = optionInstruments.OrderBy(instrment => instrment.ContractExpiration).Select(instrument => instrument.ContractExpirationString).Distinct().ToArray();
                            cbxExpiry.DataSource = null;
                            cbxExpiry.DataSource = expiryValues;
                            // Strikes span both option types for the shown expiry; the expiry
                            // handler rebuilds them when another expiry is picked.
                            var strikeValues = optionInstruments.Where(instrument => instrument.ContractExpirationString == cbxExpiry.Text).OrderBy(instrument => instrument.StrikePrice).Select(instrument => instrument.StrikePrice).Distinct().ToArray();
                            cbxStrike.DataSource = null;
                            cbxStrike.DataSource = strikeValues;
                            break;
                        }
                    // Spot, Index and Commodity have no expiry or strike. Their instrument is
                    // resolved from the symbol name alone in OnInstrumentSelectedIndexChanged.
                    case InstrumentType.Spot:
                        {
                            cbxExpiry.Enabled = false;
                            cbxStrike.Enabled = false;
                            rdbCall.Enabled = false;
                            rdbPut.Enabled = false;
                            break;
                        }
                    case InstrumentType.Index:
                        {
                            cbxExpiry.Enabled = false;
                            cbxStrike.Enabled = false;
                            rdbCall.Enabled = false;
                            rdbPut.Enabled = false;
                            break;
                        }
                    case InstrumentType.Commodity:
                        {
                            cbxExpiry.Enabled = false;
                            cbxStrike.Enabled = false;
                            rdbCall.Enabled = false;
                            rdbPut.Enabled = false;
                            break;
                        }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Lists only the ExchangeSegment values that are both in the server's
        /// ExchangeSegmentsToBeLoaded and allowed for the connected user, then selects the first.
        /// If none qualify, the list stays empty and every later fill returns early.
        /// </summary>
        private void InitializeExchangeSegmentCombobox()
        {
            try
            {
                cbxExchangeSegment.DropDownStyle = ComboBoxStyle.DropDownList;
                cbxExchangeSegment.Items.Clear();
                foreach (ExchangeSegment exchangeSegment in (ExchangeSegment[])Enum.GetValues(typeof(ExchangeSegment)))
                {
                    if (ClientRepositoryManager.Instance.SeverApplicationSettings.ExchangeSegmentsToBeLoaded.Contains(exchangeSegment) && ClientRepositoryManager.Instance.ConnectedUserInfo.IsExchangeSegmentAllowed(exchangeSegment)) cbxExchangeSegment.Items.Add(exchangeSegment);
                }
                if (cbxExchangeSegment.Items.Count > 0) cbxExchangeSegment.SelectedIndex = 0;
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Fills the type list with the enum values whose flags are set in the segment's
        /// supported-types mask, in enum declaration order. For example, a mask of Futures|Options
        /// lists just those two. It then selects the first type and rebuilds the symbols.
        /// </summary>
        private void FillInstrumentType()
        {
            try
            {
                cbxInstrumentType.DropDownStyle = ComboBoxStyle.DropDownList;
                cbxInstrumentType.Items.Clear();
                // The items were already cleared, so with no segment the type list is left empty.
                if (cbxExchangeSegment.SelectedItem == null) return;
                ExchangeSegment selectedExchangeSegment = (ExchangeSegment)cbxExchangeSegment.SelectedItem;
                InstrumentType supportedInstrumentTypes = selectedExchangeSegment.GetSupportedInstrumentTypes();
                foreach (InstrumentType instrumentType in (InstrumentType[])Enum.GetValues(typeof(InstrumentType)))
                {
                    if (supportedInstrumentTypes.HasFlag(instrumentType)) cbxInstrumentType.Items.Add(instrumentType);
                }
                if (cbxInstrumentType.Items.Count > 0) cbxInstrumentType.SelectedIndex = 0;
                FillSymbolList();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Puts every OrderSide except UNDEFINED into both leg combos and preselects different
        /// sides: leg 1 gets the first value, leg 2 the second. Setting index 1 needs at least two
        /// such values.
        /// </summary>
        private void InitializeOrderSideSelectionCombobox()
        {
            cbxOrderSideLeg1.Items.Clear();
            cbxOrderSideLeg2.Items.Clear();
            foreach (OrderSide orderSide in (OrderSide[])Enum.GetValues(typeof(OrderSide)))
            {
                if (orderSide != OrderSide.UNDEFINED)
                {
                    cbxOrderSideLeg1.Items.Add(orderSide);
                    cbxOrderSideLeg2.Items.Add(orderSide);
                }
            }
            cbxOrderSideLeg1.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxOrderSideLeg2.DropDownStyle = ComboBoxStyle.DropDownList;

            cbxOrderSideLeg1.SelectedIndex = 0;
            cbxOrderSideLeg2.SelectedIndex = 1;
        }

        /// <summary>
        /// This is the only place that changes _selectedInstrument. It does not touch
        /// txtLeg1Instrument or the instance name; those change through the Set button and the name
        /// handlers.
        /// </summary>
        private void SetInstrumentInternal(InstrumentInfo.Instrument instrument)
        {
            _selectedInstrument = instrument;
        }


        /// <summary>
        /// A new segment rebuilds the types, which in turn rebuilds the symbols.
        /// </summary>
        private void OnExchangeSegmentComboboxSelectedIndexChanged(object sender, EventArgs e)
        {
            FillInstrumentType();
        }

        private void OnInsrumentTypeComboboxSelectedIndexChanged(object sender, EventArgs e)
        {
            FillSymbolList();
        }

        /// <summary>
        /// For Spot, Index and Commodity it resolves the instrument from the symbol name. For
        /// Futures and Options it only rebinds the expiry list (and the strikes for options);
        /// rebinding the expiry selects its first entry, and the expiry handler then resolves the
        /// instrument. Tag is null only before FillSymbolList has first run.
        /// </summary>
        private void OnInstrumentSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                InstrumentInfo.Instrument[] instruments = (InstrumentInfo.Instrument[])cbxInstrument.Tag;
                if (instruments != null)
                {
                    InstrumentType instrumentType = (InstrumentType)cbxInstrumentType.SelectedItem;
                    string instrumentName = cbxInstrument.Text;
                    switch (instrumentType)
                    {
                        case InstrumentType.Spot: // Set Instrument as well
                            {
                                InstrumentInfo.Instrument[] selectedInstruments = instruments.Where(instrument => instrument.Name == instrumentName && instrument.InstrumentType == InstrumentType.Spot).ToArray();
                                // Exactly one match is required. No match, or two instruments with
                                // the same name and type, leaves the selection null, and Create
                                // then refuses with "Please select Instrument."
                                if (selectedInstruments.Length == 1) SetInstrumentInternal(selectedInstruments[0]); else SetInstrumentInternal(null);

                                break;
                            }
                        case InstrumentType.Index:
                            {
                                InstrumentInfo.Instrument[] selectedInstruments = instruments.Where(instrument => instrument.Name == instrumentName && instrument.InstrumentType == InstrumentType.Index).ToArray();
                                if (selectedInstruments.Length == 1) SetInstrumentInternal(selectedInstruments[0]); else SetInstrumentInternal(null);
                                break;
                            }
                        case InstrumentType.Commodity:
                            {
                                InstrumentInfo.Instrument[] selectedInstruments = instruments.Where(instrument => instrument.Name == instrumentName && instrument.InstrumentType == InstrumentType.Commodity).ToArray();
                                if (selectedInstruments.Length == 1) SetInstrumentInternal(selectedInstruments[0]); else SetInstrumentInternal(null);
                                break;
                            }
                        case InstrumentType.Futures: // Fill Expiry
                            {
                                var expiryValues = instruments.Where(instrument => instrument.Name == instrumentName && instrument.InstrumentType == InstrumentType.Futures).Select(instrument => (InstrumentInfo.Futures)instrument).OrderBy(instrment => instrment.ContractExpiration).Select(instrument => instrument.ContractExpirationString).Distinct().ToArray();
                                cbxExpiry.DataSource = null;
                                cbxExpiry.DataSource = expiryValues;
                                break;
                            }

                        case InstrumentType.Options: // Fill Strike Expiry
                            {
                                var selectedInstruments = instruments.Where(instrument => instrument.Name == instrumentName && instrument.InstrumentType == InstrumentType.Options).Select(instrument => (InstrumentInfo.Options)instrument).ToArray();
                                var expiryValues = selectedInstruments.OrderBy(instrment => instrment.ContractExpiration).Select(instrument => instrument.ContractExpirationString).Distinct().ToArray();
                                cbxExpiry.DataSource = null;
                                cbxExpiry.DataSource = expiryValues;
                                // The strikes come from the expiry just shown in cbxExpiry.Text,
                                // covering both calls and puts. The strike handler then narrows by
                                // the option type.
                                var strikeValues = selectedInstruments.Where(instrument => instrument.ContractExpirationString == cbxExpiry.Text).OrderBy(instrument => instrument.StrikePrice).Select(instrument => instrument.StrikePrice).Distinct().ToArray();
                                cbxStrike.DataSource = null;
                                cbxStrike.DataSource = strikeValues;
                                break;
                            }

                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Futures resolve here from name plus expiry string. Options instead clear the selection
        /// and rebuild the strikes, and the strike handler picks the final contract. For the types
        /// without expiry, any expiry change clears the selection.
        /// </summary>
        private void OnInstrumentExpirySelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                InstrumentInfo.Instrument[] instruments = (InstrumentInfo.Instrument[])cbxInstrument.Tag;
                if (instruments != null)
                {
                    InstrumentType instrumentType = (InstrumentType)cbxInstrumentType.SelectedItem;
                    string instrumentName = cbxInstrument.Text;
                    string instrumentExpiry = cbxExpiry.Text;
                    switch (instrumentType)
                    {
                        case InstrumentType.Spot:
                            {
                                SetInstrumentInternal(null);
                                break;
                            }
                        case InstrumentType.Index:
                            {
                                SetInstrumentInternal(null);
                                break;
                            }
                        case InstrumentType.Commodity:
                            {
                                SetInstrumentInternal(null);
                                break;
                            }
                        case InstrumentType.Futures:
                            {
                                // There is no InstrumentType filter here, because the Tag array
                                // already holds only the selected type, so the cast to Futures
                                // holds.
                                InstrumentInfo.Instrument[] selectedInstruments = instruments.Where(instrument => instrument.Name == instrumentName).Select(instrument => (InstrumentInfo.Futures)instrument).Where(instrument => instrument.ContractExpirationString == instrumentExpiry).ToArray();
                                if (selectedInstruments.Length == 1) SetInstrumentInternal(selectedInstruments[0]); else SetInstrumentInternal(null);
                                break;
                            }

                        case InstrumentType.Options: // Fill Strike
                            {
                                // Clearing the selection first means a stale option from the
                                // previous expiry cannot stay selected if the strike list comes
                                // back empty.
                                SetInstrumentInternal(null);
                                var selectedInstruments = instruments.Where(instrument => instrument.Name == instrumentName).Select(instrument => (InstrumentInfo.Options)instrument).Where(instrument => instrument.ContractExpirationString == instrumentExpiry).ToArray();
                                var strikeValues = selectedInstruments.OrderBy(instrument => instrument.StrikePrice).Select(instrument => instrument.StrikePrice).Distinct().ToArray();
                                cbxStrike.DataSource = null;
                                cbxStrike.DataSource = strikeValues;
                                break;
                            }

                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Resolves an option from name, expiry, strike and call/put. Every other type clears the
        /// selection here. An empty strike list gives a null SelectedItem, which also clears the
        /// selection.
        /// </summary>
        private void OnInstrumentStrikeSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                InstrumentInfo.Instrument[] instruments = (InstrumentInfo.Instrument[])cbxInstrument.Tag;
                if (instruments != null)
                {
                    InstrumentType instrumentType = (InstrumentType)cbxInstrumentType.SelectedItem;
                    string instrumentName = cbxInstrument.Text;
                    string instrumentExpiry = cbxExpiry.Text;

                    if (cbxStrike.SelectedItem == null)
                    {
                        SetInstrumentInternal(null);
                        return;
                    }
                    // This unboxes the bound strike value. If it throws, the empty catch leaves
                    // the selection unchanged.
                    var instrumentStrike = (double)cbxStrike.SelectedItem;
                    OptionType instrumentOptionType = OptionType.CALL;
                    // Defaults to CALL, which matches the designer's initial Checked state on
                    // rdbCall.
                    if (rdbCall.Checked) instrumentOptionType = OptionType.CALL; else if (rdbPut.Checked) instrumentOptionType = OptionType.PUT;

                    switch (instrumentType)
                    {
                        case InstrumentType.Spot:
                            {
                                SetInstrumentInternal(null);
                                break;
                            }
                        case InstrumentType.Index:
                            {
                                SetInstrumentInternal(null);
                                break;
                            }
                        case InstrumentType.Commodity:
                            {
                                SetInstrumentInternal(null);
                                break;
                            }
                        case InstrumentType.Futures:
                            {
                                SetInstrumentInternal(null);
                                break;

                            }

                        case InstrumentType.Options:
                            {
                                // The strike is compared with == on doubles. This works because
                                // the strike list was projected from these same objects'
                                // StrikePrice values.
                                InstrumentInfo.Instrument[] selectedInstruments = instruments.Where(instrument => instrument.Name == instrumentName).Select(instrument => (InstrumentInfo.Options)instrument).Where(instrument => (instrument.ContractExpirationString == instrumentExpiry && instrument.StrikePrice == instrumentStrike && instrument.OptionType == instrumentOptionType)).ToArray();
                                if (selectedInstruments.Length == 1) SetInstrumentInternal(selectedInstruments[0]); else SetInstrumentInternal(null);
                                break;
                            }

                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Both radios share this handler, so one click runs it twice. Only the run that sees the
        /// settled Checked states decides the final selection. Unlike the strike handler, it does
        /// not check for a null strike; that case throws on unboxing, the catch absorbs it, and the
        /// selection is left unchanged.
        /// </summary>
        private void OnInstrumentOptionTypeChanged(object sender, EventArgs e)
        {
            try
            {
                InstrumentInfo.Instrument[] instruments = (InstrumentInfo.Instrument[])cbxInstrument.Tag;
                if (instruments != null)
                {
                    InstrumentType instrumentType = (InstrumentType)cbxInstrumentType.SelectedItem;
                    string instrumentName = cbxInstrument.Text;
                    string instrumentExpiry = cbxExpiry.Text;
                    var instrumentStrike = (double)cbxStrike.SelectedItem;

                    OptionType instrumentOptionType = OptionType.CALL;
                    if (rdbCall.Checked) instrumentOptionType = OptionType.CALL; else if (rdbPut.Checked) instrumentOptionType = OptionType.PUT;

                    switch (instrumentType)
                    {
                        case InstrumentType.Spot:
                            {
                                SetInstrumentInternal(null);
                                break;
                            }
                        case InstrumentType.Index:
                            {
                                SetInstrumentInternal(null);
                                break;
                            }
                        case InstrumentType.Commodity:
                            {
                                SetInstrumentInternal(null);
                                break;
                            }
                        case InstrumentType.Futures:
                            {
                                SetInstrumentInternal(null);
                                break;

                            }

                        case InstrumentType.Options:
                            {
                                InstrumentInfo.Instrument[] selectedInstruments = instruments.Where(instrument => instrument.Name == instrumentName).Select(instrument => (InstrumentInfo.Options)instrument).Where(instrument => (instrument.ContractExpirationString == instrumentExpiry && instrument.StrikePrice == instrumentStrike && instrument.OptionType == instrumentOptionType)).ToArray();
                                if (selectedInstruments.Length == 1) SetInstrumentInternal(selectedInstruments[0]); else SetInstrumentInternal(null);
                                break;
                            }

                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Checks run in a fixed order: instrument, then a non-blank name (trimmed), then the leg-1
        /// instrument set through the Set button, then the order side. The first two failures are
        /// shown in lblErrorText; the later ones in a message box.
        /// </summary>
        private void OnButtonCreateClicked(object sender, EventArgs e)
        {
            if (_selectedInstrument == null)
            {
                lblErrorText.Text = "Please select Instrument.";
                lblErrorText.Visible = true;
            }
            else if (string.IsNullOrEmpty(txtInstanceName.Text.Trim()))
            {
                lblErrorText.Text = "Please enter valid instance name.";
                lblErrorText.Visible = true;
            }
            else
            {

                string orderSide = string.Empty;

                // The items of cbxOrderSide come from FillOrderSideCbx, so its SelectedItem is a
                // boxed OrderSide.
                OrderSide userOrderSideForLeg1 = (OrderSide)cbxOrderSide.SelectedItem;
                string clientId = cbxClientID.Text;

                // NumericUpDown.Value is decimal. The int casts apply to controls that have no
                // decimal places, and the doubles keep up to the four places shown, so a stop loss
                // entered as 0.2500 becomes 0.25.
                int failureCount = (int)nudFailureCount.Value;
                int maxOpentPosition = (int)nudMaxOpenPosition.Value;
                double scalpingEntryPer = (double)nudScalpingEntryPer.Value;
                double scalpingSLPer = (double)nudScalpSLPer.Value;
                double scaplerLastSL = (double)nudScalperLastSL.Value;
                double jobbingEntryPer = (double)nudJobbingEntryPer.Value;
                double entryDiffTrigger = (double)nudEntryDiffFromTrigger.Value;
                double jobbingSLPer = (double)nudJobbingSLPer.Value;
                double jobbingProfitPer = (double)nudJobbingProfit.Value;
                // Both times are passed along as raw text. The labels ask for HH:mm:ss, but
                // nothing here parses or checks the format.
                string startTime = txtStartTime.Text;
                string squareOffTime = txtSquareOffTime.Text;
                int pairID = (int)nudPairID.Value;

                double jumpPriceDiff = (double)nudJumpPriceDiff.Value;
                double jumpTrigger = (double)nudJumpTrigger.Value;

                if (txtLeg1Instrument.Tag == null)
                {
                    MessageBox.Show("Please select Leg1 Instrument.", "Instance Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else if (txtLeg1Instrument.Tag == null)
                {
                    MessageBox.Show("Please select Leg2 Instrument.", "Instance Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else if (userOrderSideForLeg1 == OrderSide.UNDEFINED)
                {
                    MessageBox.Show("Please select Order Side for First Leg.", "Instance Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    string instanceName = txtInstanceName.Text;

                }
            }
        }

        /// <summary>
        /// Selecting the whole text on focus lets a typed number replace the old value instead of
        /// being inserted into it. The designer wires this to the Enter event of most numeric
        /// boxes.
        /// </summary>
        private void OnNumericUpDownEnter(object sender, EventArgs e)
        {
            NumericUpDown numericUpDown = (NumericUpDown)sender;
            if (numericUpDown == null) return;
            numericUpDown.Select();
            numericUpDown.Select(0, numericUpDown.Text.Length);
        }

        private void OnSetSelectedInstrumentLeg1Clicked(object sender, EventArgs e)
        {
        }

        private void OnSetSelectedInstrumentLeg2Clicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Behaves the same as OnNumericUpDownEnter. The designer wires this one to nudPairID.
        /// </summary>
        private void OnNunericUpDownEnter(object sender, EventArgs e)
        {
            NumericUpDown numericUpDown = (NumericUpDown)sender;
            if (numericUpDown == null) return;
            numericUpDown.Select();
            numericUpDown.Select(0, numericUpDown.Text.Length);
        }

        #region UpdateInstanceName
        /// <summary>
        /// Rebuilds the name from whatever _selectedInstrument holds when the symbol text changes,
        /// whether by typing or by rebinding.
        /// </summary>
        private void cbxInstrument_TextChanged(object sender, EventArgs e)
        {
            UpdateInstanceName();
        }

        /// <summary>
        /// Builds PairID_DisplayName_SIDE_Client. For example, pair 1, order side Buy and client C1
        /// give "1_&lt;DisplayName&gt;_BUY_C1". With no instrument it writes an empty name, which
        /// Create rejects. Any name the user typed is overwritten. Exceptions are swallowed and
        /// leave the text unchanged.
        /// </summary>
        private void UpdateInstanceName()
        {
            try
            {
                string symbolInstanceName = string.Empty;
                if (_selectedInstrument != null)
                    symbolInstanceName = nudPairID.Value.ToString() + "_" + _selectedInstrument.DisplayName + "_" + cbxOrderSide.Text.ToUpper() + "_" + cbxClientID.Text;

                txtInstanceName.Text = symbolInstanceName;

            }
            catch (Exception)
            {
            }
        }






        /// <summary>
        /// Keeps the name in step while the order side text changes.
        /// </summary>
        private void cbxOrderSide_TextChanged(object sender, EventArgs e)
        {
            UpdateInstanceName();
        }
        #endregion

        private void txtClientID_TextChanged(object sender, EventArgs e)
        {
            UpdateInstanceName();
        }

        /// <summary>
        /// Copies the current selector result into the read-only leg-1 box. The Tag holds the
        /// instrument object, which Create checks. With no selection, both the text and the Tag are
        /// cleared and the instance name is left as it was.
        /// </summary>
        private void btnSetSelectedInstrumentLeg1_Click(object sender, EventArgs e)
        {
            if (_selectedInstrument == null)
            {
                txtLeg1Instrument.Clear();
                txtLeg1Instrument.Tag = null;
            }
            else
            {
                txtLeg1Instrument.Text = _selectedInstrument.DisplayName;
                txtLeg1Instrument.Tag = _selectedInstrument;
                UpdateInstanceName();
            }
        }

        /// <summary>
        /// Also wired by the designer; it fires together with the TextChanged handler on a side
        /// change, so the name is simply rebuilt twice.
        /// </summary>
        private void cbxOrderSide_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateInstanceName();
        }

        /// <summary>
        /// Changing the pair ID changes the name's prefix.
        /// </summary>
        private void nudPairID_ValueChanged(object sender, EventArgs e)
        {
            UpdateInstanceName();
        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// InitializeComponent never creates a components container, so this usually just forwards
        /// to the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCreate = new System.Windows.Forms.Button();
            this.cbxOrderSideLeg2 = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.cbxOrderSideLeg1 = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblErrorText = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtInstanceName = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.nudScalpSLPer = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nudScalpingEntryPer = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkJobbingWithoutScalping = new System.Windows.Forms.CheckBox();
            this.nudEntryDiffFromTrigger = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nudJobbingProfit = new System.Windows.Forms.NumericUpDown();
            this.nudJobbingSLPer = new System.Windows.Forms.NumericUpDown();
            this.nudJobbingEntryPer = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.nudFailureCount = new System.Windows.Forms.NumericUpDown();
            this.nudMaxOpenPosition = new System.Windows.Forms.NumericUpDown();
            this.txtSquareOffTime = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cbxOrderSide = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.nudPairID = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSetSelectedInstrumentLeg1 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtLeg1Instrument = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.cbxExchangeSegment = new System.Windows.Forms.ComboBox();
            this.rdbPut = new System.Windows.Forms.RadioButton();
            this.label17 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cbxExpiry = new System.Windows.Forms.ComboBox();
            this.rdbCall = new System.Windows.Forms.RadioButton();
            this.cbxInstrument = new System.Windows.Forms.ComboBox();
            this.cbxInstrumentType = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cbxStrike = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.chkActivateProfiling = new System.Windows.Forms.CheckBox();
            this.chkOrderRouting = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.nudJumpTrigger = new System.Windows.Forms.NumericUpDown();
            this.nudJumpPriceDiff = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.txtStartTime = new System.Windows.Forms.TextBox();
            this.cbxClientID = new System.Windows.Forms.ComboBox();
            this.nudScalperLastSL = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cbxOrderSideLeg2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxOrderSideLeg1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScalpSLPer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScalpingEntryPer)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEntryDiffFromTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJobbingProfit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJobbingSLPer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJobbingEntryPer)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFailureCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxOpenPosition)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPairID)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudJumpTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJumpPriceDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScalperLastSL)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCreate
            // 
            this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreate.Location = new System.Drawing.Point(592, 408);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(85, 27);
            this.btnCreate.TabIndex = 11;
            this.btnCreate.Text = "&Create";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.OnButtonCreateClicked);
            // 
            // cbxOrderSideLeg2
            // 
            this.cbxOrderSideLeg2.BeforeTouchSize = new System.Drawing.Size(69, 21);
            this.cbxOrderSideLeg2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxOrderSideLeg2.Location = new System.Drawing.Point(157, 39);
            this.cbxOrderSideLeg2.Name = "cbxOrderSideLeg2";
            this.cbxOrderSideLeg2.Size = new System.Drawing.Size(69, 21);
            this.cbxOrderSideLeg2.TabIndex = 2;
            // 
            // cbxOrderSideLeg1
            // 
            this.cbxOrderSideLeg1.BeforeTouchSize = new System.Drawing.Size(69, 21);
            this.cbxOrderSideLeg1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxOrderSideLeg1.Location = new System.Drawing.Point(82, 39);
            this.cbxOrderSideLeg1.Name = "cbxOrderSideLeg1";
            this.cbxOrderSideLeg1.Size = new System.Drawing.Size(69, 21);
            this.cbxOrderSideLeg1.TabIndex = 1;
            // 
            // lblErrorText
            // 
            this.lblErrorText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblErrorText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorText.ForeColor = System.Drawing.Color.Red;
            this.lblErrorText.Location = new System.Drawing.Point(10, 436);
            this.lblErrorText.Name = "lblErrorText";
            this.lblErrorText.Size = new System.Drawing.Size(668, 22);
            this.lblErrorText.TabIndex = 49;
            this.lblErrorText.Text = "<Error Text>";
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(9, 415);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(86, 13);
            this.label18.TabIndex = 40;
            this.label18.Text = "Instance Name :";
            // 
            // txtInstanceName
            // 
            this.txtInstanceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInstanceName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInstanceName.Location = new System.Drawing.Point(105, 412);
            this.txtInstanceName.Name = "txtInstanceName";
            this.txtInstanceName.Size = new System.Drawing.Size(481, 21);
            this.txtInstanceName.TabIndex = 10;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.nudScalperLastSL);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.nudScalpSLPer);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.nudScalpingEntryPer);
            this.groupBox1.Location = new System.Drawing.Point(11, 134);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(309, 84);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Scalping";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(101, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Stop Loss (%)";
            // 
            // nudScalpSLPer
            // 
            this.nudScalpSLPer.DecimalPlaces = 4;
            this.nudScalpSLPer.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudScalpSLPer.Location = new System.Drawing.Point(104, 48);
            this.nudScalpSLPer.Name = "nudScalpSLPer";
            this.nudScalpSLPer.Size = new System.Drawing.Size(80, 21);
            this.nudScalpSLPer.TabIndex = 1;
            this.nudScalpSLPer.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Entry (%)";
            // 
            // nudScalpingEntryPer
            // 
            this.nudScalpingEntryPer.DecimalPlaces = 4;
            this.nudScalpingEntryPer.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudScalpingEntryPer.Location = new System.Drawing.Point(17, 48);
            this.nudScalpingEntryPer.Name = "nudScalpingEntryPer";
            this.nudScalpingEntryPer.Size = new System.Drawing.Size(80, 21);
            this.nudScalpingEntryPer.TabIndex = 0;
            this.nudScalpingEntryPer.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkJobbingWithoutScalping);
            this.groupBox2.Controls.Add(this.nudEntryDiffFromTrigger);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.nudJobbingProfit);
            this.groupBox2.Controls.Add(this.nudJobbingSLPer);
            this.groupBox2.Controls.Add(this.nudJobbingEntryPer);
            this.groupBox2.Location = new System.Drawing.Point(326, 134);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(351, 174);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Jobbing";
            // 
            // chkJobbingWithoutScalping
            // 
            this.chkJobbingWithoutScalping.AutoSize = true;
            this.chkJobbingWithoutScalping.Location = new System.Drawing.Point(18, 28);
            this.chkJobbingWithoutScalping.Name = "chkJobbingWithoutScalping";
            this.chkJobbingWithoutScalping.Size = new System.Drawing.Size(146, 17);
            this.chkJobbingWithoutScalping.TabIndex = 0;
            this.chkJobbingWithoutScalping.Text = "Jobbing Without Scalping";
            this.chkJobbingWithoutScalping.UseVisualStyleBackColor = true;
            // 
            // nudEntryDiffFromTrigger
            // 
            this.nudEntryDiffFromTrigger.DecimalPlaces = 4;
            this.nudEntryDiffFromTrigger.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudEntryDiffFromTrigger.Location = new System.Drawing.Point(119, 72);
            this.nudEntryDiffFromTrigger.Name = "nudEntryDiffFromTrigger";
            this.nudEntryDiffFromTrigger.Size = new System.Drawing.Size(96, 21);
            this.nudEntryDiffFromTrigger.TabIndex = 2;
            this.nudEntryDiffFromTrigger.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(117, 56);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(90, 13);
            this.label23.TabIndex = 10;
            this.label23.Text = "Entry Trigger Diff";
            this.label23.Click += new System.EventHandler(this.label23_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(117, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "Profit (%)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Stop Loss (%)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Entry (%)";
            // 
            // nudJobbingProfit
            // 
            this.nudJobbingProfit.DecimalPlaces = 4;
            this.nudJobbingProfit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudJobbingProfit.Location = new System.Drawing.Point(120, 128);
            this.nudJobbingProfit.Name = "nudJobbingProfit";
            this.nudJobbingProfit.Size = new System.Drawing.Size(96, 21);
            this.nudJobbingProfit.TabIndex = 4;
            this.nudJobbingProfit.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // nudJobbingSLPer
            // 
            this.nudJobbingSLPer.DecimalPlaces = 4;
            this.nudJobbingSLPer.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudJobbingSLPer.Location = new System.Drawing.Point(18, 128);
            this.nudJobbingSLPer.Name = "nudJobbingSLPer";
            this.nudJobbingSLPer.Size = new System.Drawing.Size(96, 21);
            this.nudJobbingSLPer.TabIndex = 3;
            this.nudJobbingSLPer.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // nudJobbingEntryPer
            // 
            this.nudJobbingEntryPer.DecimalPlaces = 4;
            this.nudJobbingEntryPer.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudJobbingEntryPer.Location = new System.Drawing.Point(17, 72);
            this.nudJobbingEntryPer.Name = "nudJobbingEntryPer";
            this.nudJobbingEntryPer.Size = new System.Drawing.Size(96, 21);
            this.nudJobbingEntryPer.TabIndex = 1;
            this.nudJobbingEntryPer.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.nudFailureCount);
            this.groupBox3.Controls.Add(this.nudMaxOpenPosition);
            this.groupBox3.Location = new System.Drawing.Point(11, 224);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(309, 84);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Reset";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(116, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Failure Count";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(96, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Max Open Position";
            // 
            // nudFailureCount
            // 
            this.nudFailureCount.Location = new System.Drawing.Point(119, 38);
            this.nudFailureCount.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudFailureCount.Name = "nudFailureCount";
            this.nudFailureCount.Size = new System.Drawing.Size(96, 21);
            this.nudFailureCount.TabIndex = 1;
            this.nudFailureCount.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // nudMaxOpenPosition
            // 
            this.nudMaxOpenPosition.Location = new System.Drawing.Point(17, 38);
            this.nudMaxOpenPosition.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudMaxOpenPosition.Name = "nudMaxOpenPosition";
            this.nudMaxOpenPosition.Size = new System.Drawing.Size(96, 21);
            this.nudMaxOpenPosition.TabIndex = 0;
            this.nudMaxOpenPosition.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // txtSquareOffTime
            // 
            this.txtSquareOffTime.Location = new System.Drawing.Point(479, 331);
            this.txtSquareOffTime.Name = "txtSquareOffTime";
            this.txtSquareOffTime.Size = new System.Drawing.Size(141, 21);
            this.txtSquareOffTime.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(476, 314);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(144, 13);
            this.label9.TabIndex = 9;
            this.label9.Text = "Square Off Time (HH:mm:ss)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(326, 355);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 13);
            this.label10.TabIndex = 55;
            this.label10.Text = "Client ID";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(354, 79);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 13);
            this.label11.TabIndex = 57;
            this.label11.Text = "Order Side :";
            // 
            // cbxOrderSide
            // 
            this.cbxOrderSide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOrderSide.FormattingEnabled = true;
            this.cbxOrderSide.Location = new System.Drawing.Point(425, 76);
            this.cbxOrderSide.Name = "cbxOrderSide";
            this.cbxOrderSide.Size = new System.Drawing.Size(100, 21);
            this.cbxOrderSide.TabIndex = 9;
            this.cbxOrderSide.SelectedValueChanged += new System.EventHandler(this.cbxOrderSide_SelectedValueChanged);
            this.cbxOrderSide.TextChanged += new System.EventHandler(this.cbxOrderSide_TextChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.nudPairID);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.btnSetSelectedInstrumentLeg1);
            this.groupBox4.Controls.Add(this.cbxOrderSide);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.txtLeg1Instrument);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.cbxExchangeSegment);
            this.groupBox4.Controls.Add(this.rdbPut);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.cbxExpiry);
            this.groupBox4.Controls.Add(this.rdbCall);
            this.groupBox4.Controls.Add(this.cbxInstrument);
            this.groupBox4.Controls.Add(this.cbxInstrumentType);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.cbxStrike);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(11, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(666, 116);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Select Instrument";
            // 
            // nudPairID
            // 
            this.nudPairID.Location = new System.Drawing.Point(583, 76);
            this.nudPairID.Name = "nudPairID";
            this.nudPairID.Size = new System.Drawing.Size(56, 21);
            this.nudPairID.TabIndex = 10;
            this.nudPairID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPairID.ValueChanged += new System.EventHandler(this.nudPairID_ValueChanged);
            this.nudPairID.Enter += new System.EventHandler(this.OnNunericUpDownEnter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(531, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 58;
            this.label1.Text = "Pair ID :";
            // 
            // btnSetSelectedInstrumentLeg1
            // 
            this.btnSetSelectedInstrumentLeg1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetSelectedInstrumentLeg1.Location = new System.Drawing.Point(597, 35);
            this.btnSetSelectedInstrumentLeg1.Name = "btnSetSelectedInstrumentLeg1";
            this.btnSetSelectedInstrumentLeg1.Size = new System.Drawing.Size(42, 23);
            this.btnSetSelectedInstrumentLeg1.TabIndex = 7;
            this.btnSetSelectedInstrumentLeg1.Text = "Set";
            this.btnSetSelectedInstrumentLeg1.UseVisualStyleBackColor = true;
            this.btnSetSelectedInstrumentLeg1.Click += new System.EventHandler(this.btnSetSelectedInstrumentLeg1_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(16, 79);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(67, 13);
            this.label14.TabIndex = 52;
            this.label14.Text = "Instrument :";
            // 
            // txtLeg1Instrument
            // 
            this.txtLeg1Instrument.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLeg1Instrument.Location = new System.Drawing.Point(85, 76);
            this.txtLeg1Instrument.Multiline = true;
            this.txtLeg1Instrument.Name = "txtLeg1Instrument";
            this.txtLeg1Instrument.ReadOnly = true;
            this.txtLeg1Instrument.Size = new System.Drawing.Size(263, 24);
            this.txtLeg1Instrument.TabIndex = 8;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(568, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(23, 13);
            this.label12.TabIndex = 48;
            this.label12.Text = "Put";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(539, 22);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(24, 13);
            this.label15.TabIndex = 47;
            this.label15.Text = "Call";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(16, 22);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(54, 13);
            this.label16.TabIndex = 36;
            this.label16.Text = "Exchange";
            // 
            // cbxExchangeSegment
            // 
            this.cbxExchangeSegment.BackColor = System.Drawing.SystemColors.Window;
            this.cbxExchangeSegment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxExchangeSegment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxExchangeSegment.Location = new System.Drawing.Point(19, 37);
            this.cbxExchangeSegment.Name = "cbxExchangeSegment";
            this.cbxExchangeSegment.Size = new System.Drawing.Size(79, 21);
            this.cbxExchangeSegment.TabIndex = 0;
            // 
            // rdbPut
            // 
            this.rdbPut.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbPut.Location = new System.Drawing.Point(571, 37);
            this.rdbPut.Name = "rdbPut";
            this.rdbPut.Size = new System.Drawing.Size(18, 21);
            this.rdbPut.TabIndex = 6;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(357, 22);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(37, 13);
            this.label17.TabIndex = 42;
            this.label17.Text = "Expiry";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(101, 22);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(31, 13);
            this.label19.TabIndex = 37;
            this.label19.Text = "Type";
            // 
            // cbxExpiry
            // 
            this.cbxExpiry.BackColor = System.Drawing.SystemColors.Window;
            this.cbxExpiry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxExpiry.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxExpiry.Location = new System.Drawing.Point(357, 37);
            this.cbxExpiry.Name = "cbxExpiry";
            this.cbxExpiry.Size = new System.Drawing.Size(100, 21);
            this.cbxExpiry.TabIndex = 3;
            // 
            // rdbCall
            // 
            this.rdbCall.Checked = true;
            this.rdbCall.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbCall.Location = new System.Drawing.Point(544, 37);
            this.rdbCall.Name = "rdbCall";
            this.rdbCall.Size = new System.Drawing.Size(18, 21);
            this.rdbCall.TabIndex = 5;
            this.rdbCall.TabStop = true;
            // 
            // cbxInstrument
            // 
            this.cbxInstrument.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbxInstrument.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxInstrument.BackColor = System.Drawing.SystemColors.Window;
            this.cbxInstrument.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxInstrument.Location = new System.Drawing.Point(188, 37);
            this.cbxInstrument.Name = "cbxInstrument";
            this.cbxInstrument.Size = new System.Drawing.Size(163, 21);
            this.cbxInstrument.TabIndex = 2;
            this.cbxInstrument.TextChanged += new System.EventHandler(this.cbxInstrument_TextChanged);
            // 
            // cbxInstrumentType
            // 
            this.cbxInstrumentType.BackColor = System.Drawing.SystemColors.Window;
            this.cbxInstrumentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxInstrumentType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxInstrumentType.Location = new System.Drawing.Point(104, 37);
            this.cbxInstrumentType.Name = "cbxInstrumentType";
            this.cbxInstrumentType.Size = new System.Drawing.Size(78, 21);
            this.cbxInstrumentType.TabIndex = 1;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(460, 22);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(34, 13);
            this.label20.TabIndex = 44;
            this.label20.Text = "Strike";
            // 
            // cbxStrike
            // 
            this.cbxStrike.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbxStrike.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxStrike.BackColor = System.Drawing.SystemColors.Window;
            this.cbxStrike.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxStrike.Location = new System.Drawing.Point(463, 37);
            this.cbxStrike.Name = "cbxStrike";
            this.cbxStrike.Size = new System.Drawing.Size(70, 21);
            this.cbxStrike.TabIndex = 4;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(185, 21);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 13);
            this.label21.TabIndex = 40;
            this.label21.Text = "Symbol";
            // 
            // chkActivateProfiling
            // 
            this.chkActivateProfiling.AutoSize = true;
            this.chkActivateProfiling.Location = new System.Drawing.Point(579, 373);
            this.chkActivateProfiling.Name = "chkActivateProfiling";
            this.chkActivateProfiling.Size = new System.Drawing.Size(107, 17);
            this.chkActivateProfiling.TabIndex = 9;
            this.chkActivateProfiling.Text = "Activate Profiling";
            this.chkActivateProfiling.UseVisualStyleBackColor = true;
            // 
            // chkOrderRouting
            // 
            this.chkOrderRouting.AutoSize = true;
            this.chkOrderRouting.Location = new System.Drawing.Point(479, 373);
            this.chkOrderRouting.Name = "chkOrderRouting";
            this.chkOrderRouting.Size = new System.Drawing.Size(94, 17);
            this.chkOrderRouting.TabIndex = 8;
            this.chkOrderRouting.Text = "Order Routing";
            this.chkOrderRouting.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.label22);
            this.groupBox5.Controls.Add(this.nudJumpTrigger);
            this.groupBox5.Controls.Add(this.nudJumpPriceDiff);
            this.groupBox5.Location = new System.Drawing.Point(11, 314);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(309, 84);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Jump";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(116, 31);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 13);
            this.label13.TabIndex = 12;
            this.label13.Text = "Trigger";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(14, 31);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(83, 13);
            this.label22.TabIndex = 11;
            this.label22.Text = "Price Difference";
            // 
            // nudJumpTrigger
            // 
            this.nudJumpTrigger.Location = new System.Drawing.Point(119, 47);
            this.nudJumpTrigger.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudJumpTrigger.Name = "nudJumpTrigger";
            this.nudJumpTrigger.Size = new System.Drawing.Size(96, 21);
            this.nudJumpTrigger.TabIndex = 1;
            this.nudJumpTrigger.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudJumpTrigger.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // nudJumpPriceDiff
            // 
            this.nudJumpPriceDiff.Location = new System.Drawing.Point(17, 47);
            this.nudJumpPriceDiff.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudJumpPriceDiff.Name = "nudJumpPriceDiff";
            this.nudJumpPriceDiff.Size = new System.Drawing.Size(96, 21);
            this.nudJumpPriceDiff.TabIndex = 0;
            this.nudJumpPriceDiff.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudJumpPriceDiff.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(326, 314);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(115, 13);
            this.label24.TabIndex = 56;
            this.label24.Text = "Start Time (HH:mm:ss)";
            // 
            // txtStartTime
            // 
            this.txtStartTime.Location = new System.Drawing.Point(329, 331);
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.Size = new System.Drawing.Size(141, 21);
            this.txtStartTime.TabIndex = 5;
            // 
            // cbxClientID
            // 
            this.cbxClientID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxClientID.FormattingEnabled = true;
            this.cbxClientID.Location = new System.Drawing.Point(329, 371);
            this.cbxClientID.Name = "cbxClientID";
            this.cbxClientID.Size = new System.Drawing.Size(141, 21);
            this.cbxClientID.TabIndex = 7;
            // 
            // nudScalperLastSL
            // 
            this.nudScalperLastSL.DecimalPlaces = 4;
            this.nudScalperLastSL.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudScalperLastSL.Location = new System.Drawing.Point(191, 48);
            this.nudScalperLastSL.Name = "nudScalperLastSL";
            this.nudScalperLastSL.Size = new System.Drawing.Size(80, 21);
            this.nudScalperLastSL.TabIndex = 6;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(188, 32);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(63, 13);
            this.label25.TabIndex = 7;
            this.label25.Text = "Last SL (%)";
            // 
            // StrategyCreationForm
            // 
            this.AcceptButton = this.btnCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 467);
            this.Controls.Add(this.cbxClientID);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.txtStartTime);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.chkOrderRouting);
            this.Controls.Add(this.chkActivateProfiling);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtSquareOffTime);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtInstanceName);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.lblErrorText);
            this.Controls.Add(this.btnCreate);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StrategyCreationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Instance Creation";
            ((System.ComponentModel.ISupportInitialize)(this.cbxOrderSideLeg2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxOrderSideLeg1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScalpSLPer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScalpingEntryPer)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEntryDiffFromTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJobbingProfit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJobbingSLPer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJobbingEntryPer)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFailureCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxOpenPosition)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPairID)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudJumpTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJumpPriceDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScalperLastSL)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
