using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using System.Linq;
using System.Threading;
using QX.Base.Common;
using QX.Common.Lib;
using QX.Common.Lib.Logger;


namespace OtcStrategy.Forms
{
    /// <summary>
    /// Dialog that collects an instrument and the slicing parameters, then creates one strategy
    /// instance for the chosen client.
    /// </summary>
    public class OTCUI : Form
    {

        private KeyValuePair<IVObject, global::QX.Base.Common.InstrumentInfo.Instrument> _instrumentToIVObjectMap;
       
        public IStrategyInstanceCollection _strategyInstanceCollection;
        /// <summary>
        /// Format for market data subscription keys. {0} is the instrument ID.
        /// </summary>
        private const string InstrumentSubscriptionKeyName = "{0}-CustomizationProvider";

        public StrategyInstanceInfo _strategyInstanceInfo = null;
        public StrategyInfo _strategyInfo = null;

        public CustomizationProvider _customizationProviderObj = null;

        private Label lblEntrySide;
        private TextBox txttotalQty;
        private Label label3;
        private TextBox txtsliceQty;
        private Label label4;
        private Button placeOrderBtn;
        private Label label5;
        private ComboBox comboBoxSegment;
        private Label label6;
        private ComboBox comboBoxExchange;
        private Label label7;
        private ComboBox comboBoxSymbol;
        private Label label8;
        private ComboBox comboBoxExpiry;
        private Label label9;
        private ComboBox comboBoxOptionType;
        private Label label10;
        private ComboBox comboBoxStrikePrice;
        private Label label11;
        public ComboBox sideCombo;
        private ToolStripButton _BuyButton =  null;
        private ToolStripButton _SellButton =  null;
        private Label label2;
        private Label label1;
        private TextBox txtLTP;
        private Panel panel1;
        private Label label14;
        private Label label15;
        private TextBox txt_portfolio;
        private Label label16;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private NumericUpDown txttickSize;
        private NumericUpDown txttimeOut;
        private ComboBox comboBoxClientName;
        public ComboBox txtProductType;
        private Label label18;
        private Label label17;
        private ComboBox cbxClientID;
        private TextBox txtupperLimit;
        private Label lblClientID;
        private TextBox txtlowerLimit;
        private Label label12;
        private Label label13;
        private IContainer components = null;



        public OTCUI()
        {
        }
        #region Methods
        /// <summary>
        /// Initializes this dialog instance.
        /// </summary>
        public void Init()
        {
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
           
          
            this.FormClosing += new FormClosingEventHandler(this.InitializeForm_FormClosing);
        }

        private void InitializeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        public void Init(StrategyInstanceInfo strategyinstanceInfo, IStrategyInstanceCollection strategyInstanceCollection)
        {
            _strategyInstanceInfo = strategyinstanceInfo;
            _strategyInstanceCollection = strategyInstanceCollection;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
        private void SelectSymbol_Click(object sender, EventArgs e)
        {
            
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The form colour follows the side: blue for BUY and red for SELL. Any other item
            // leaves the colours as they are.
            switch (sideCombo.SelectedItem.ToString())
            {
                case "BUY":
                    ForeColor = Color.Black; BackColor = Color.DodgerBlue;
                    break;
                case "SELL":
                    ForeColor = Color.Black; BackColor = Color.IndianRed;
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
            comboBoxSymbol.SelectedItem = " ";
            comboBoxExpiry.SelectedItem = " ";
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedItem = " ";

            // Symbols are loaded only when both an exchange and a segment are selected.
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 )
            {
                comboBoxSegment.Enabled = true;
                comboBoxExpiry.Enabled = false;
                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;

                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();

                global::QX.Base.Common.InstrumentInfo.Instrument[] instrument = null;
                // The segment chooses which instrument container supplies names. Any other segment
                // text leaves instrument null and the symbol list unchanged.
                switch (comboBoxSegment.SelectedItem.ToString())
                {
                    case "Equity":
                        instrument = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.AvailableInstrument;
                        break;

                    case "Futures":
                        instrument = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.AvailableInstrument;
                        comboBoxExpiry.Enabled = true;
                        break;
                            

                    case "Option":
                        instrument = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.AvailableInstrument;
                        comboBoxExpiry.Enabled = true;
                        comboBoxOptionType.Enabled = true;
                        comboBoxStrikePrice.Enabled = true;
                        break;
                }

                if (instrument != null)
                {
                    List<string> list = new List<string>();
                    foreach (global::QX.Base.Common.InstrumentInfo.Instrument instrumentinfo in instrument)
                    {
                        // Each name is added once, even though a container holds many contracts
                        // under one name.
                        if (!list.Contains(instrumentinfo.Name))
                        {
                            // For NCDEX, NSECD, BSECD and MCXFO, names are filtered by both
                            // exchange segment and instrument type. For NSEFO and BSEFO they are
                            // filtered by exchange segment only.
                            if (comboBoxExchange.Text.Equals("NCDEX"))
                            {
                                if (instrumentinfo.ExchangeSegment.Equals(ExchangeSegment.NCDEXFO))
                                {
                                    if (comboBoxSegment.SelectedItem.ToString().ToUpper().Equals("OPTION"))
                                    {
                                        if (instrumentinfo.InstrumentType.Equals(InstrumentType.Option))
                                        {
                                            list.Add(instrumentinfo.Name);
                                        }
                                    }
                                    else if (comboBoxSegment.SelectedItem.ToString().ToUpper().Equals("FUTURES"))
                                    {
                                        if (instrumentinfo.InstrumentType.Equals(InstrumentType.Future))
                                        {
                                            list.Add(instrumentinfo.Name);
                                        }
                                    }
                                }






                            }
                            else if (comboBoxExchange.Text.Equals("NSECD"))
                            {
                                if (instrumentinfo.ExchangeSegment.Equals(ExchangeSegment.NSECDFO))
                                {
                                    if (comboBoxSegment.SelectedItem.ToString().ToUpper().Equals("OPTION"))
                                    {
                                        if (instrumentinfo.InstrumentType.Equals(InstrumentType.Option))
                                        {
                                            list.Add(instrumentinfo.Name);
                                        }
                                    }
                                    else if (comboBoxSegment.SelectedItem.ToString().ToUpper().Equals("FUTURES"))
                                    {
                                        if (instrumentinfo.InstrumentType.Equals(InstrumentType.Future))
                                        {
                                            list.Add(instrumentinfo.Name);
                                        }
                                    }
                                }





                            }
                            else if (comboBoxExchange.Text.Equals("BSECD"))
                            {
                                if (instrumentinfo.ExchangeSegment.Equals(ExchangeSegment.BSECDFO))
                                {
                                    if (comboBoxSegment.SelectedItem.ToString().ToUpper().Equals("OPTION"))
                                    {
                                        if (instrumentinfo.InstrumentType.Equals(InstrumentType.Option))
                                        {
                                            list.Add(instrumentinfo.Name);
                                        }
                                    }
                                    else if (comboBoxSegment.SelectedItem.ToString().ToUpper().Equals("FUTURES"))
                                    {
                                        if (instrumentinfo.InstrumentType.Equals(InstrumentType.Future))
                                        {
                                            list.Add(instrumentinfo.Name);
                                        }
                                    }
                                }

                            }
                            else if (comboBoxExchange.Text.Equals("MCXFO"))
                            {
                                if (instrumentinfo.ExchangeSegment.Equals(ExchangeSegment.MCXFO))
                                {
                                    if (comboBoxSegment.SelectedItem.ToString().ToUpper().Equals("OPTION"))
                                    {
                                        if (instrumentinfo.InstrumentType.Equals(InstrumentType.Option))
                                        {
                                            list.Add(instrumentinfo.Name);
                                        }
                                    }
                                    else if (comboBoxSegment.SelectedItem.ToString().ToUpper().Equals("FUTURES"))
                                    {
                                        if (instrumentinfo.InstrumentType.Equals(InstrumentType.Future))
                                        {
                                            list.Add(instrumentinfo.Name);
                                        }
                                    }
                                }
                            }
                            else if (comboBoxExchange.Text.Equals("NSEFO"))
                            {
                                if (instrumentinfo.ExchangeSegment.Equals(ExchangeSegment.NSEFO))
                                {
                                    list.Add(instrumentinfo.Name);
                                }
                            }
                            else if (comboBoxExchange.Text.Equals("NSECM"))
                            {
                                {
                                    // For NSECM every name in the chosen container is listed, with
                                    // no exchange segment check.
                                    list.Add(instrumentinfo.Name);
                                }
                            }

                            else if (comboBoxExchange.Text.Equals("BSEFO")) 
                            {
                                if (instrumentinfo.ExchangeSegment.Equals(QX.Common.Lib.ExchangeSegment.BSEFO))
                                {
                                    list.Add(instrumentinfo.Name);
                                }
                            }
                            else if (comboBoxExchange.Text.Equals("BSECM")) 
                            {
                                {
                                    // For BSECM every name in the chosen container is listed, with
                                    // no exchange segment check.
                                    list.Add(instrumentinfo.Name);
                                }
                            }
                        }

                    }
                    comboBoxSymbol.Items.Clear();
           
                    // The symbol list is shown in sorted order.
                    list.Sort(); 
                    comboBoxSymbol.Items.AddRange(list.ToArray());


                    comboBoxSymbol.Enabled = true;
                }
               
            }
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void comboBoxExchange_SelectedIndexChanged(object sender, EventArgs e)     
        {

            if (comboBoxExchange.SelectedIndex >= 0)
            {
                comboBoxSegment.Items.Clear();
                comboBoxSymbol.Items.Clear();
                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();
                

                comboBoxSymbol.SelectedItem = " ";
                comboBoxExpiry.SelectedItem = " ";
                comboBoxOptionType.SelectedItem = " ";
                comboBoxStrikePrice.SelectedItem = " ";

                comboBoxSegment.Enabled = true;
                comboBoxSymbol.Enabled = false;
                comboBoxExpiry.Enabled = false;
                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;

                // Each exchange offers only its own segments. An exchange text not listed here
                // leaves the segment list empty.
                switch (comboBoxExchange.SelectedItem.ToString())
                {
                    case "BSECM":
                        comboBoxSegment.Items.Add("Equity");
                        comboBoxSegment.SelectedItem = "Equity";
                        // The segment handler is also called directly here, in addition to any
                        // call raised by setting SelectedItem.
                        segmentCombo_SelectedIndexChanged(null, null);
                        break;
                    case "BSEFO":
                        comboBoxSegment.Items.Add("Futures");
                        comboBoxSegment.Items.Add("Option");
                        // Clearing the items and then selecting "Futures" moves the index from -1
                        // to 0. That raises SelectedIndexChanged, which fills the symbol list.
                        comboBoxSegment.SelectedItem = "Futures";
                        break;

                    case "NSECM":
                        comboBoxSegment.Items.Add("Equity");
                        comboBoxSegment.SelectedItem = "Equity";
                        segmentCombo_SelectedIndexChanged(null, null);
                        break;
                    case "NSEFO":
                        comboBoxSegment.Items.Add("Futures");
                        comboBoxSegment.Items.Add("Option");
                        comboBoxSegment.SelectedItem = "Futures";
                        break;
                    case "NSECD":
                        comboBoxSegment.Items.Add("Futures"); ;
                        comboBoxSegment.Items.Add("Option");
                        comboBoxSegment.SelectedItem = "Futures";
                        break;
                    case "BSECD":
                        comboBoxSegment.Items.Add("Futures");
                        comboBoxSegment.Items.Add("Option");
                        comboBoxSegment.SelectedItem = "Futures";
                        break;
                    case "MCXFO":
                        comboBoxSegment.Items.Add("Futures"); ;
                        comboBoxSegment.Items.Add("Option");
                        comboBoxSegment.SelectedItem = "Futures";
                        break;
                    case "NCDEX":
                        comboBoxSegment.Items.Add("Futures");
                        comboBoxSegment.SelectedItem = "Futures";
                        break;
                }
            }
        }

        private void comboBoxSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxExpiry.SelectedItem = " ";
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedItem = " ";




            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0)
            {

                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();

                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;

                List<string> expiryDateList = new List<string>();
                
                // Equity has no expiry, option type or strike, so its price is requested as soon
                // as a symbol is picked. Futures wait for an expiry, and options wait for a
                // strike.
                switch (comboBoxSegment.SelectedItem.ToString())
                {
                    case "Equity":

                        calculateTotal((comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString() + "|NA|NA|NA"));
 
                        break;

                    case "Futures":
                        comboBoxExpiry.Enabled = true;
                        global::QX.Base.Common.InstrumentInfo.Futures[] futureInstrument = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
                        List<string> _futureExpiryDateList = new List<string>();

                        foreach (global::QX.Base.Common.InstrumentInfo.Futures futures in futureInstrument)
                        {
                            if (!_futureExpiryDateList.Contains(futures.ContractExpirationString))
                                if (!_futureExpiryDateList.Contains(futures.ContractExpirationString))
                                    _futureExpiryDateList.Add(futures.ContractExpirationString);
                        }
                        // Expiries are ordered by date, not by text. Each ContractExpirationString
                        // must parse with DateTime.Parse under the current culture, or the sort
                        // throws.
                        expiryDateList = _futureExpiryDateList.OrderBy(iterator => DateTime.Parse(iterator)).ToList();
                        break;

                    case "Option":
                        comboBoxExpiry.Enabled = true;
                        global::QX.Base.Common.InstrumentInfo.Options[] optionsArray = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;

                        // A symbol with no option contracts leaves the expiry list empty.
                        if (optionsArray.Length == 0) break;

                        foreach (global::QX.Base.Common.InstrumentInfo.Options _options in optionsArray)
                        {
                            if (!expiryDateList.Contains(_options.ContractExpirationString))
                                if (!expiryDateList.Contains(_options.ContractExpirationString)) 
                                    expiryDateList.Add(_options.ContractExpirationString);
                        }
                        expiryDateList = expiryDateList.OrderBy(iterator => DateTime.Parse(iterator)).ToList();
                        break;
                }
                if(expiryDateList.Count > 0) comboBoxExpiry.Items.AddRange(expiryDateList.ToArray());
            }
        }

        private void comboBoxExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedItem = " ";

            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0)
            {

                // A future is fully identified once the expiry is chosen, so pricing starts here.
                // For an option, the expiry only opens the CE/PE choice.
                if(comboBoxSegment.SelectedItem.ToString() == "Futures")
                {
                    calculateTotal((comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString() + "|" + comboBoxExpiry.SelectedItem.ToString() + "|NA|NA"));
                }
               
               else if (comboBoxSegment.SelectedItem.ToString() == "Option")
                {
                    comboBoxOptionType.Items.Clear();
                    comboBoxStrikePrice.Items.Clear();
                    comboBoxOptionType.Enabled = true;
                    comboBoxStrikePrice.Enabled = false;
                    comboBoxOptionType.Items.Add("CE");
                    comboBoxOptionType.Items.Add("PE");
                }
                   
            }
        }

        private void comboBoxOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0 && comboBoxOptionType.SelectedIndex >= 0)
            {


                if (comboBoxSegment.SelectedItem.ToString() == "Option")
                {
                    comboBoxStrikePrice.Items.Clear();
                    comboBoxStrikePrice.Enabled = true;
                    QX.Common.Lib.OptionType optType;
                    // The text "CE" or "PE" is parsed case-insensitively. If it names no
                    // OptionType member, optType keeps its default value and the lookup matches on
                    // that value.
                    Enum.TryParse<OptionType>(comboBoxOptionType.SelectedItem.ToString(), true, out optType);
                    global::QX.Base.Common.InstrumentInfo.Options[] optionInstrumentPassedArray = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(comboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && (iterator.OptionType == optType)).AvailableInstrument;
                    // No contract matches this symbol, expiry and type, so the strike list stays
                    // empty.
                    if (optionInstrumentPassedArray.Length == 0) return;
                    List<double> StrikePricelist = new List<double>();
                    foreach (global::QX.Base.Common.InstrumentInfo.Options _options in optionInstrumentPassedArray)
                    {
                        if (!StrikePricelist.Contains(_options.StrikePrice)) StrikePricelist.Add(_options.StrikePrice);
                    }
                    
                    // The strikes are sorted as numbers before they become strings, so 95 comes
                    // before 100. A string sort would put "100" first.
                    StrikePricelist.Sort();
                    List<string> StrikePriceList = new List<string>();
                    // calculateTotal and placeOrderBtn_Click parse this text back and match it
                    // with ==, so it must parse to the same double.
                    foreach (double strikePrice in StrikePricelist) StrikePriceList.Add(strikePrice.ToString());

                    if(StrikePriceList.Count>0)
                    {
                        comboBoxStrikePrice.Items.AddRange(StrikePriceList.ToArray());                      
                    }
               }
            }
        }
        private void comboBoxStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An option is priced only once all six selections are present.
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0 && comboBoxOptionType.SelectedIndex >= 0 && comboBoxStrikePrice.SelectedIndex >= 0)
            {
                {
                    calculateTotal((comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString() + "|" + comboBoxExpiry.SelectedItem.ToString() + "|" + comboBoxOptionType.SelectedItem.ToString() + "|" + comboBoxStrikePrice.SelectedItem.ToString()));

                }
            }
        }
        
        internal void Init(StrategyInfo strategyInfo, IStrategyInstanceCollection StrategyInstanceCollection, CustomizationProvider customizationProvider, OrderSide side)
        {
            _strategyInfo = strategyInfo;
            // The controls are created only in this overload. The other Init overloads and the
            // constructor do not call InitializeComponent, so the handlers below need this one to
            // have run.
            InitializeComponent();
            if (side == OrderSide.Buy)
            {
                // Index 0 is "BUY" and index 1 is "SELL", following the order of sideCombo's
                // designer items.
                sideCombo.SelectedIndex = 0;
                ForeColor = Color.Black; BackColor = Color.DodgerBlue;
            }
            else
            {
                sideCombo.SelectedIndex = 1;
                ForeColor = Color.Black; BackColor = Color.IndianRed;
            }
            // Bind the assigned client IDs and names to the ComboBoxes.

            String[] clientList = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;
            int clientCount = clientList.Count();
          
            for (int i = 0; i < clientCount; i++)
            {
                string clientId = clientList[i];
                // Getting all ID's
                cbxClientID.Items.Add(clientId);

                // Populating the key value pair...
                string name = ClientRepositoryManager.Instance.Clients.GetClientInfo(clientId).FirstName + " " + ClientRepositoryManager.Instance.Clients.GetClientInfo(clientId).LastName;
                // The name-to-ID map is keyed by "FirstName LastName" and is reached through the
                // CustomizationProvider type, not this form. Entries added by earlier dialogs stay
                // in it. When two clients share a full name, only the first ID seen is kept for
                // that name.
                if (!CustomizationProvider._clientNameIDkeyValue.ContainsKey(name)) CustomizationProvider._clientNameIDkeyValue.Add(name, clientId);

            }
            foreach (string key in CustomizationProvider._clientNameIDkeyValue.Keys)
            {
                // Getting all names which are related to IDs' From key value pair...
                comboBoxClientName.Items.Add(key);
            }
            // _cId holds the last client ID typed or picked, through the client ID handlers. A new
            // dialog starts with that ID, and falls back to the first assigned client only when
            // _cId is null.
            if (CustomizationProvider._cId != null)
            {
                cbxClientID.Text = CustomizationProvider._cId;
            }
            else if (clientCount > 0)
            cbxClientID.SelectedIndex = 0;
            //Filling the Variables...
            _strategyInstanceCollection = StrategyInstanceCollection;
            StartPosition = FormStartPosition.CenterScreen;
            comboBoxSymbol.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }

        /// <summary>
        /// The checks run in order and stop at the first failure. That failure gets one message and
        /// focus on its field, so the user sees one problem at a time.
        /// </summary>
        private bool validation()
        {
            bool noError = true;
            double lowerLimitValue;
            double upperLimitValue;

            // A field counts as blank only when its text is "" or a single space.
            if (cbxClientID.Text.Equals("") || cbxClientID.Text.Equals(" "))
            {
                cbxClientID.Focus();
            
                MessageBox.Show("Please enter Client ID");
                noError = false;
            }
            else if (comboBoxSegment.SelectedIndex < 0 || comboBoxSymbol.SelectedIndex < 0
                || (!comboBoxSegment.SelectedItem.ToString().Equals("Equity") && comboBoxExpiry.SelectedIndex < 0)
                || (comboBoxSegment.SelectedItem.ToString().Equals("Option") && (comboBoxOptionType.SelectedIndex < 0 || comboBoxStrikePrice.SelectedIndex < 0)))
            {
                comboBoxSymbol.Focus();
                MessageBox.Show("Please select Instrument");
                noError = false;
            }

            else if (txtlowerLimit.Text.Equals("") || txtlowerLimit.Text.Equals(" ") || !double.TryParse(txtlowerLimit.Text, out lowerLimitValue) || lowerLimitValue <= 0)
            {
               
                // The lower limit must also be above zero.
                txtlowerLimit.Focus();
                MessageBox.Show("Please enter Lower Limit");
                noError = false;
            }
            else if (txtupperLimit.Text.Equals("") || txtupperLimit.Text.Equals(" ") || !double.TryParse(txtupperLimit.Text, out upperLimitValue))
            {
                txtupperLimit.Focus();
                MessageBox.Show("Please enter Upper Limit");
                noError = false;
            }
            else if (txttotalQty.Text.Equals("") || txttotalQty.Text.Equals(" "))
            {
                txttotalQty.Focus();
                MessageBox.Show("Please enter Total Quantity");
                noError = false;
            }
            else if (txtsliceQty.Text.Equals("") || txtsliceQty.Text.Equals(" "))
            {
                txtsliceQty.Focus();
                MessageBox.Show("Please enter Slice Quantity");
                noError = false;
            }
            else if (txttickSize.Text.Equals("") || txttickSize.Text.Equals(" "))
            {
                txttickSize.Focus();
                MessageBox.Show("Please enter Tick Size");
                noError = false;
            }
            else if (txttimeOut.Text.Equals("") || txttimeOut.Text.Equals(" "))
            {
                txttimeOut.Focus();
                MessageBox.Show("Please enter Timeout");
                noError = false;
            }

            else if (double.Parse(txtlowerLimit.Text) > double.Parse(txtupperLimit.Text))
            {
                // Equal lower and upper limits pass, and only a lower limit above the upper one is
                // rejected.
                txtlowerLimit.Focus();
                MessageBox.Show("Upper Limit should greater than lower limit..");
                noError = false;
            }


            else if (!comboBoxExchange.Text.Equals("NSECM"))
            {

                txtsliceQty.Focus();

                // For every exchange other than NSECM, a slice quantity above 50 is rejected on
                // submit.
                short sliceQty;
                if (!Int16.TryParse(txtsliceQty.Text, out sliceQty) || sliceQty > 50)
                {
                    MessageBox.Show("Max 50 slice lot allowed in F&O ");
                    noError = false;
                }
            }

            else if ((Int16.Parse(txttickSize.Text) < 0))
            {
                txttickSize.Focus();
                MessageBox.Show("Bidding Tick should be greater than zero..");
                noError = false;
            }
            else
            { 
                    noError = true; 
            }

           
            return noError;
        }

        private void placeOrderBtn_Click(object sender, EventArgs e)
        {
            
            if (validation())
            { 
                {
                    // The strategy receives exactly one IVObject and instrument pair.
                    KeyValuePair<IVObject, long>[] ivObjectId = new KeyValuePair<IVObject, long>[1];

                    StrategyParameterInfo[] strategyParameterInfo = new StrategyParameterInfo[_strategyInfo.StrategyParameters.Length];

                    Console.WriteLine(_strategyInfo.StrategyParameters.Length);

                    for (int index = 0; index < _strategyInfo.StrategyParameters.Length; index++)
                    {
                        // Each parameter is the Clone() of the strategy's template entry, filled
                        // in by matching its Name exactly. A name not listed here keeps whatever
                        // value Clone() returned.
                        StrategyParameterInfo strategyParameterInfoRef = _strategyInfo.StrategyParameters[index].Clone();
                        strategyParameterInfo[index] = strategyParameterInfoRef;
                        switch (strategyParameterInfoRef.Name)
                        {
                            case "Activate Profiling":
                                strategyParameterInfo[index].Value = true;
                                break;

                            case "Order Routing Enabled":
                                strategyParameterInfo[index].Value = true;
                                break;

                            case "Order Side":
                                strategyParameterInfo[index].Value = sideCombo.SelectedItem.ToString();
                                Console.WriteLine(strategyParameterInfoRef.Name + sideCombo.SelectedItem.ToString());
                                break;

                            case "Slice Qty":
                                strategyParameterInfo[index].Value = txtsliceQty.Text.ToString();
                                Console.WriteLine(strategyParameterInfoRef.Name + txtsliceQty.Text.ToString());
                                break;

                            case "Lots":
                                strategyParameterInfo[index].Value = txttotalQty.Text.ToString();
                                Console.WriteLine(strategyParameterInfoRef.Name + txttotalQty.Text.ToString());
                                break;


                            case "Tick Size":
                                strategyParameterInfo[index].Value = txttickSize.Text.ToString();
                                Console.WriteLine(strategyParameterInfoRef.Name + txttickSize.Text.ToString());
                                break;

                            case "Timeout":
                                strategyParameterInfo[index].Value = txttimeOut.Text.ToString();
                                Console.WriteLine(strategyParameterInfoRef.Name + txttimeOut.Text.ToString());
                                break;

                            case "Product Type":
                                strategyParameterInfo[index].Value = txtProductType.Text.ToString();
                                Console.WriteLine(strategyParameterInfoRef.Name + txtProductType.Text.ToString());
                                break;

                            case "Client Name":
                                strategyParameterInfo[index].Value = comboBoxClientName.Text.ToString();
                                Console.WriteLine(strategyParameterInfoRef.Name + comboBoxClientName.Text.ToString());
                                break;

                            case "Upper Limit":
                                strategyParameterInfo[index].Value = txtupperLimit.Text.ToString();
                                Console.WriteLine(strategyParameterInfoRef.Name + txtupperLimit.Text.ToString());
                                break;

                            case "Lower Limit":
                                strategyParameterInfo[index].Value = txtlowerLimit.Text.ToString();
                                Console.WriteLine(strategyParameterInfoRef.Name + txtlowerLimit.Text.ToString());
                                break;

                            case "Exchange":
                                strategyParameterInfo[index].Value = comboBoxExchange.Text.ToString();
                                Console.WriteLine(strategyParameterInfoRef.Name + comboBoxExchange.Text.ToString());
                                break;

                            case "Segment":
                                strategyParameterInfo[index].Value = comboBoxSegment.Text.ToString();
                                break;

                            case "Symbol":
                                strategyParameterInfo[index].Value = comboBoxSymbol.Text.ToString();
                                break;

                            case "Expiry Date":
                                strategyParameterInfo[index].Value = comboBoxExpiry.Text.ToString();
                                break;

                            case "Option Type":
                                strategyParameterInfo[index].Value = comboBoxOptionType.Text.ToString();
                                break;

                            case "Strike Price":
                                strategyParameterInfo[index].Value = comboBoxStrikePrice.Text.ToString();
                                break;
                            
                            case "Portfolio":
                                strategyParameterInfo[index].Value = txt_portfolio.Text.ToString();
                                Console.WriteLine(strategyParameterInfoRef.Name + comboBoxExchange.Text.ToString());
                                break;

                            case "Sr.No":
                                // Sr.No is taken before the counter is incremented below. For
                                // example, with _instCount at 4 this instance gets "4" and the
                                // next one starts from 5.
                                strategyParameterInfo[index].Value = CustomizationProvider._instCount.ToString();
                                break;

                            

                        }
                    }


                    global::QX.Base.Common.InstrumentInfo.Instrument[] instrument = null;

                    switch (comboBoxSegment.SelectedItem.ToString())
                    {
                        case "Equity":
                            instrument = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
                            break;

                        case "Futures":
                            instrument = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(comboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
                            break;

                        case "Option":
                            QX.Common.Lib.OptionType optType;
                            Enum.TryParse<OptionType>(comboBoxOptionType.SelectedItem.ToString(), true, out optType);
                            double strikePrice = 0;
                            double.TryParse(comboBoxStrikePrice.SelectedItem.ToString(), out strikePrice);
                            // The strike text from the combo is parsed back and compared with ==
                            // against StrikePrice. It must therefore round-trip to the same double
                            // that was listed.
                            instrument = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(comboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && (iterator.OptionType == optType) && iterator.StrikePrice == strikePrice).AvailableInstrument;
                            break;
                    }

                    // Only the first IVObject of the strategy and the first matching instrument
                    // are used.
                    ivObjectId[0] = new KeyValuePair<IVObject, long>(_strategyInfo.IVObjects[0].Clone(), instrument[0].InstrumentID);
                    DateTime date = DateTime.Now;
                    // The resulting name has the shape "OS:<symbol>:<client
                    // name>:<now>:Inst:<portfolio>". For example, symbol XYZ, client name "Name"
                    // and portfolio "P1" give "OS:XYZ:Name:<now>:Inst:P1". The date text follows
                    // the current culture.
                    string VirtualFundName = string.Format("{0}:{1}:Inst{2}", "OS:" + instrument[0].Name, comboBoxClientName.Text + ":" + date.ToString(), ":"+txt_portfolio.Text);
                    // Both counters advance before CreateStrategyInstance runs, so they advance
                    // even when creation fails.
                    CustomizationProvider._instCount = CustomizationProvider._instCount + 1;
                    CustomizationProvider._instanceNum = CustomizationProvider._instanceNum + 1;
                    

                    string outMessage;
                    bool returnValue = _strategyInstanceCollection.CreateStrategyInstance(VirtualFundName, _strategyInfo.ConstantID, cbxClientID.Text, ivObjectId, strategyParameterInfo, out outMessage);
                    if (!returnValue)
                    {
                        MessageBox.Show(outMessage);
                    }
                    
                    // The form is disposed whether or not creation succeeded. On failure the
                    // message box is shown first.
                    Dispose();

                }
            }
            else
            {
                Console.WriteLine("Validation Failed...");
            }
        }

       

        private void tickSizeTxt_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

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
            if (comboBoxExchange.Text.Equals("NSEFO"))
            {
                short sliceQty;
                // This only warns, and only for NSEFO. Text that is not a number or falls outside
                // the Int16 range is ignored here. The limit is enforced in validation when the
                // order is placed.
                if (Int16.TryParse(txtsliceQty.Text, out sliceQty) && sliceQty > 50)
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

        public void indexFeedCheck(Int64 callbackID, Object stateObject)
        {
            // This is the callback target for the zero-price retry. stateObject is the same detail
            // string that was passed to calculateTotal.
            calculateTotal((string)stateObject);
        }

        /// <summary>
        /// detail is "Exchange|Segment|Symbol|Expiry|OptionType|Strike", with "NA" in the fields
        /// that do not apply, for example "NSECM|Equity|XYZ|NA|NA|NA". Index 0 picks the rounding
        /// and index 1 picks the container.
        /// </summary>
        public void calculateTotal(string scriptDetail)
        {
            string[] detail = scriptDetail.Split(new[] { '|' });
            global::QX.Base.Common.InstrumentInfo.Instrument[] instrument = null;
            // For Equity and Futures the instrument is looked up from the combo boxes' current
            // selection, not from detail. Only the Option branch reads symbol, expiry, type and
            // strike from the detail string. A delayed retry therefore prices whatever Equity or
            // Futures selection is showing when it fires.
            if (detail[1].Equals("Equity"))
            {
                instrument = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
            }
            else if (detail[1].Equals("Futures") || detail[1].Equals("Futures") )
            {
                instrument = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(comboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
            }
            else if (detail[1].Equals("Option") || detail[1].Equals("OPTION")) 
            {
                QX.Common.Lib.OptionType optType;
                Enum.TryParse<OptionType>(detail[4], true, out optType);
                double strikePrice = 0;
                double.TryParse(detail[5], out strikePrice);

                instrument = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(detail[2], StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(detail[3], StringComparison.InvariantCultureIgnoreCase) && (iterator.OptionType == optType) && iterator.StrikePrice == strikePrice).AvailableInstrument;
            }
            // Any exception in this block is caught and ignored. That covers a segment that
            // matched no branch (instrument stays null) and a lookup that returned an empty array.
            // In those cases the LTP and limit boxes keep their previous text.
            try
            {
                // The subscription key is built from InstrumentSubscriptionKeyName. For example,
                // instrument ID 12345 gives "12345-CustomizationProvider".
                ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(instrument[0], string.Format(InstrumentSubscriptionKeyName, instrument[0].InstrumentID), null);
                double ltp = ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(instrument[0].InstrumentID).LastPrice;

                if (ltp == 0)
                {
                    // No last price has arrived yet, so this schedules one call of indexFeedCheck
                    // with the same detail string after a 3 ms interval and leaves the limit and
                    // LTP boxes unchanged. The retry repeats for as long as LastPrice stays 0, and
                    // each pass calls Subscribe again.
                    OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(indexFeedCheck, scriptDetail, OneTimeCallbackIntervalType.TimeIntervalInMilliseconds, 3);
                    return;
                }
                // The band is 1% of the last price on each side. For example, an LTP of 250.40
                // gives 2.504, so the upper limit is 252.904, rounded to 252.9, and the lower
                // limit is 247.896, rounded to 247.9.
                double onePersplusminus = 0.01 * ltp;
                double upperLimit = 0;
                double lowerLimit = 0;

                // NSECD and BSECD prices keep 4 decimals and all other exchanges keep 2. For
                // example, an LTP of 74.1225 gives 0.741225, so the upper limit is 74.8637 and the
                // lower limit is 73.3813.
                if (detail[0].Equals("NSECD") || detail[0].Equals("BSECD"))
                {
                    upperLimit = Math.Round((ltp + onePersplusminus), 4);
                    lowerLimit = Math.Round((ltp - onePersplusminus), 4);

                    txtlowerLimit.Text = lowerLimit.ToString();
                    txtupperLimit.Text = upperLimit.ToString();
                    txtLTP.Text = Math.Round((ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(instrument[0].InstrumentID).LastPrice),4).ToString();
                   
                }
                else
                {
                    upperLimit = Math.Round((ltp + onePersplusminus), 2);
                    lowerLimit = Math.Round((ltp - onePersplusminus), 2);

                    txtlowerLimit.Text = lowerLimit.ToString();
                    txtupperLimit.Text = upperLimit.ToString();

                        txtLTP.Text = ltp.ToString(); 
                }
            }

            catch (Exception e)
            {
                
            }
        }

        private void OTCUI_FormClosing(object sender, FormClosingEventArgs e)
        {

            // The form is disposed only when no handler has cancelled the close.
            if (!e.Cancel)
            {
                Dispose();
            }
        }
        

       

        private void groupBox2_Enter(object sender, EventArgs e)


        {

        }

        private void label12_Click(object sender, EventArgs e)
        {

        }

        private void txttimeOut_Enter(object sender, EventArgs e)
        {
            // Entering the box selects its whole text, so typing replaces the old value.
            txttimeOut.Select(0, txttimeOut.Text.Length);
        }

        private void txttickSize_Enter(object sender, EventArgs e)
        {
            txttickSize.Select(0,txttickSize.Text.Length);
        }

        private void txtClientID_TextChanged(object sender, EventArgs e)
        {
            // Holding the previous ID.
            CustomizationProvider._cId = cbxClientID.Text;
        }

        private void txttimeOut_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picking an ID writes the first name mapped to that ID into the name box, and stores the
        /// ID in _cId for the next dialog.
        /// </summary>
        private void cbxClientID_SelectedIndexChanged_1(object sender, EventArgs e)
        {

            
            // Holding the previous ID.
            CustomizationProvider._cId = cbxClientID.Text;
            // When changing the ID the coresponding Name will change.
            if (CustomizationProvider._clientNameIDkeyValue.ContainsValue(cbxClientID.Text))
            comboBoxClientName.Text = CustomizationProvider._clientNameIDkeyValue.FirstOrDefault(x => x.Value == cbxClientID.Text).Key;
            

        }

        /// <summary>
        /// Picking a known name sets the matching client ID, keeping name and ID paired.
        /// </summary>
        private void comboBoxClientName_SelectedIndexChanged_1(object sender, EventArgs e)
        {         
            //Name and ID are pair, if one id is changed then the coresponding Name will also change.
            if (CustomizationProvider._clientNameIDkeyValue.ContainsKey(comboBoxClientName.Text))
            cbxClientID.Text = CustomizationProvider._clientNameIDkeyValue[comboBoxClientName.Text];
            
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OTCUI));
            this.lblEntrySide = new System.Windows.Forms.Label();
            this.txttotalQty = new System.Windows.Forms.TextBox();
            this.sideCombo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtsliceQty = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.placeOrderBtn = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxSegment = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxExchange = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxSymbol = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxExpiry = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxOptionType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxStrikePrice = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLTP = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxClientName = new System.Windows.Forms.ComboBox();
            this.txtProductType = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cbxClientID = new System.Windows.Forms.ComboBox();
            this.txtupperLimit = new System.Windows.Forms.TextBox();
            this.lblClientID = new System.Windows.Forms.Label();
            this.txtlowerLimit = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txttimeOut = new System.Windows.Forms.NumericUpDown();
            this.txttickSize = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txt_portfolio = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txttimeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txttickSize)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEntrySide
            // 
            this.lblEntrySide.AutoSize = true;
            this.lblEntrySide.ForeColor = System.Drawing.Color.Black;
            this.lblEntrySide.Location = new System.Drawing.Point(24, 25);
            this.lblEntrySide.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblEntrySide.Name = "lblEntrySide";
            this.lblEntrySide.Size = new System.Drawing.Size(82, 20);
            this.lblEntrySide.TabIndex = 36;
            this.lblEntrySide.Text = "Entry Side";
            this.lblEntrySide.Click += new System.EventHandler(this.label1_Click);
            // 
            // txttotalQty
            // 
            this.txttotalQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txttotalQty.Location = new System.Drawing.Point(161, 52);
            this.txttotalQty.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txttotalQty.Name = "txttotalQty";
            this.txttotalQty.Size = new System.Drawing.Size(111, 26);
            this.txttotalQty.TabIndex = 10;
            this.txttotalQty.Text = "1";
            this.txttotalQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txttotalQty.TextChanged += new System.EventHandler(this.totalQtytxt_TextChanged);
            // 
            // sideCombo
            // 
            this.sideCombo.AccessibleDescription = "sideCombo";
            this.sideCombo.AccessibleName = "sideComboBox";
            this.sideCombo.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.sideCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sideCombo.FormattingEnabled = true;
            this.sideCombo.Items.AddRange(new object[] {
            "BUY",
            "SELL"});
            this.sideCombo.Location = new System.Drawing.Point(28, 48);
            this.sideCombo.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.sideCombo.Name = "sideCombo";
            this.sideCombo.Size = new System.Drawing.Size(115, 28);
            this.sideCombo.TabIndex = 9;
            this.sideCombo.Text = "BUY";
            this.sideCombo.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(288, 25);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 20);
            this.label3.TabIndex = 38;
            this.label3.Text = "Slice Qty";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // txtsliceQty
            // 
            this.txtsliceQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtsliceQty.Location = new System.Drawing.Point(293, 52);
            this.txtsliceQty.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txtsliceQty.Name = "txtsliceQty";
            this.txtsliceQty.Size = new System.Drawing.Size(107, 26);
            this.txtsliceQty.TabIndex = 11;
            this.txtsliceQty.Text = "1";
            this.txtsliceQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtsliceQty.TextChanged += new System.EventHandler(this.sliceQtytxt_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(413, 25);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(115, 20);
            this.label4.TabIndex = 39;
            this.label4.Text = "Time Out (Sec)";
            // 
            // placeOrderBtn
            // 
            this.placeOrderBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.placeOrderBtn.Location = new System.Drawing.Point(811, 103);
            this.placeOrderBtn.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.placeOrderBtn.Name = "placeOrderBtn";
            this.placeOrderBtn.Size = new System.Drawing.Size(120, 33);
            this.placeOrderBtn.TabIndex = 19;
            this.placeOrderBtn.Text = "Load";
            this.placeOrderBtn.UseVisualStyleBackColor = true;
            this.placeOrderBtn.Click += new System.EventHandler(this.placeOrderBtn_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(141, 25);
            this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 20);
            this.label5.TabIndex = 31;
            this.label5.Text = "Segment";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // comboBoxSegment
            // 
            this.comboBoxSegment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxSegment.FormattingEnabled = true;
            this.comboBoxSegment.Location = new System.Drawing.Point(145, 48);
            this.comboBoxSegment.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxSegment.Name = "comboBoxSegment";
            this.comboBoxSegment.Size = new System.Drawing.Size(107, 28);
            this.comboBoxSegment.TabIndex = 4;
            this.comboBoxSegment.SelectedIndexChanged += new System.EventHandler(this.segmentCombo_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(24, 25);
            this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 20);
            this.label6.TabIndex = 30;
            this.label6.Text = "Exchange";
            // 
            // comboBoxExchange
            // 
            this.comboBoxExchange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxExchange.FormattingEnabled = true;
            this.comboBoxExchange.Items.AddRange(new object[] {
            "NSECM",
            "NSEFO",
            "NSECD",
            "MCXFO",
            "NCDEX",
            "BSECD",
            "BSECM",
            "BSEFO"});
            this.comboBoxExchange.Location = new System.Drawing.Point(28, 48);
            this.comboBoxExchange.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxExchange.Name = "comboBoxExchange";
            this.comboBoxExchange.Size = new System.Drawing.Size(97, 28);
            this.comboBoxExchange.TabIndex = 3;
            this.comboBoxExchange.SelectedIndexChanged += new System.EventHandler(this.comboBoxExchange_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(264, 25);
            this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 20);
            this.label7.TabIndex = 32;
            this.label7.Text = "Symbol";
            // 
            // comboBoxSymbol
            // 
            this.comboBoxSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxSymbol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxSymbol.FormattingEnabled = true;
            this.comboBoxSymbol.Location = new System.Drawing.Point(268, 48);
            this.comboBoxSymbol.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxSymbol.Name = "comboBoxSymbol";
            this.comboBoxSymbol.Size = new System.Drawing.Size(211, 28);
            this.comboBoxSymbol.TabIndex = 5;
            this.comboBoxSymbol.SelectedIndexChanged += new System.EventHandler(this.comboBoxSymbol_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(497, 22);
            this.label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 20);
            this.label8.TabIndex = 33;
            this.label8.Text = "Expiry Date";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // comboBoxExpiry
            // 
            this.comboBoxExpiry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxExpiry.FormattingEnabled = true;
            this.comboBoxExpiry.Location = new System.Drawing.Point(501, 48);
            this.comboBoxExpiry.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxExpiry.Name = "comboBoxExpiry";
            this.comboBoxExpiry.Size = new System.Drawing.Size(133, 28);
            this.comboBoxExpiry.TabIndex = 6;
            this.comboBoxExpiry.SelectedIndexChanged += new System.EventHandler(this.comboBoxExpiry_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(658, 22);
            this.label9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(94, 20);
            this.label9.TabIndex = 34;
            this.label9.Text = "Option Type";
            // 
            // comboBoxOptionType
            // 
            this.comboBoxOptionType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxOptionType.FormattingEnabled = true;
            this.comboBoxOptionType.Location = new System.Drawing.Point(656, 48);
            this.comboBoxOptionType.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxOptionType.Name = "comboBoxOptionType";
            this.comboBoxOptionType.Size = new System.Drawing.Size(137, 28);
            this.comboBoxOptionType.TabIndex = 7;
            this.comboBoxOptionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxOptionType_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(807, 25);
            this.label10.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 20);
            this.label10.TabIndex = 35;
            this.label10.Text = "Strike Price";
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // comboBoxStrikePrice
            // 
            this.comboBoxStrikePrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxStrikePrice.FormattingEnabled = true;
            this.comboBoxStrikePrice.Location = new System.Drawing.Point(811, 48);
            this.comboBoxStrikePrice.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxStrikePrice.Name = "comboBoxStrikePrice";
            this.comboBoxStrikePrice.Size = new System.Drawing.Size(118, 28);
            this.comboBoxStrikePrice.TabIndex = 8;
            this.comboBoxStrikePrice.SelectedIndexChanged += new System.EventHandler(this.comboBoxStrikePrice_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(546, 27);
            this.label11.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 20);
            this.label11.TabIndex = 40;
            this.label11.Text = "Tick Size";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(156, 25);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 20);
            this.label2.TabIndex = 37;
            this.label2.Text = "Total Qty";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(552, 32);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 20);
            this.label1.TabIndex = 44;
            this.label1.Text = "Current LTP:";
            // 
            // txtLTP
            // 
            this.txtLTP.BackColor = System.Drawing.Color.Black;
            this.txtLTP.ForeColor = System.Drawing.Color.Yellow;
            this.txtLTP.Location = new System.Drawing.Point(679, 25);
            this.txtLTP.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txtLTP.Name = "txtLTP";
            this.txtLTP.Size = new System.Drawing.Size(131, 26);
            this.txtLTP.TabIndex = 45;
            this.txtLTP.Text = "0";
            this.txtLTP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.txtLTP);
            this.panel1.Controls.Add(this.txt_portfolio);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Location = new System.Drawing.Point(3, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(982, 352);
            this.panel1.TabIndex = 46;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBoxClientName);
            this.groupBox2.Controls.Add(this.txtProductType);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.cbxClientID);
            this.groupBox2.Controls.Add(this.txtupperLimit);
            this.groupBox2.Controls.Add(this.lblClientID);
            this.groupBox2.Controls.Add(this.txtlowerLimit);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.txttimeOut);
            this.groupBox2.Controls.Add(this.txttickSize);
            this.groupBox2.Controls.Add(this.lblEntrySide);
            this.groupBox2.Controls.Add(this.placeOrderBtn);
            this.groupBox2.Controls.Add(this.sideCombo);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txttotalQty);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtsliceQty);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(18, 178);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.groupBox2.Size = new System.Drawing.Size(946, 162);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Strategy Parameter";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // comboBoxClientName
            // 
            this.comboBoxClientName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxClientName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxClientName.FormattingEnabled = true;
            this.comboBoxClientName.Location = new System.Drawing.Point(350, 110);
            this.comboBoxClientName.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxClientName.Name = "comboBoxClientName";
            this.comboBoxClientName.Size = new System.Drawing.Size(446, 28);
            this.comboBoxClientName.TabIndex = 18;
            this.comboBoxClientName.SelectedIndexChanged += new System.EventHandler(this.comboBoxClientName_SelectedIndexChanged_1);
            // 
            // txtProductType
            // 
            this.txtProductType.AccessibleDescription = "comboProduct";
            this.txtProductType.AccessibleName = "comboProductype";
            this.txtProductType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtProductType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.txtProductType.FormattingEnabled = true;
            this.txtProductType.Items.AddRange(new object[] {
            "NRML",
            "MIS",
            "CNC"});
            this.txtProductType.Location = new System.Drawing.Point(28, 107);
            this.txtProductType.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txtProductType.Name = "txtProductType";
            this.txtProductType.Size = new System.Drawing.Size(106, 28);
            this.txtProductType.TabIndex = 16;
            this.txtProductType.Text = "NRML";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(354, 85);
            this.label18.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(91, 20);
            this.label18.TabIndex = 1007;
            this.label18.Text = "ClientName";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(24, 82);
            this.label17.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(102, 20);
            this.label17.TabIndex = 51;
            this.label17.Text = "Product Type";
            // 
            // cbxClientID
            // 
            this.cbxClientID.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbxClientID.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxClientID.FormattingEnabled = true;
            this.cbxClientID.Location = new System.Drawing.Point(161, 110);
            this.cbxClientID.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.cbxClientID.Name = "cbxClientID";
            this.cbxClientID.Size = new System.Drawing.Size(184, 28);
            this.cbxClientID.TabIndex = 17;
            this.cbxClientID.SelectedIndexChanged += new System.EventHandler(this.cbxClientID_SelectedIndexChanged_1);
            // 
            // txtupperLimit
            // 
            this.txtupperLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtupperLimit.Location = new System.Drawing.Point(820, 50);
            this.txtupperLimit.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txtupperLimit.Name = "txtupperLimit";
            this.txtupperLimit.Size = new System.Drawing.Size(111, 26);
            this.txtupperLimit.TabIndex = 15;
            this.txtupperLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblClientID
            // 
            this.lblClientID.AutoSize = true;
            this.lblClientID.ForeColor = System.Drawing.Color.Black;
            this.lblClientID.Location = new System.Drawing.Point(163, 83);
            this.lblClientID.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblClientID.Name = "lblClientID";
            this.lblClientID.Size = new System.Drawing.Size(70, 20);
            this.lblClientID.TabIndex = 1006;
            this.lblClientID.Text = "ClientID:";
            // 
            // txtlowerLimit
            // 
            this.txtlowerLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtlowerLimit.Location = new System.Drawing.Point(687, 50);
            this.txtlowerLimit.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txtlowerLimit.Name = "txtlowerLimit";
            this.txtlowerLimit.Size = new System.Drawing.Size(109, 26);
            this.txtlowerLimit.TabIndex = 14;
            this.txtlowerLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(817, 23);
            this.label12.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(90, 20);
            this.label12.TabIndex = 49;
            this.label12.Text = "Upper Limit";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(686, 25);
            this.label13.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(89, 20);
            this.label13.TabIndex = 50;
            this.label13.Text = "Lower Limit";
            // 
            // txttimeOut
            // 
            this.txttimeOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txttimeOut.Location = new System.Drawing.Point(417, 52);
            this.txttimeOut.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txttimeOut.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.txttimeOut.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txttimeOut.Name = "txttimeOut";
            this.txttimeOut.Size = new System.Drawing.Size(116, 26);
            this.txttimeOut.TabIndex = 12;
            this.txttimeOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txttimeOut.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txttimeOut.ValueChanged += new System.EventHandler(this.txttimeOut_ValueChanged);
            this.txttimeOut.Enter += new System.EventHandler(this.txttimeOut_Enter);
            // 
            // txttickSize
            // 
            this.txttickSize.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.txttickSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txttickSize.Location = new System.Drawing.Point(550, 52);
            this.txttickSize.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txttickSize.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.txttickSize.Name = "txttickSize";
            this.txttickSize.Size = new System.Drawing.Size(125, 26);
            this.txttickSize.TabIndex = 13;
            this.txttickSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txttickSize.Enter += new System.EventHandler(this.txttickSize_Enter);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.comboBoxExchange);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.comboBoxSegment);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.comboBoxSymbol);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.comboBoxExpiry);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.comboBoxOptionType);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.comboBoxStrikePrice);
            this.groupBox1.Location = new System.Drawing.Point(18, 65);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.groupBox1.Size = new System.Drawing.Size(948, 105);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Symbol Parameter";
            // 
            // txt_portfolio
            // 
            this.txt_portfolio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_portfolio.Location = new System.Drawing.Point(347, 25);
            this.txt_portfolio.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txt_portfolio.Name = "txt_portfolio";
            this.txt_portfolio.Size = new System.Drawing.Size(149, 26);
            this.txt_portfolio.TabIndex = 1;
            this.txt_portfolio.Text = "  ";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(265, 32);
            this.label16.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(71, 20);
            this.label16.TabIndex = 50;
            this.label16.Text = "Portfolio:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label15.ForeColor = System.Drawing.Color.Blue;
            this.label15.Location = new System.Drawing.Point(144, 28);
            this.label15.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(94, 22);
            this.label15.TabIndex = 50;
            this.label15.Text = "Order Slicer";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(42, 28);
            this.label14.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(91, 20);
            this.label14.TabIndex = 50;
            this.label14.Text = "Algo Name:";
            // 
            // OTCUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(982, 350);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "OTCUI";
            this.Text = "Contoso Trading";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OTCUI_FormClosing);
            this.Load += new System.EventHandler(this.OTCUI_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txttimeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txttickSize)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
     }
}
