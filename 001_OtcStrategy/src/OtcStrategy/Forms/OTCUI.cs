using StandardStrategyPlugin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Common.Lib;

namespace OtcStrategy.Forms
{
    /// <summary>
    /// class to start instance of strategy
    /// </summary>
    public partial class OTCUI : Form
    {
        /// <summary>
        /// Gets or sets StrategyInstances
        /// </summary>
        public IStrategyInstanceCollection _strategyInstanceCollection;

        /// <summary>
        /// Gets or sets StrategyInstanceInfo
        /// </summary>
        public StrategyInstanceInfo _strategyInstanceInfo = null;

        /// <summary>
        /// Gets or sets StrategyInfo
        /// </summary>        
        public StrategyInfo _strategyInfo = null;

        /// <summary>
        /// Gets or sets CustomizationProvider
        /// </summary>        
        public CustomizationProvider _customizationProviderObj = null;

        /// <summary>
        /// When set, this instrument is used for the order and the scrip combos only display it.
        /// </summary>
        private Instrument _MWinstrumentSelected = null;

        public OTCUI(CustomizationProvider _cProvider, OrderSide oSide, Instrument instrumentSelected)
        {
            _customizationProviderObj = _cProvider;
            _MWinstrumentSelected = instrumentSelected;
            InitializeComponent();
            // Index 0 is the first designer item, NRML.
            this.comboBoxProdT.SelectedIndex = 0;
            if (_MWinstrumentSelected != null)
            {
                // Each level is filled only after its parent, because setting a parent's
                // SelectedItem raises its SelectedIndexChanged handler, which clears the child
                // combos. Each combo is cut down to the single value taken from the instrument, so
                // the prefilled instrument cannot be changed from these lists.
                comboBoxExchange.Items.Clear();
                comboBoxExchange.Items.Add(_MWinstrumentSelected.ExchangeSegment.ToString());
                comboBoxExchange.SelectedItem = _MWinstrumentSelected.ExchangeSegment.ToString();

                comboBoxSegment.Items.Clear();
                comboBoxSegment.Items.Add(_MWinstrumentSelected.InstrumentType.ToString());
                comboBoxSegment.SelectedItem = _MWinstrumentSelected.InstrumentType.ToString();
                // DisplayName is split on spaces, and the token count decides how many levels are
                // filled. One token fills the symbol, two add the expiry, three add the option
                // type and four add the strike. For example "A B C D" gives symbol A, expiry B,
                // option type C and strike D. With five or more tokens only exchange and segment
                // are filled, and no LTP is requested.
                string[] _Name = _MWinstrumentSelected.DisplayName.Split(new char[] { ' ' });
                if (_Name.Length == 1)
                {
                    comboBoxSymbol.Items.Clear();
                    comboBoxSymbol.Items.Add(_Name[0]);
                    comboBoxSymbol.SelectedItem = _Name[0];
                    setLTP(comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString() + "|NA|NA|NA");
                }
                else if (_Name.Length == 2)
                {
                    comboBoxSymbol.Items.Clear();
                    comboBoxSymbol.Items.Add(_Name[0]);
                    comboBoxSymbol.SelectedItem = _Name[0];

                    comboBoxExpiry.Items.Clear();
                    comboBoxExpiry.Items.Add(_Name[1]);
                    comboBoxExpiry.SelectedItem = _Name[1];
                    setLTP(comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString() + "|" + comboBoxExpiry.SelectedItem.ToString() + "|NA|NA");
                }
                else if (_Name.Length == 3)
                {
                    comboBoxSymbol.Items.Clear();
                    comboBoxSymbol.Items.Add(_Name[0]);
                    comboBoxSymbol.SelectedItem = _Name[0];

                    comboBoxExpiry.Items.Clear();
                    comboBoxExpiry.Items.Add(_Name[1]);
                    comboBoxExpiry.SelectedItem = _Name[1];

                    comboBoxOptionType.Items.Clear();
                    comboBoxOptionType.Items.Add(_Name[2]);
                    comboBoxOptionType.SelectedItem = _Name[2];
                    setLTP(comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString() + "|" + comboBoxExpiry.SelectedItem.ToString() + "|" + comboBoxOptionType.SelectedItem.ToString() + "|NA");
                }
                else if (_Name.Length == 4)
                {
                    comboBoxSymbol.Items.Clear();
                    comboBoxSymbol.Items.Add(_Name[0]);
                    comboBoxSymbol.SelectedItem = _Name[0];

                    comboBoxExpiry.Items.Clear();
                    comboBoxExpiry.Items.Add(_Name[1]);
                    comboBoxExpiry.SelectedItem = _Name[1];

                    comboBoxOptionType.Items.Clear();
                    comboBoxOptionType.Items.Add(_Name[2]);
                    comboBoxOptionType.SelectedItem = _Name[2];

                    comboBoxStrikePrice.Items.Clear();
                    comboBoxStrikePrice.Items.Add(_Name[3]);
                    comboBoxStrikePrice.SelectedItem = _Name[3];
                    setLTP(comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString() + "|" + comboBoxExpiry.SelectedItem.ToString() + "|" + comboBoxOptionType.SelectedItem.ToString() + "|" + comboBoxStrikePrice.SelectedItem.ToString());
                }
            }

            // Setting the index raises comboBox1_SelectedIndexChanged, which colors the form blue
            // for BUY (index 0) and red for SELL (index 1). Any side other than Buy maps to SELL.
            sideCombo.SelectedIndex = ((oSide == OrderSide.Buy) ? 0 : 1);

            // Clients are listed in the order given and the first is preselected. With none
            // assigned the combo stays empty, and its empty Text is what gets passed as the
            // client.
            string[] _ClientIDs = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;
            var _AssignedClientsCount = _ClientIDs.Count();
            for (int i = 0; i < _AssignedClientsCount; i++)
            {
                string _ClientID = _ClientIDs[i];
                comboBoxClient.Items.Add(_ClientID);
            }
            if (_AssignedClientsCount > 0)
            {
                comboBoxClient.SelectedItem = _ClientIDs[0];
            }
            
            totalQtytxt.Select();
            totalQtytxt.Focus();

        }

        private void InitializeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void SelectSymbol_Click(object sender, EventArgs e)
        {

        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This matches the exact designer items "BUY" and "SELL"; any other text leaves the
            // current colors.
            switch (sideCombo.SelectedItem.ToString())
            {
                case "BUY":
                    {
                        this.ForeColor = Color.Black;
                        this.BackColor = Color.DodgerBlue;

                        break;
                    }
                case "SELL":
                    {
                        this.ForeColor = Color.Black;
                        this.BackColor = Color.IndianRed;
                        break;
                    }
            }
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the symbol list for the selected segment from every instrument in that
        /// container, with one entry per name, sorted. The segment text must be exactly "Equity",
        /// "Futures" or "Option"; anything else leaves instruments null and adds nothing. This is
        /// also called directly with null arguments, so sender and e must stay unused.
        /// </summary>
        private void segmentCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxSymbol.SelectedItem = " ";
            comboBoxExpiry.SelectedItem = " ";
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedItem = " ";
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0)
            {
                comboBoxSegment.Enabled = true;
                comboBoxExpiry.Enabled = false;
                comboBoxOptionType.Enabled = false;
                comboBoxStrikePrice.Enabled = false;

                comboBoxSymbol.Items.Clear();
                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();
                Instrument[] instruments = null;
                switch (comboBoxSegment.SelectedItem.ToString())
                {
                    case "Equity":
                        {
                            instruments = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.AvailableInstrument;
                            break;
                        }
                    case "Futures":
                        {
                            instruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.AvailableInstrument;
                            break;
                        }
                    case "Option":
                        {
                            instruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.AvailableInstrument;
                            break;
                        }
                }

                if (instruments != null)
                {
                    List<string> scrips = new List<string>();
                    foreach (var item in instruments)
                    {
                        if (!scrips.Contains(item.Name))
                            scrips.Add(item.Name);
                    }
                    scrips.Sort();
                    comboBoxSymbol.Items.AddRange(scrips.ToArray());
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
                switch (comboBoxExchange.SelectedItem.ToString())
                {
                    case "NSECM":
                        {
                            comboBoxSegment.Items.Add("Equity");
                            comboBoxSegment.SelectedItem = "Equity";
                            segmentCombo_SelectedIndexChanged(null, null);
                            break;
                        }
                    case "NSEFO":
                        {
                            comboBoxSegment.Items.Add("Futures");
                            comboBoxSegment.Items.Add("Option");
                            comboBoxSegment.SelectedItem = "Futures";
                            break;
                        }

                }
            }
        }

        /// <summary>
        /// Equity is complete at the symbol level, so its LTP is fetched here. Futures and Options
        /// go on to the expiry list.
        /// </summary>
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





                List<Futures> futures = null;
                List<Options> options = null;
                List<string> expiry = new List<string>();
                switch (comboBoxSegment.SelectedItem.ToString())
                {
                    case "Equity":
                        {
                            setLTP(comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString() + "|NA|NA|NA");
                            break;
                        }
                    case "Futures":
                        {
                            comboBoxExpiry.Enabled = true;
                            // The list is ordered by ContractExpiration here, so the expiry list
                            // built below comes out in date order. It is never sorted as text, and
                            // a repeated expiry string keeps its first position.
                            futures = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument.OrderBy(iterator => iterator.ContractExpiration).ToList();
                            if (futures.Count > 0)
                            {
                                foreach (var item in futures)
                                {
                                    if (!expiry.Contains(item.ContractExpirationString))
                                        expiry.Add(item.ContractExpirationString);
                                }
                            }
                            break;
                        }
                    case "Option":
                        {
                            comboBoxExpiry.Enabled = true;
                            options = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument.OrderBy(iterator => iterator.ContractExpiration).ToList();
                            if (options.Count > 0)
                            {
                                foreach (var item in options)
                                {
                                    if (!expiry.Contains(item.ContractExpirationString))
                                        expiry.Add(item.ContractExpirationString);
                                }
                            }

                            break;
                        }
                }

                if (expiry.Count > 0)
                {
                    comboBoxExpiry.Items.AddRange(expiry.ToArray());
                }

            }
        }

        /// <summary>
        /// Futures are complete at the expiry level. Options still need a type, offered as the
        /// fixed pair CE and PE.
        /// </summary>
        private void comboBoxExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxOptionType.SelectedItem = " ";
            comboBoxStrikePrice.SelectedItem = " ";
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0)
            {
                if (comboBoxSegment.SelectedItem.ToString() == "Futures")
                {
                    setLTP(comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString() + "|" + comboBoxExpiry.SelectedItem.ToString() + "|NA|NA");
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
                    OptionType optType;
                    // CE and PE must match OptionType names, ignoring case. If parsing fails,
                    // optType keeps default(OptionType) and is still used in the filter.
                    Enum.TryParse<OptionType>(comboBoxOptionType.SelectedItem.ToString(), true, out optType);
                    var options = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(comboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.OptionType == optType).AvailableInstrument;
                    if (options.Length > 0)
                    {
                        // Strikes are deduplicated and sorted as numbers before being turned into
                        // text, so 950 is listed before 1000. Sorting the strings would put "1000"
                        // first.
                        List<double> sp = new List<double>();
                        foreach (var item in options)
                        {
                            if (!sp.Contains(item.StrikePrice))
                                sp.Add(item.StrikePrice);
                        }
                        sp.Sort();
                        List<string> sps = new List<string>();
                        foreach (var item in sp)
                            sps.Add(item.ToString());
                        if (sps.Count > 0)
                        {
                            comboBoxStrikePrice.Items.AddRange(sps.ToArray());
                        }
                    }
                }
            }
        } 

        /// <summary>
        /// Returns unless a strike and every parent level are selected, so a partial selection
        /// never requests a price.
        /// </summary>
        private void comboBoxStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxStrikePrice.SelectedIndex < 0 || comboBoxExchange.SelectedItem == null || comboBoxSegment.SelectedItem == null || comboBoxSymbol.SelectedItem == null || comboBoxExpiry.SelectedItem == null || comboBoxOptionType.SelectedItem == null)
                return;
            setLTP(comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString() + "|" + comboBoxExpiry.SelectedItem.ToString() + "|" + comboBoxOptionType.SelectedItem.ToString() + "|" + comboBoxStrikePrice.SelectedItem.ToString());
        }

        /// <summary>
        /// Initializes form required objects
        /// </summary>
        /// <param name="strategyInfo">Strategy information</param>
        /// <param name="StrategyInstanceCollection">Object having all strategy instances</param>
        /// <param name="customizationProvider">Customization provider</param>
        internal void Init(StrategyInfo strategyInfo, IStrategyInstanceCollection StrategyInstanceCollection, CustomizationProvider customizationProvider)
        {
            _strategyInfo = strategyInfo;
            InitializeComponent();
            _strategyInstanceCollection = StrategyInstanceCollection;

            StartPosition = FormStartPosition.CenterScreen;
            comboBoxSymbol.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

            
        }

        private void placeOrderBtn_Click(object sender, EventArgs e)
        {
            Instrument instrument = null;
            // An instrument passed to the constructor takes precedence; the scrip combos are then
            // neither checked nor read.
            if (_MWinstrumentSelected != null)
            {
                instrument = _MWinstrumentSelected;
            }
            else
            {
                if (comboBoxSegment.SelectedItem == null)
                {
                    MessageBox.Show("Select Segment");
                    return;
                }
                if (comboBoxSymbol.SelectedItem == null)
                {
                    MessageBox.Show("Select Symbol");
                    return;
                }
                switch (comboBoxSegment.SelectedItem.ToString())
                {
                    case "Equity":
                        {

                            // Only the first match is used, so AvailableInstrument must hold at
                            // least one instrument for the chosen values.
                            instrument = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument[0];
                            break;
                        }
                    case "Futures":
                        {
                            if (comboBoxExpiry.SelectedItem == null)
                            {
                                MessageBox.Show("Select Expiry");
                                return;
                            }
                            instrument = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(comboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument[0];
                            break;
                        }
                    case "Option":
                        {
                            if (comboBoxOptionType.SelectedItem == null)
                            {
                                MessageBox.Show("Select OptionType");
                                return;
                            }
                            if (comboBoxStrikePrice.SelectedItem == null)
                            {
                                MessageBox.Show("Select SP");
                                return;
                            }
                            OptionType optType;
                            double strikePrice;
                            Enum.TryParse<OptionType>(comboBoxOptionType.SelectedItem.ToString(), true, out optType);
                            // The strike text was produced by double.ToString when the list was
                            // filled. After parsing it back, it is matched against StrikePrice
                            // with exact equality.
                            double.TryParse(comboBoxStrikePrice.SelectedItem.ToString(), out strikePrice);
                            instrument = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(comboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.OptionType == optType && iterator.StrikePrice == strikePrice).AvailableInstrument[0];
                            break;
                        }
                }
            }
            if (instrument != null)
            {
                // Total qty, slice qty, timeout and bidding tick must each parse as int. The
                // checks run in that order and the first failure stops with its own message. The
                // parsed values are discarded; the raw text is what is passed on.
                int forChecking;
                if (!int.TryParse(totalQtytxt.Text, out forChecking))
                {
                    MessageBox.Show("invalid Qty ");

                    return;
                }

                if (!int.TryParse(sliceQtytxt.Text, out forChecking))
                {
                    MessageBox.Show("invalid Slice Qty ");

                    return;
                }

                if (!int.TryParse(timeOuttxt.Text, out forChecking))
                {
                    MessageBox.Show("invalid timeout");

                    return;
                }

                if (!int.TryParse(tickSizeTxt.Text, out forChecking))
                {
                    MessageBox.Show("invalid bidding tick");

                    return;
                }
                // A trailing dot is completed before parsing, e.g. "101." becomes "101.0". The new
                // text is written back to the box and raises lowerLimit_TextChanged.
                if (lowerLimit.Text.EndsWith("."))
                {
                    lowerLimit.Text = lowerLimit.Text + "0";
                }
                double forChecking1;
                if (!double.TryParse(lowerLimit.Text, out forChecking1))
                {
                    MessageBox.Show("invalid loweLimit ");

                    return;
                }

                if (!double.TryParse(upperLimit.Text, out forChecking1))
                {
                    MessageBox.Show("invalid upperLimit ");

                    return;
                }
                // The strategy receives its parameters as a ten-element string array. The array is
                // built by joining the fields with commas and splitting them again, so each
                // field's position is the contract: client, product type, side, total qty, slice
                // qty, bidding tick, timeout, the fixed value 100000, lower limit, upper limit.
                // Bidding tick comes before timeout here even though the form shows timeout first.
                // A comma inside any field would add an element and shift every later position.
                if (!(_customizationProviderObj.createAndRunInstance(instrument, (comboBoxClient.Text + "," + comboBoxProdT.Text + "," + sideCombo.Text + "," + totalQtytxt.Text + "," + sliceQtytxt.Text + "," + tickSizeTxt.Text + "," + timeOuttxt.Text + "," + "100000" + "," + lowerLimit.Text + "," + upperLimit.Text).Split(new char[] { ',' }))))
                {
                    MessageBox.Show("Please check Parameters ", "Parameter Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // The form closes only after createAndRunInstance reports success. On false it
                // stays open with the entered values so they can be corrected.
                Close();
            }


        }


        private void tickSizeTxt_TextChanged(object sender, EventArgs e)
        {
            // Non-integer text is cleared, and setting Text to "" raises this handler again, which
            // stops at the empty check. A lone "-" fails int.TryParse, so a negative value cannot
            // be typed starting with its sign.
            if (tickSizeTxt.Text != "")
            {
                int forChecking;
                if (!int.TryParse(tickSizeTxt.Text, out forChecking))
                {
                    MessageBox.Show("This is a number only field");
                    tickSizeTxt.Text = "";
                }
            }
        
        }
        private void timeOuttxt_TextChanged(object sender, EventArgs e)
        {
            if (timeOuttxt.Text != "")
            {
                int forChecking;
                if (!int.TryParse(timeOuttxt.Text, out forChecking))
                {
                    MessageBox.Show("This is a number only field");
                    timeOuttxt.Text = "";
                }
            }
        }

        private void totalQtytxt_TextChanged(object sender, EventArgs e)
        {
            if (totalQtytxt.Text != "")
            {
                int forChecking;
                if (!int.TryParse(totalQtytxt.Text, out forChecking))
                {
                    MessageBox.Show("This is a number only field");
                    totalQtytxt.Text = "";
                }
            }
        }

        private void OTCUI_Load(object sender, EventArgs e)
        {

        }

        private void sliceQtytxt_TextChanged(object sender, EventArgs e)
        {
            // This runs only when both fields hold text, so a slice typed before the total is not
            // checked until the slice is edited again. Non-numeric slice text is cleared, which
            // raises this handler again with empty text. The remainder check below then parses 0
            // and is skipped.
            if (totalQtytxt.Text != "" && sliceQtytxt.Text != "")
            {
                int forChecking;
                if (!int.TryParse(sliceQtytxt.Text, out forChecking))
                {
                    MessageBox.Show("This is a number only field");
                    sliceQtytxt.Text = "";
                }
                int sliceQty = 0;
                int.TryParse(sliceQtytxt.Text, out sliceQty);
                int totalQty = 0;
                int.TryParse(totalQtytxt.Text, out totalQty);
                // The sliceQty != 0 guard avoids division by zero. For example, total 100 with slice
                // 30 leaves 10, so the message is shown, while total 100 with slice 25 leaves 0.
                // The value is kept either way, so this is only a warning.
                if (sliceQty != 0 && totalQty % sliceQty != 0)
                {
                    MessageBox.Show("Slice Quantity Should be multiple of Total Quantity");
                }
            }
        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (upperLimit.Text != "")
            {
                double forChecking;
                if (!double.TryParse(upperLimit.Text, out forChecking))
                {
                    MessageBox.Show("This is a decimal only field");
                    upperLimit.Text = "";
                }
            }
        }

        private void lowerLimit_TextChanged(object sender, EventArgs e)
        {
            if (lowerLimit.Text != "")
            {
                double forChecking;
                if (!double.TryParse(lowerLimit.Text, out forChecking))
                {
                    MessageBox.Show("This is a decimal only field");
                    lowerLimit.Text = "";
                }
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// scriptDetail has six '|'-separated fields: exchange|segment|symbol|expiry|option
        /// type|strike, with "NA" where a level does not apply. Only field 1 chooses the container.
        /// The Equity and Futures branches read symbol and expiry from the combos; only the Option
        /// branch reads fields 2 to 5.
        /// </summary>
        public void setLTP(string scriptDetail)
        {
            string[] detail = scriptDetail.Split('|');
            Instrument[] instrument = null;
            if (detail[1].Equals("Equity"))
                instrument = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
            else if (detail[1].Equals("Futures") || detail[1].Equals("Futures"))
                instrument = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(comboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
            else if (detail[1].Equals("Option") || detail[1].Equals("OPTION") || detail[1].Equals("Options") || detail[1].Equals("OPTIONS"))
            {
                OptionType optType;
                double strikePrice;
                Enum.TryParse<OptionType>(detail[4], true, out optType);
                double.TryParse(detail[5], out strikePrice);
                instrument = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(detail[2], StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(detail[3], StringComparison.InvariantCultureIgnoreCase) && iterator.OptionType == optType && iterator.StrikePrice == strikePrice).AvailableInstrument;
            }

            // Any exception while taking the first instrument or reading its last price is
            // swallowed, leaving txtLTP with its previous text ("0" at start).
            try
            {
                double exchangePrice = ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(instrument[0].InstrumentID).LastPrice;
                txtLTP.Text = exchangePrice.ToString();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Escape closes the form from any control, because ProcessCmdKey sees the key before the
        /// focused control does.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void OTCUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!e.Cancel) Dispose();
        }
    }
}
