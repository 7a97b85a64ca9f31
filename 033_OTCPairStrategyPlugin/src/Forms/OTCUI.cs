using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using QX.Base.Common;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Common.Lib;
using QX.Base.Common.InstrumentInfo;
using QX.Base.Common.Message;


namespace OTCPairStrategyPlugin.Forms
{
    public partial class OTCUI : Form
    {
        public IStrategyInstanceCollection _strategyInstanceCollection;
        /// <summary>
        /// Format for market data subscription keys. {0} is the instrument ID.
        /// </summary>
        private const string InstrumentSubscriptionKeyName = "{0}-CustomizationProvider";
        private Label lblEntrySide;
        public StrategyInstanceInfo _strategyInstanceInfo = null;
        public StrategyInfo _strategyInfo = null;
        private TextBox totalQtytxt;
        private Label label3;
        private TextBox sliceQtytxt;
        private Label label4;
        private Button placeOrderBtn;
        private Label label5;
        private ComboBox tradeSegment;
        private Label label6;
        private ComboBox tradeExchange;
        private Label label7;
        private ComboBox tradeSymbol;
        private Label label8;
        private ComboBox tradeExpiry;
        private Label label9;
        private ComboBox tradeOptionType;
        private Label label10;
        private ComboBox tradeStrikePrice;
        private Label label11;
        public ComboBox sideCombo;
        private Label label12;
        private TextBox upperLimit;
        private Label label13;
        private TextBox lowerLimit;
        private Label label2;
        private Label lblClientID;
        private TextBox txtLTP;
        private Panel panel1;
        private Label label14;
        private Label label15;
        private TextBox txt_portfolio;
        private Label label16;
        private GroupBox tradingGroupBox;
        private GroupBox groupBox2;
        public CustomizationProvider _customizationProviderObj = null;
        private GroupBox underLineGroupBox;
        private Label label17;
        private ComboBox underExchange;
        private Label label18;
        private ComboBox underSegment;
        private Label label19;
        private ComboBox underSymbol;
        private Label label20;
        private ComboBox underExpiry;
        private Label label21;
        private ComboBox underOptionType;
        private Label label22;
        private ComboBox underStrikePrice;
        private Label lblLtpPair;
        private NumericUpDown tickSizeTxt;
        private NumericUpDown timeOuttxt;
        private ComboBox comboBoxProductType;
        private Label label1;
        private ComboBox cbxClientID;
        private CheckBox useIndexCheck;
        public OTCUI()
        {
        }

        /// <summary>
        /// This overload does not call InitializeComponent, so no controls exist after it.
        /// </summary>
        public void Init()
        {
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            FormClosing += InitializeForm_FormClosing;
        }

        private void InitializeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        public void Init(StrategyInstanceInfo strategyinstanceInfo, IStrategyInstanceCollection strategyInstanceCollection)
        {
            _strategyInstanceInfo = strategyinstanceInfo;
            _strategyInstanceCollection = strategyInstanceCollection;



            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        private void SelectSymbol_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only BUY and SELL change the colours. Any other text leaves the form as it is.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (sideCombo.SelectedItem.ToString())
            {
                case "BUY":
                    this.ForeColor = Color.Black;
                    this.BackColor = Color.DodgerBlue;
                    break;
                case "SELL":
                    this.ForeColor = Color.Black;
                    this.BackColor = Color.IndianRed;
                    break;
            }
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void segmentCombo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void comboBoxExchange_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboBoxSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboBoxExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboBoxOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboBoxStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The controls are created here and not in the constructor, so no other member touches
        /// them before this overload runs.
        /// </summary>
        internal void Init(StrategyInfo strategyInfo, IStrategyInstanceCollection StrategyInstanceCollection, CustomizationProvider customizationProvider)
        {
            _strategyInfo = strategyInfo;

            InitializeComponent();
            this.ForeColor = Color.Black;
            this.BackColor = Color.DodgerBlue;
            // Only clients assigned to the connected user can be picked.
            string[] _cIDs = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;
            int count = _cIDs.Count();
            for (int i = 0; i < count; i++)
            {
                string c_id = _cIDs[i];
                cbxClientID.Items.Add(c_id);
                
            }
            // _cId is static. It holds the client last picked in any instance of this form, so a
            // new form opens on that client.
            if (CustomizationProvider._cId != null)
            {
                cbxClientID.Text = CustomizationProvider._cId;
            }
            else
            {
                if(count>0)
                cbxClientID.SelectedIndex = 0;
            }
            _strategyInstanceCollection = StrategyInstanceCollection;
            StartPosition = FormStartPosition.CenterScreen;

            tradeSymbol.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            // Raises comboBox1_SelectedIndexChanged, which sets the BUY colours that the two lines
            // above already apply.
            sideCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows one message per call, for the first rule that fails, and moves focus to that
        /// field. Returns false whenever a message was shown.
        /// </summary>
        private bool validate()
        {
            bool flag = true;


            if (cbxClientID.Text.Equals("") || cbxClientID.Text.Equals(" "))
            {
                cbxClientID.Focus();
                MessageBox.Show("Please enter Client ID");
                flag = false;
            }
            else if (lowerLimit.Text.Equals("") || lowerLimit.Text.Equals(" "))
            {
                lowerLimit.Focus();
                MessageBox.Show("Please enter Lower Limit");
                flag = false;
            }
            else if (upperLimit.Text.Equals("") || upperLimit.Text.Equals(" "))
            {
                upperLimit.Focus();
                MessageBox.Show("Please enter Upper Limit");
                flag = false;
            }

            else if (totalQtytxt.Text.Equals("") || totalQtytxt.Text.Equals(" "))
            {
                totalQtytxt.Focus();
                MessageBox.Show("Please enter Total Quantity");
                flag = false;
            }
            else if (sliceQtytxt.Text.Equals("") || sliceQtytxt.Text.Equals(" "))
            {
                sliceQtytxt.Focus();
                MessageBox.Show("Please enter Slice Quantity");
                flag = false;
            }

            else if (tickSizeTxt.Text.Equals("") || tickSizeTxt.Text.Equals(" "))
            {
                tickSizeTxt.Focus();
                MessageBox.Show("Please enter Tick Size");
                flag = false;
            }
            else if (timeOuttxt.Text.Equals("") || timeOuttxt.Text.Equals(" "))
            {
                timeOuttxt.Focus();
                MessageBox.Show("Please enter Timeout");
                flag = false;
            }
            else if (underSegment.SelectedItem == null || underSymbol.SelectedItem == null)
            {
                underSymbol.Focus();
                MessageBox.Show("Please select Underlying Segment and Symbol");
                flag = false;
            }
            else if (double.Parse(lowerLimit.Text) > double.Parse(upperLimit.Text))
            {
                lowerLimit.Focus();
                MessageBox.Show("Upper Limit should greater than lower limit..");
                flag = false;
            }
            else if (!tradeExchange.Text.Equals("NSECM"))
            {
                sliceQtytxt.Focus();
                // The slice text must fit in a short (-32768 to 32767) for this parse.
                short sliceValue;
                if (!short.TryParse(sliceQtytxt.Text, out sliceValue))
                {
                    MessageBox.Show("Please enter a valid Slice Quantity");
                    flag = false;
                }
                else if (sliceValue > 50)
                {
                    MessageBox.Show("Max 50 slice lot allowed in F&O ");
                    flag = false;
                }
            }
            else if (short.Parse(tickSizeTxt.Text) < 0)
            {
                tickSizeTxt.Focus();
                MessageBox.Show("Bidding Tick should be greater than zero..");
                flag = false;
            }
            else { 
                // The product type combo accepts typed text, so any non-blank value passes here.
                // The designer default is NRML.
                if (comboBoxProductType.Text == "" || comboBoxProductType.Text == " ")
                {
                    MessageBox.Show("Select ProductType ", "ERROR");
                    return false;
                }
                flag = true;
            }
            return flag;
        }
        private void placeOrderBtn_Click(object sender, EventArgs e)
        {
            if (validate())
            {
                #region Trade Details

            Instrument[] tradeInstrument = null;


            // This lookup uses the underlying selections. Its result feeds only the instrumentID
            // parameter when Use Index is unchecked.
            switch (underSegment.SelectedItem.ToString())
            {
                case "Equity":
                    var tradeEquityInstruments = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(underSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                    tradeInstrument = tradeEquityInstruments.AvailableInstrument;
                    break;

                case "Futures":
                    var tradeFutureInstruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(underSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(underExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                    tradeInstrument = tradeFutureInstruments.AvailableInstrument;
                    break;

                case "Option":
                    OptionType optType;

                    Enum.TryParse(underOptionType.SelectedItem.ToString(), true, out optType);

                    double strikePrice;

                    // The strike text is parsed back to a double and matched by exact equality
                    // against StrikePrice.
                    double.TryParse(underStrikePrice.SelectedItem.ToString(), out strikePrice);

                    var tradeOptionInstruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(underSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) 
                        && iterator.ContractExpirationString.Equals(underExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)
                        && iterator.OptionType == optType && iterator.StrikePrice == strikePrice);
                    tradeInstrument = tradeOptionInstruments.AvailableInstrument;
                    break;
            }

                #endregion

                #region Create Strategy Parameter & IVObjects

                // The strategy receives exactly one instrument.
                KeyValuePair<IVObject, long>[] instruments = new KeyValuePair<IVObject, long>[1];

                  

            StrategyParameterInfo[] Parameters = new StrategyParameterInfo[_strategyInfo.StrategyParameters.Length];

            Console.WriteLine(_strategyInfo.StrategyParameters.Length);

            for (int i = 0; i < _strategyInfo.StrategyParameters.Length; i++)
            {
                // The clone is the object filled in and passed on.
                StrategyParameterInfo param = _strategyInfo.StrategyParameters[i].Clone();

                Parameters[i] = param;

                // Names must match the strategy's parameter names exactly. A parameter not listed
                // keeps the value from its template.
                switch (param.Name)
                {
                    case ("Activate Profiling"):
                        Parameters[i].Value = true;
                        break;
                    case ("Order Routing Enabled"):
                        Parameters[i].Value = true;
                        break;
                    case ("Side"):
                        Parameters[i].Value = sideCombo.SelectedItem.ToString();
                        Console.WriteLine(param.Name + sideCombo.SelectedItem.ToString());
                        break;
                    case ("Slice"):
                        Parameters[i].Value = sliceQtytxt.Text.ToString();
                        Console.WriteLine(param.Name + sliceQtytxt.Text.ToString());
                        break;
                    case ("TotalQty"):
                        Parameters[i].Value = totalQtytxt.Text.ToString();
                        Console.WriteLine(param.Name + totalQtytxt.Text.ToString());
                        break;
                    case ("TickSize"):
                        Parameters[i].Value = tickSizeTxt.Text.ToString();
                        Console.WriteLine(param.Name + tickSizeTxt.Text.ToString());
                        break;
                    case ("Timeout"):
                        Parameters[i].Value = timeOuttxt.Text.ToString();
                        Console.WriteLine(param.Name + timeOuttxt.Text.ToString());
                        break;
                    case ("UpperLimit"):
                        Parameters[i].Value = upperLimit.Text.ToString();
                        Console.WriteLine(param.Name + upperLimit.Text.ToString());
                        break;
                    case ("LowerLimit"):
                        Parameters[i].Value = lowerLimit.Text.ToString();
                        Console.WriteLine(param.Name + lowerLimit.Text.ToString());
                        break;
                    case ("instrumentID"):
                        // With Use Index checked, the symbol text itself (for example NIFTY) is
                        // sent in place of a numeric instrument ID.
                        Parameters[i].Value = useIndexCheck.Checked ? underSymbol.SelectedItem.ToString() : tradeInstrument[0].InstrumentID.ToString();
                       
                        break;
                    case ("Exchange"):
                            Parameters[i].Value = tradeExchange.Text.ToString();

                            break;
                    case ("ProductType"):
                        Parameters[i].Value = comboBoxProductType.Text.ToString();
                        Console.WriteLine(param.Name + comboBoxProductType.Text.ToString());
                        break;
                    case ("sr_Number"):
                        // Takes the running counter before the increment at the end of this
                        // method, so each instance created in this session gets the next number.
                        Parameters[i].Value = CustomizationProvider._srCount;
                        break;

                    default:
                        break;
                }

            }
                #endregion

                #region  tarde Instrument

                Instrument[] instrumentC = null;

            switch (tradeSegment.SelectedItem.ToString())
            {
                case "Equity":
                    var tradeEquityInstruments = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(tradeSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                    instrumentC = tradeEquityInstruments.AvailableInstrument;
                    break;

                case "Futures":
                    var tradeFutureInstruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(tradeSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(tradeExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                    instrumentC = tradeFutureInstruments.AvailableInstrument;
                    break;

                case "Option":
                    OptionType optType;

                    Enum.TryParse(tradeOptionType.SelectedItem.ToString(), true, out optType);

                    double strikePrice;

                    // The strike text is parsed back to a double and matched by exact equality
                    // against StrikePrice.
                    double.TryParse(tradeStrikePrice.SelectedItem.ToString(), out strikePrice);

                    var tradeOptionInstruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(tradeSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) 
                        && iterator.ContractExpirationString.Equals(tradeExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)
                        && iterator.OptionType == optType && iterator.StrikePrice == strikePrice);
                    instrumentC = tradeOptionInstruments.AvailableInstrument;
                    break;
                default:
                    break;
            }
                #endregion
                DateTime orderTime = DateTime.Now;

                // Only the first IVObject of the strategy is used, and it is paired with the first
                // matching trading instrument. A trading segment must be selected and must match
                // at least one instrument.
                instruments[0] = new KeyValuePair<IVObject, long>(_strategyInfo.IVObjects[0].Clone(), instrumentC[0].InstrumentID);


                // Example: instrument name ABC, client C1 and portfolio P give
                // "OSP:ABC:C1:<time>:Inst:P". The time is DateTime.ToString() in the current
                // culture, so it carries colons of its own. The portfolio box defaults to a single
                // space, which then ends the name.
                string instanceName = string.Format("{0}:{1}:Inst{2}", "OSP:" + instrumentC[0].Name, cbxClientID.Text + ":" + orderTime.ToString(), ":" + txt_portfolio.Text);
                CustomizationProvider._instanceNum = CustomizationProvider._instanceNum + 1;

                #region Old Input


                string _gatewayResponse;

                bool result = _strategyInstanceCollection.CreateStrategyInstance(instanceName, _strategyInfo.ConstantID, cbxClientID.Text, instruments, Parameters, out _gatewayResponse);

                #endregion
                // Advanced after the create call so the next form's sr_Number parameter differs
                // from this one.
                CustomizationProvider._srCount = CustomizationProvider._srCount + 1;
                // The form is disposed once the create call succeeds. A failed validation keeps the
                // form open for correction.
                if (result)
                {
                    Dispose();
                }
                else
                {
                    MessageBox.Show(_gatewayResponse, "ERROR");
                }
            }
        }



        private void tickSizeTxt_TextChanged(object sender, EventArgs e)
        {
            if (tickSizeTxt.Text != "")
            {
                int value;
                if (!int.TryParse(tickSizeTxt.Text, out value))
                {
                    MessageBox.Show("This is a number only field");
                }
            }
        }

        private void timeOuttxt_TextChanged(object sender, EventArgs e)
        {
        }

        private void totalQtytxt_TextChanged(object sender, EventArgs e)
        {
        }

        private void OTCUI_Load(object sender, EventArgs e)
        {

        }

        private void sliceQtytxt_TextChanged(object sender, EventArgs e)
        {
            // This is a warning while typing and covers only NSEFO. Submission applies the 50
            // limit to every exchange except NSECM.
            if (tradeExchange.Text.Equals("NSEFO"))
            {
                short sliceQty;
                if (short.TryParse(sliceQtytxt.Text, out sliceQty) && sliceQty > 50)
                {
                    MessageBox.Show("Max 50 slice lot allowed in F&O ");
                }
            }
                        
        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void lowerLimit_TextChanged(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        public void calculateTotal(string scriptDetail)
        {
            // Expected format: exchange|segment|symbol|expiry|optionType|strike, with NA for
            // fields the segment does not use. Example: "NSEFO|Futures|XYZ|<expiry>|NA|NA".
            string[] detail = scriptDetail.Split('|');
            Instrument[] instrumentC = null;

            // The Equity and Futures branches read the symbol and expiry from the trading combos
            // rather than from the string. Only the Option branch uses fields 2 to 5.
            if (detail[1].Equals("Equity"))
            {
                var tradeEquityInstruments = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(tradeSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                instrumentC = tradeEquityInstruments.AvailableInstrument;
            }
            else if (detail[1].Equals("Futures") || detail[1].Equals("Futures"))
            {
                var tradeFutureInstruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(tradeSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(tradeExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                instrumentC = tradeFutureInstruments.AvailableInstrument;
            }
            else if (detail[1].Equals("Option") || detail[1].Equals("OPTION"))
            {
                OptionType optType;

                Enum.TryParse(detail[4], true, out optType);

                double strikePrice;

                double.TryParse(detail[5], out strikePrice);

                var tradeOptionInstruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(detail[2], StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(detail[3], StringComparison.InvariantCultureIgnoreCase) && iterator.OptionType == optType && iterator.StrikePrice == strikePrice);
                instrumentC = tradeOptionInstruments.AvailableInstrument;
            }
            // If no instrument matched, the exception from instrumentC[0] is caught here and
            // txtLTP keeps its old text.
            try
            {
                // Example: instrument ID 12345 subscribes under the key
                // "12345-CustomizationProvider". Both price lookups build the key this way, and
                // every retry subscribes again with the same key.
                ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(instrumentC[0], string.Format(InstrumentSubscriptionKeyName, instrumentC[0].InstrumentID), null);

                double _ltp = ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(instrumentC[0].InstrumentID).LastPrice;
                // A zero price means no tick has arrived yet. The same six-field string is queued
                // to run this method again after 3 seconds, and this repeats until a nonzero price
                // is read. txtLTP is written only once that happens.
                if (_ltp == 0)
                {
                    OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(indexFeedCheckU, scriptDetail, OneTimeCallbackIntervalType.Second, 3);
                    return;
                }
                txtLTP.Text = _ltp.ToString();
                
            }
            catch (Exception ex)
            {               
            }
        }
        public void calculateTotalPair(string scriptDetail)
        {
            string[] detail = scriptDetail.Split('|');
            Instrument[] instrumentC = null;

            // The Equity and Futures branches read the symbol and expiry from the underlying
            // combos rather than from the string. Only the Option branch uses fields 2 to 5.
            if (detail[1].Equals("Equity"))
            {
                var tradeEquityInstruments = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(underSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                instrumentC = tradeEquityInstruments.AvailableInstrument;
            }
            else if (detail[1].Equals("Futures") || detail[1].Equals("Futures"))
            {
                var tradeFutureInstruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(underSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(underExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                instrumentC = tradeFutureInstruments.AvailableInstrument;
            }
            else if (detail[1].Equals("Option") || detail[1].Equals("OPTION"))
            {
                OptionType optType;

                Enum.TryParse(detail[4], true, out optType);

                double strikePrice;

                double.TryParse(detail[5], out strikePrice);

                var tradeOptionInstruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(detail[2], StringComparison.InvariantCultureIgnoreCase) 
                        && iterator.ContractExpirationString.Equals(detail[3], StringComparison.InvariantCultureIgnoreCase)
                        && iterator.OptionType == optType && iterator.StrikePrice == strikePrice);
                instrumentC = tradeOptionInstruments.AvailableInstrument;
            }
            try
            {
                ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(instrumentC[0], string.Format(InstrumentSubscriptionKeyName, instrumentC[0].InstrumentID), null);

                double _ltp = ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(instrumentC[0].InstrumentID).LastPrice;
                // Until a nonzero price arrives, the limit boxes keep whatever text they already
                // hold.
                if (_ltp == 0)
                {
                    // No price is found. Please waitwhile we are retryingto fetchthe data
                    OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(indexFeedCheck, scriptDetail, OneTimeCallbackIntervalType.Second, 3);
                    return;
                }
                //calcutale the UL and LL boundaries 1% of LTP
                double bandPer = 0.01 * _ltp;
                // Example: an LTP of 250.00 gives a band of 2.50, so the upper limit is 252.50 and
                // the lower limit is 247.50. Math.Round with two digits rounds a midpoint to even
                // by default.
                double upperLimitPrice = Math.Round((_ltp + bandPer), 2);
                double lowerLimitPrice = Math.Round((_ltp - bandPer), 2);
                lowerLimit.Text = lowerLimitPrice.ToString();
                upperLimit.Text = upperLimitPrice.ToString();
            }
            catch (Exception ex)
            {
            }
        }

        public void indexFeedCheck(long callbackID, object stateObject)
        {
            // stateObject is the six-field string given when the callback was registered.
            calculateTotalPair((string)stateObject);
        }
        public void indexFeedCheckU(long callbackID, object stateObject)
        {
            // stateObject is the six-field string given when the callback was registered.
            calculateTotal((string)stateObject);
        }

        private void OTCUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs only when no earlier handler cancelled the close.
            if (e.Cancel == false)
            {
                Dispose();

            }
        }

        private void comboPairExchange_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboPairSegment_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboPairSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboPairExp_SelectedIndexChanged(object sender, EventArgs e)
        {


        }

        private void comboPairOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboPairStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            calculateTotalPair(underExchange.SelectedItem.ToString() 
                + "|" + underSegment.SelectedItem.ToString() 
                + "|" + underSymbol.SelectedItem.ToString() 
                + "|" + underExpiry.SelectedItem.ToString()
                + "|" + underOptionType.SelectedItem.ToString()
                + "|" + underStrikePrice.SelectedItem.ToString());
        }

        private void lblLtpPair_Click(object sender, EventArgs e)
        {

        }

        private void timeOuttxt_Enter(object sender, EventArgs e)
        {
            // Selecting the whole value on entry lets typing replace it rather than append to it.
            this.timeOuttxt.Select(0, timeOuttxt.Text.Length);
        }

        private void tickSizeTxt_Enter(object sender, EventArgs e)
        {
           // Selecting the whole value on entry lets typing replace it rather than append to it.
           this.tickSizeTxt.Select(0, tickSizeTxt.Text.Length);
        }



        private void underExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (underExchange.SelectedIndex >= 0)
            {
                underSegment.Items.Clear();
                underSymbol.Items.Clear();
                underExpiry.Items.Clear();
                underOptionType.Items.Clear();
                underStrikePrice.Items.Clear();

                underSymbol.SelectedItem = " ";
                underExpiry.SelectedItem = " ";
                underOptionType.SelectedItem = " ";
                underStrikePrice.SelectedItem = " ";

                underSegment.Enabled = true;

                underSymbol.Enabled = false;
                underExpiry.Enabled = false;
                underOptionType.Enabled = false;
                underStrikePrice.Enabled = false;

                switch (underExchange.SelectedItem.ToString())
                {
                    case "BSECM":
                    case "NSECM":
                        underSegment.Items.Add("Equity");
                        underSegment.SelectedItem = "Equity";
                        // Equity is the only segment for cash exchanges, so the symbol list is
                        // filled straight away.
                        underPairSegment_SelectedIndexChanged(null, null);
                        break;
                    case "BSEFO":
                    case "NSEFO":
                    case "MCXFO":
                    case "NSECD":
                    case "BSECD":
                        underSegment.Items.Add("Futures");
                        underSegment.Items.Add("Option");
                        // Setting SelectedItem from code raises SelectedIndexChanged, which fills
                        // the symbol list for Futures.
                        underSegment.SelectedItem = "Futures";
                        break;
                    case "NCDEX":
                        underSegment.Items.Add("Futures");
                        underSegment.SelectedItem = "Futures";
                        break;
                }
            }
        }
        private void underPairSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            underSymbol.SelectedItem = " ";
            underExpiry.SelectedItem = " ";
            underOptionType.SelectedItem = " ";
            underStrikePrice.SelectedItem = " ";

            if (underExchange.SelectedIndex >= 0 && underSegment.SelectedIndex >= 0)
            {
                underSegment.Enabled = true;
                underExpiry.Enabled = false;
                underOptionType.Enabled = false;
                underStrikePrice.Enabled = false;

                underSymbol.Items.Clear();
                underExpiry.Items.Clear();
                underOptionType.Items.Clear();
                underStrikePrice.Items.Clear();

                Instrument[] tradedInstruments = null;

                switch (underSegment.SelectedItem.ToString())
                {
                    case "Equity":
                        // The exchange combo text must equal an ExchangeSegment name, ignoring
                        // case, for any instrument to match.
                        var tradeEquityInstruments = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.ExchangeSegment.ToString().Equals(underExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        tradedInstruments = tradeEquityInstruments.AvailableInstrument;
                        break;

                    case "Futures":
                        var tradeFutureInstruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.ExchangeSegment.ToString().Equals(underExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        tradedInstruments = tradeFutureInstruments.AvailableInstrument;
                        break;

                    case "Option":
                        var tradeOptionInstruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.ExchangeSegment.ToString().Equals(underExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        tradedInstruments = tradeOptionInstruments.AvailableInstrument;
                        break;
                }

                if (tradedInstruments != null)
                {
                    List<string> ScriptName = new List<string>();

                    foreach (Instrument iterator in tradedInstruments)
                    {
                        // Several contracts share a name, so names are deduplicated before the
                        // list is sorted with the current culture's string order.
                        if (!ScriptName.Contains(iterator.Name))
                        {
                            ScriptName.Add(iterator.Name);
                        }
                    }

                    ScriptName.Sort();

                    underSymbol.Items.AddRange(ScriptName.ToArray());

                    underSymbol.Enabled = true;
                }
            }
        }

        private void underSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            underExpiry.SelectedItem = " ";
            underOptionType.SelectedItem = " ";
            underStrikePrice.SelectedItem = " ";
            if (underExchange.SelectedIndex >= 0 && underSegment.SelectedIndex >= 0 && underSymbol.SelectedIndex >= 0)
            {
                underExpiry.Items.Clear();
                underOptionType.Items.Clear();
                underStrikePrice.Items.Clear();

                underOptionType.Enabled = false;
                underStrikePrice.Enabled = false;

                Futures[] tradeFutureInstruments = null;
                Options[] tradeOptionInstruments = null;

                List<string> expiry = new List<string>();
                List<string> expirySorted = new List<string>();

                switch (underSegment.SelectedItem.ToString())
                {
                    case "Equity":
                        // Equity has no expiry, option type or strike, so the price is fetched as
                        // soon as a symbol is chosen.
                        calculateTotalPair(underExchange.SelectedItem.ToString()
                                        + "|" + underSegment.SelectedItem.ToString()
                                        + "|" + underSymbol.SelectedItem.ToString()
                                        + "|NA"
                                        + "|NA"
                                        + "|NA");
                        break;

                    case "Futures":
                        underExpiry.Enabled = true;
                        tradeFutureInstruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(underSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(underExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;

                        expiry = new List<string>();

                        foreach (var futureInstruments in tradeFutureInstruments)
                        {
                            if (!expiry.Contains(futureInstruments.ContractExpirationString)) expiry.Add(futureInstruments.ContractExpirationString);
                        }

                        // Expiries are sorted by date, not as text, so every
                        // ContractExpirationString must parse with DateTime.Parse in the current
                        // culture.
                        expirySorted = expiry.OrderBy(iterator => DateTime.Parse(iterator)).ToList();
                        break;

                    case "Option":
                        underExpiry.Enabled = true;

                        tradeOptionInstruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(underSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(underExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;

                        // With no option contracts, the expiry list is left empty.
                        if (tradeOptionInstruments.Length == 0) break;

                        expiry = new List<string>();

                        foreach (var optionsInstrument in tradeOptionInstruments)
                        {
                            if (!expiry.Contains(optionsInstrument.ContractExpirationString)) expiry.Add(optionsInstrument.ContractExpirationString);
                        }

                        expirySorted = expiry.OrderBy(iterator => DateTime.Parse(iterator)).ToList();
                        break;
                }
                if (expirySorted.Count > 0)
                {
                    underExpiry.Items.AddRange(expirySorted.ToArray());
                }
                if (useIndexCheck.Checked)
                {
                    // In index mode the first expiry (the earliest after the date sort) is taken
                    // at once. This needs at least one expiry in the list.
                    underExpiry.SelectedIndex = 0;
                }
            }
        }

        private void underExp_SelectedIndexChanged(object sender, EventArgs e)
        {
            underOptionType.SelectedItem = " ";
            underStrikePrice.SelectedItem = " ";

            if (underExchange.SelectedIndex >= 0 && underSegment.SelectedIndex >= 0 && underSymbol.SelectedIndex >= 0 && underExpiry.SelectedIndex >= 0)
            {
                if (underSegment.SelectedItem.ToString() == "Futures")
                {
                    calculateTotalPair(underExchange.SelectedItem.ToString()
                                        + "|" + underSegment.SelectedItem.ToString()
                                        + "|" + underSymbol.SelectedItem.ToString()
                                        + "|" + underExpiry.SelectedItem.ToString()
                                        + "|NA"
                                        + "|NA");
                }
                else
                if (underSegment.SelectedItem.ToString() == "Option")
                {
                    underOptionType.Items.Clear();
                    underStrikePrice.Items.Clear();

                    underOptionType.Enabled = true;
                    underStrikePrice.Enabled = false;

                    // These texts are parsed into OptionType case-insensitively when strikes and
                    // instruments are looked up.
                    underOptionType.Items.Add("CE");
                    underOptionType.Items.Add("PE");
                }
            }
        }

        private void underOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (underExchange.SelectedIndex >= 0 && underSegment.SelectedIndex >= 0 && underSymbol.SelectedIndex >= 0 && underExpiry.SelectedIndex >= 0 && underOptionType.SelectedIndex >= 0)
            {
                if (underSegment.SelectedItem.ToString() == "Option")
                {
                    underStrikePrice.Items.Clear();

                    underStrikePrice.Enabled = true;

                    OptionType optType;

                    // If the text names no OptionType member, optType keeps its default value and
                    // the lookup uses that.
                    Enum.TryParse(underOptionType.SelectedItem.ToString(), true, out optType);

                    var Instruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(underSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) 
                                        && iterator.ExchangeSegment.ToString().Equals(underExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) 
                                        && iterator.ContractExpirationString.Equals(underExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)
                                        && iterator.OptionType == optType);
                    Options[] Instrument = Instruments.AvailableInstrument;

                    if (Instrument.Length != 0)
                    {
                        

                        List<double> strikePricsDouble = new List<double>();

                        foreach (var Options in Instrument)
                        {
                            if (!strikePricsDouble.Contains(Options.StrikePrice)) strikePricsDouble.Add(Options.StrikePrice);
                        }

                        // Strikes are sorted as numbers before they become text. Later lookups
                        // parse this text back and compare with ==, so the round trip must use the
                        // same culture.
                        strikePricsDouble.Sort();

                        List<string> strikePrices = new List<string>();
                        foreach (double value in strikePricsDouble)
                            strikePrices.Add(value.ToString());

                        if (strikePrices.Count > 0)
                        {
                            underStrikePrice.Items.AddRange(strikePrices.ToArray());
                        }
                    }
                }
            }
        }

        private void underStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            calculateTotalPair(underExchange.SelectedItem.ToString()
                                        + "|" + underSegment.SelectedItem.ToString()
                                        + "|" + underSymbol.SelectedItem.ToString()
                                        + "|" + underExpiry.SelectedItem.ToString()
                                        + "|" + underOptionType.SelectedItem.ToString()
                                        + "|" + underStrikePrice.SelectedItem.ToString());
        }

        private void tradeExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tradeExchange.SelectedIndex >= 0)
            {
                tradeSegment.Items.Clear();
                tradeSymbol.Items.Clear();
                tradeExpiry.Items.Clear();
                tradeOptionType.Items.Clear();
                tradeStrikePrice.Items.Clear();

                tradeSymbol.SelectedItem = " ";
                tradeExpiry.SelectedItem = " ";
                tradeOptionType.SelectedItem = " ";
                tradeStrikePrice.SelectedItem = " ";

                tradeSegment.Enabled = true;

                tradeSymbol.Enabled = false;
                tradeExpiry.Enabled = false;
                tradeOptionType.Enabled = false;
                tradeStrikePrice.Enabled = false;

                switch (tradeExchange.SelectedItem.ToString())
                {
                    case "BSECM":
                    case "NSECM":
                        tradeSegment.Items.Add("Equity");
                        tradeSegment.SelectedItem = "Equity";
                        tradeSegmentCombo_SelectedIndexChanged(null, null);
                        break;
                    case "BSEFO":
                    case "NSEFO":
                    case "MCXFO":
                    case "NSECD":
                    case "BSECD":
                        tradeSegment.Items.Add("Futures");
                        tradeSegment.Items.Add("Option");
                        // Setting SelectedItem from code raises SelectedIndexChanged, which fills
                        // the symbol list for Futures.
                        tradeSegment.SelectedItem = "Futures";
                        break;
                    case "NCDEX":
                        tradeSegment.Items.Add("Futures");
                        tradeSegment.SelectedItem = "Futures";
                        break;
                }
            }
        }
        private void tradeSegmentCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            tradeSymbol.SelectedItem = " ";
            tradeExpiry.SelectedItem = " ";
            tradeOptionType.SelectedItem = " ";
            tradeStrikePrice.SelectedItem = " ";

            if (tradeExchange.SelectedIndex >= 0 && tradeSegment.SelectedIndex >= 0)
            {
                tradeSegment.Enabled = true;
                tradeExpiry.Enabled = false;
                tradeOptionType.Enabled = false;
                tradeStrikePrice.Enabled = false;

                tradeSymbol.Items.Clear();
                tradeExpiry.Items.Clear();
                tradeOptionType.Items.Clear();
                tradeStrikePrice.Items.Clear();

                Instrument[] tradedInstruments = null;

                switch (tradeSegment.SelectedItem.ToString())
                {
                    case "Equity":
                        var tradeEquityInstruments = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.ExchangeSegment.ToString().Equals(tradeExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        tradedInstruments = tradeEquityInstruments.AvailableInstrument;
                        break;

                    case "Futures":
                        var tradeFutureInstruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.ExchangeSegment.ToString().Equals(tradeExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        tradedInstruments = tradeFutureInstruments.AvailableInstrument;
                        break;

                    case "Option":
                        var tradeOptionInstruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.ExchangeSegment.ToString().Equals(tradeExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        tradedInstruments = tradeOptionInstruments.AvailableInstrument;
                        break;
                }

                if (tradedInstruments != null)
                {
                    List<string> ScriptName = new List<string>();

                    foreach (Instrument iterator in tradedInstruments)
                    {
                        // Several contracts share a name, so names are deduplicated before the
                        // list is sorted with the current culture's string order.
                        if (!ScriptName.Contains(iterator.Name))
                        {
                            ScriptName.Add(iterator.Name);
                        }
                    }

                    ScriptName.Sort();

                    tradeSymbol.Items.AddRange(ScriptName.ToArray());

                    tradeSymbol.Enabled = true;
                }
            }
        }

        private void tradeSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            tradeExpiry.SelectedItem = " ";
            tradeOptionType.SelectedItem = " ";
            tradeStrikePrice.SelectedItem = " ";
            if (tradeExchange.SelectedIndex >= 0 && tradeSegment.SelectedIndex >= 0 && tradeSymbol.SelectedIndex >= 0)
            {
                tradeExpiry.Items.Clear();
                tradeOptionType.Items.Clear();
                tradeStrikePrice.Items.Clear();

                tradeOptionType.Enabled = false;
                tradeStrikePrice.Enabled = false;

                Futures[] tradeFutureInstruments = null;
                Options[] tradeOptionInstruments = null;

                List<string> expiry = new List<string>();
                List<string> expirySorted = new List<string>();

                switch (tradeSegment.SelectedItem.ToString())
                {
                    case "Equity":
                        // Equity has no expiry, option type or strike, so the price is fetched as
                        // soon as a symbol is chosen.
                        calculateTotal(tradeExchange.SelectedItem.ToString()
                                        + "|" + tradeSegment.SelectedItem.ToString()
                                        + "|" + tradeSymbol.SelectedItem.ToString()
                                        + "|NA"
                                        + "|NA"
                                        + "|NA");
                        break;

                    case "Futures":
                        tradeExpiry.Enabled = true;
                        tradeFutureInstruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(tradeSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(tradeExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;

                        expiry = new List<string>();

                        foreach (var futureInstruments in tradeFutureInstruments)
                        {
                            if (!expiry.Contains(futureInstruments.ContractExpirationString)) expiry.Add(futureInstruments.ContractExpirationString);
                        }

                        // Expiries are sorted by date, not as text, so every
                        // ContractExpirationString must parse with DateTime.Parse in the current
                        // culture.
                        expirySorted = expiry.OrderBy(iterator => DateTime.Parse(iterator)).ToList();
                        break;

                    case "Option":
                        tradeExpiry.Enabled = true;
                        tradeOptionInstruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(tradeSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(tradeExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;

                        if (tradeOptionInstruments.Length == 0) break;

                        expiry = new List<string>();

                        foreach (var optionsInstrument in tradeOptionInstruments)
                        {
                            if (!expiry.Contains(optionsInstrument.ContractExpirationString)) expiry.Add(optionsInstrument.ContractExpirationString);
                        }

                        expirySorted = expiry.OrderBy(iterator => DateTime.Parse(iterator)).ToList();
                        break;
                }

                if (expirySorted.Count > 0)
                {
                    tradeExpiry.Items.AddRange(expirySorted.ToArray());
                }
            }
        }

        private void tradeExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            tradeOptionType.SelectedItem = " ";
            tradeStrikePrice.SelectedItem = " ";
            if (tradeExchange.SelectedIndex >= 0 && tradeSegment.SelectedIndex >= 0 && tradeSymbol.SelectedIndex >= 0 && tradeExpiry.SelectedIndex >= 0)
            {
                if (tradeSegment.SelectedItem.ToString() == "Futures")
                {
                    calculateTotal(tradeExchange.SelectedItem.ToString()
                                        + "|" + tradeSegment.SelectedItem.ToString()
                                        + "|" + tradeSymbol.SelectedItem.ToString()
                                        + "|" + tradeExpiry.SelectedItem.ToString()
                                        + "|NA"
                                        + "|NA");
                }
                else
                if (tradeSegment.SelectedItem.ToString() == "Option")
                {
                    tradeOptionType.Items.Clear();
                    tradeStrikePrice.Items.Clear();

                    tradeOptionType.Enabled = true;
                    tradeStrikePrice.Enabled = false;

                    tradeOptionType.Items.Add("CE");
                    tradeOptionType.Items.Add("PE");
                }
            }
        }

        private void tradeOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (tradeExchange.SelectedIndex >= 0 && tradeSegment.SelectedIndex >= 0 && tradeSymbol.SelectedIndex >= 0 && tradeExpiry.SelectedIndex >= 0 && tradeOptionType.SelectedIndex >= 0)
            {
                if (tradeSegment.SelectedItem.ToString() == "Option")
                {
                    tradeStrikePrice.Items.Clear();

                    tradeStrikePrice.Enabled = true;

                    OptionType optType;

                    Enum.TryParse(tradeOptionType.SelectedItem.ToString(), true, out optType);

                    var Instruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(tradeSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(tradeExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(tradeExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.OptionType == optType);
                    Options[] Instrument = Instruments.AvailableInstrument;

                    if (Instrument.Length != 0)
                    {
                        List<double> strikePricsDouble = new List<double>();

                        foreach (var Options in Instrument)
                        {
                            if (!strikePricsDouble.Contains(Options.StrikePrice)) strikePricsDouble.Add(Options.StrikePrice);
                        }

                        // Strikes are sorted as numbers before they become text. Later lookups
                        // parse this text back and compare with ==, so the round trip must use the
                        // same culture.
                        strikePricsDouble.Sort();

                        List<string> strikePrices = new List<string>();
                        foreach (double value in strikePricsDouble)
                            strikePrices.Add(value.ToString());

                        if (strikePrices.Count > 0)
                        {
                            tradeStrikePrice.Items.AddRange(strikePrices.ToArray());
                        }
                    }
                }
            }
        }

        private void tradeStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            calculateTotal(tradeExchange.SelectedItem.ToString()
                                        + "|" + tradeSegment.SelectedItem.ToString()
                                        + "|" + tradeSymbol.SelectedItem.ToString()
                                        + "|" + tradeExpiry.SelectedItem.ToString()
                                        + "|" + tradeOptionType.SelectedItem.ToString()
                                        + "|" + tradeStrikePrice.SelectedItem.ToString());
        }

        private void cbxClientID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Kept in a static so the next form opened preselects this client.
            CustomizationProvider._cId = cbxClientID.Text;
        }

        private void useIndexCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (useIndexCheck.Checked)
            {
                // The order matters. Selecting NSEFO and Futures fills the symbol list from the
                // container, so that list is replaced with the two index names only afterwards.
                // Selecting NIFTY then runs the symbol handler, which fills the expiries.
                underExchange.SelectedItem = "NSEFO";
                underSegment.SelectedItem = "Futures";
                underSymbol.Items.Clear();
                underSymbol.Items.Add("NIFTY");
                underSymbol.Items.Add("BANKNIFTY");
                underSymbol.SelectedItem = "NIFTY";
                underExpiry.SelectedIndex = 0;

                underExpiry.Visible = false;
                underOptionType.Visible = false;
                underStrikePrice.Visible = false;
                underLineGroupBox.BackColor = Color.LightYellow;
            }
            else
            {
                // The exchange selection stays as it was. The user must choose a segment or
                // exchange again to refill the symbols.
                underSegment.Items.Clear();
                underSymbol.Items.Clear();

                underExpiry.Visible = true;
                underOptionType.Visible = true;
                underStrikePrice.Visible = true;
                underLineGroupBox.BackColor = Color.LightSalmon;
            }
        }
    }
}
