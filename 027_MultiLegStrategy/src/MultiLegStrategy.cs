/*
 * Lets the user pick the instrument for a strategy leg through a chain of dependent combo boxes:
 * exchange, then segment, symbol, expiry, option type and strike price. Each handler in the chain
 * resets and disables the controls below its own level, then fills the next list from the
 * instruments held in ClientRepositoryManager.Instance.InstrumentContainer. The handlers take the
 * combo boxes as parameters, so one piece of logic can serve the first leg or any of the numbered
 * leg sets. Init must run first because it creates the controls, fills the client list, restores
 * earlier values and only then subscribes the handlers. The exchange choice also sets default
 * start and end times and the decimal precision of the entry, profit and stop-loss levels.
 */
#pragma warning disable 1591

namespace MultiLegStrategy
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using QX.Base.Common;
    using QX.Base.Common.InstrumentInfo;
    using CYTEVIO.Blitz.ClientRepository;
    using QX.Common.Lib;
    using CYTEVIO.Blitz.Core;

    #endregion

    public partial class MultiLegStrategy : Form
    {
        /// <summary>
        /// Instance collection, strategy info and provider are public and start as null; Init fills
        /// _strategyInfo, _strategyInstanceCollection and _customizationProviderObj.
        /// </summary>
        public IStrategyInstanceCollection _strategyInstanceCollection = null;
        public StrategyInstanceInfo _strategyInstanceInfo = null;
        public StrategyInfo _strategyInfo = null;
        public CustomizationProvider _customizationProviderObj = null;
        private List<string> _clientInputListFromFile = null;
        private string scriptName;
        /// <summary>
        /// Format string whose {0} placeholder is filled with string.Format to build a key ending
        /// in "-CustomizationProvider".
        /// </summary>
        private const string InstrumentSubscriptionKeyName = "{0}-CustomizationProvider";

        private Button Btn_Add;
        private Label lbl_Segment;
        private ComboBox comboBoxSegment;
        private Label lbl_Exchange;
        private ComboBox comboBoxExchange;
        private Label lbl_Symbol;
        private ComboBox comboBoxSymbol;
        private Label lbl_ExpDate;
        private ComboBox comboBoxExpiry;
        private Label lbl_OptionType;
        private ComboBox comboBoxOptionType;
        private Label lbl_StrikePrice;
        private ComboBox comboBoxStrikePrice;
        private GroupBox groupBoxSymbolParameter;
        private Label lbl_portfolio;
        private TextBox txt_PortFolio;
        private GroupBox groupBoxStrategyParameter;
        private Label lbl_StartTime;
        private Label lbl_EndTime;
        private Label lbl_ProductType;
        private ComboBox comboBoxProductType;
        private Panel panelMain;
        private Label lbl_ClientID;
        private Label label1;
        private Label algoName;
        private TextBox textStartTime;
        private TextBox textEndTime;
        /// <summary>
        /// The stop-loss, profit and entry level inputs are public; comboBoxExchangeHandler sets
        /// their DecimalPlaces to 2, or to 4 for NSECD.
        /// </summary>
        public NumericUpDown textSLlevel;
        private Label label10;
        /// <summary>
        /// Controls ending in 4, 3 and 2 repeat the first leg's exchange, segment, symbol, expiry,
        /// option type and strike set for further legs. The parameterised handlers below can run
        /// against any of these sets.
        /// </summary>
        private ComboBox comboBoxExchange4;
        private ComboBox comboBoxStrikePrice4;
        private ComboBox comboBoxSegment4;
        private ComboBox comboBoxOptionType4;
        private ComboBox comboBoxSymbol4;
        private ComboBox comboBoxExpiry4;
        private Label label9;
        private ComboBox comboBoxExchange3;
        private ComboBox comboBoxStrikePrice3;
        private ComboBox comboBoxSegment3;
        private ComboBox comboBoxOptionType3;
        private ComboBox comboBoxSymbol3;
        private ComboBox comboBoxExpiry3;
        private Label label8;
        private ComboBox comboBoxExchange2;
        private ComboBox comboBoxStrikePrice2;
        private ComboBox comboBoxSegment2;
        private ComboBox comboBoxOptionType2;
        private ComboBox comboBoxSymbol2;
        private ComboBox comboBoxExpiry2;
        private Label label4;
        /// <summary>
        /// The lot counts and side combos for legs 2 to 4 sit beside the first leg's
        /// numericUpDownLot and comboBoxSide.
        /// </summary>
        public NumericUpDown numericUpDownLot4;
        public NumericUpDown numericUpDownLot3;
        public NumericUpDown numericUpDownLot2;
        private ComboBox comboBoxSide4;
        private ComboBox comboBoxSide3;
        private ComboBox comboBoxSide2;
        private ComboBox comboBoxSide;
        private Label label12;
        private Label label11;
        private ComboBox comboBoxLegSelect;
        private Label label13;
        private Label label5;
        private TextBox textBoxCurrentValue;
        public NumericUpDown textProfitLevel;
        public NumericUpDown textEntryLevel;
        private Label lbl_Lot;
        private ComboBox comboBoxReEntry;
        private Label label6;
        private Button buttonGetCurrentValue;
        public NumericUpDown numericUpDownRounds;
        private Label NumberOfRound;
        public NumericUpDown numericUpDownLot;
        private CheckBox checkBoxLoss;
        private CheckBox checkBoxProfit;
        private ComboBox cbxClientID;
        private ComboBox comboBoxSLEntry;
        private Label label2;
        private Button buttonClientInput;
        private CheckBox checkBoxClientInput;
        /// <summary>
        /// Holds designer-created components so they can be disposed together with the form.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The constructor does no setup; controls only exist once Init has called
        /// InitializeComponent, so the form has to go through Init before it is shown.
        /// </summary>
        public MultiLegStrategy()
        {
        }
        
        private void SelectSymbol_Click(object sender, EventArgs e)
        {
            
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// segment combo change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void segmentCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs the segment step against the first leg's combo boxes.
            segmentComboHandler(comboBoxExchange, comboBoxSegment, comboBoxSymbol, comboBoxExpiry,
                comboBoxOptionType, comboBoxStrikePrice);
        }
        private void segmentComboHandler(ComboBox inputcomboBoxExchange, ComboBox inputcomboBoxSegment, ComboBox inputcomboBoxSymbol,
                ComboBox inputcomboBoxExpiry, ComboBox inputcomboBoxOptionType, ComboBox inputcomboBoxStrikePrice)
        {
            // The lower selections are reset before the guard, so they are cleared even when the
            // exchange or segment has nothing selected.
            inputcomboBoxSymbol.SelectedItem = " ";
            inputcomboBoxExpiry.SelectedItem = " ";
            inputcomboBoxOptionType.SelectedItem = " ";
            inputcomboBoxStrikePrice.SelectedItem = " ";
            // The symbol list is rebuilt only when both an exchange and a segment are selected;
            // otherwise the lists keep their current items.
            if (inputcomboBoxExchange.SelectedIndex >= 0 && inputcomboBoxSegment.SelectedIndex >= 0)
            {
                inputcomboBoxSegment.Enabled = true;
                inputcomboBoxExpiry.Enabled = false;
                inputcomboBoxOptionType.Enabled = false;
                inputcomboBoxStrikePrice.Enabled = false;
                // The lists for symbol, expiry, option type and strike are emptied so that nothing
                // from the previous segment is left behind.
                inputcomboBoxSymbol.Items.Clear();
                inputcomboBoxExpiry.Items.Clear();
                inputcomboBoxOptionType.Items.Clear();
                inputcomboBoxStrikePrice.Items.Clear();
                Instrument[] InstrumentList = null;

                // These case strings must match the segment names that comboBoxExchangeHandler
                // adds exactly. For any other text InstrumentList stays null, and the symbol list
                // stays empty and keeps its enabled state.
                switch (inputcomboBoxSegment.SelectedItem.ToString())
                {
                    case "Equity":
                        InstrumentList = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.AvailableInstrument;
                        break;
                    case "Futures":
                        InstrumentList = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.AvailableInstrument;
                        // Futures unlock the expiry choice. Option unlocks expiry, option type and
                        // strike. Equity leaves all three disabled.
                        inputcomboBoxExpiry.Enabled = true;
                        break;
                    case "Option":
                        InstrumentList = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.AvailableInstrument;
                        inputcomboBoxExpiry.Enabled = true;
                        inputcomboBoxOptionType.Enabled = true;
                        inputcomboBoxStrikePrice.Enabled = true;
                        break;
                    default:
                        break;
                }

                // Symbols are collected from the chosen container and then filtered by the
                // exchange text.
                if (InstrumentList != null)
                {
                    var instrumentNameList = new List<string>();
                    foreach (var instrument in InstrumentList)
                    {
                            // Several instruments can share a Name, so each name is added only
                            // once.
                            if (!instrumentNameList.Contains(instrument.Name))
                            {
                                // NSECD keeps only NSECURRENCY instruments of the currency option
                                // or currency future type that matches the segment. So NSECD with
                                // any segment other than Option or Futures produces an empty list.
                                if (inputcomboBoxExchange.Text.Equals("NSECD"))
                                {
                                    if (instrument.ExchangeSegment.Equals(ExchangeSegment.NSECURRENCY))
                                    {
                                        if (inputcomboBoxSegment.SelectedItem.ToString().ToUpper().Equals("OPTION"))
                                        {
                                            if (instrument.InstrumentType.Equals(InstrumentType.OPTIONCURRENCY)) { instrumentNameList.Add(instrument.Name); }
                                        }
                                        else if (inputcomboBoxSegment.SelectedItem.ToString().ToUpper().Equals("FUTURES"))
                                        {
                                            if (instrument.InstrumentType.Equals(InstrumentType.FUTURECURRENCY)) { instrumentNameList.Add(instrument.Name); }
                                        }

                                    }
                                }
                                else if (inputcomboBoxExchange.Text.Equals("MCXFO"))
                                {
                                    // MCXFO, NSEFO and BSEFO keep only instruments whose
                                    // ExchangeSegment matches. NSECM and BSECM add every
                                    // instrument in the container with no segment check.
                                    if (instrument.ExchangeSegment.Equals(ExchangeSegment.MCXFO)) { instrumentNameList.Add(instrument.Name); }
                                }
                                else if (inputcomboBoxExchange.Text.Equals("NSEFO"))
                                {
                                    if (instrument.ExchangeSegment.Equals(ExchangeSegment.NSEFO)) { instrumentNameList.Add(instrument.Name); }
                                }
                                else if (inputcomboBoxExchange.Text.Equals("NSECM"))
                                {
                                    instrumentNameList.Add(instrument.Name);
                                }
                                else if (inputcomboBoxExchange.Text.Equals("BSEFO"))
                                {
                                    if (instrument.ExchangeSegment.Equals(ExchangeSegment.BSEFO)) { instrumentNameList.Add(instrument.Name); }
                                }
                                else if (inputcomboBoxExchange.Text.Equals("BSECM"))
                                {
                                    instrumentNameList.Add(instrument.Name);
                                }
                            }
                        
                    }
                    // The names are sorted alphabetically before being shown. The symbol box is
                    // enabled even when no name passed the filters.
                    instrumentNameList.Sort();
                    inputcomboBoxSymbol.Items.AddRange(instrumentNameList.ToArray());
                    inputcomboBoxSymbol.Enabled = true;
                }
            }

        }

        private void label10_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Exchange Combo change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selection chain is reset for the new exchange, and then the default trading
            // window is set for it.
            comboBoxExchangeHandler(comboBoxExchange, comboBoxSegment, comboBoxSymbol,
                comboBoxExpiry, comboBoxOptionType, comboBoxStrikePrice);
            // This must follow the handler call, because it reads comboBoxExchange.SelectedItem
            // and the current product type.
            startendTimeSetter();
        }
        /// <summary>
        /// Fills the start and end time boxes from the selected exchange. A product type of "MIS"
        /// gives the earlier end time. For example, NSEFO with MIS gives 09:15:00 to 15:15:00, and
        /// any other product type gives 15:45:00 as the end. MCXFO starts at 09:00:00 and ends at
        /// 23:15:00 or 23:58:00. NSECD ends at 16:00:00 or 17:00:00.
        /// </summary>
        private void startendTimeSetter()
        {
            // The product type is read only at the moment the exchange changes. An exchange not
            // listed here leaves both time boxes as they were.
            if (comboBoxExchange.SelectedItem.ToString() == "BSECM")
            {
                textStartTime.Text = "09:15:00";
                textEndTime.Text = comboBoxProductType.Text.Equals("MIS") ? "15:15:00" : "15:45:00";
            }
            else if (comboBoxExchange.SelectedItem.ToString() == "BSEFO")
            {
                textStartTime.Text = "09:15:00";
                textEndTime.Text = comboBoxProductType.Text.Equals("MIS") ? "15:15:00" : "15:45:00";
            }
            else if (comboBoxExchange.SelectedItem.ToString() == "NSECM")
            {
                textStartTime.Text = "09:15:00";
                textEndTime.Text = comboBoxProductType.Text.Equals("MIS") ? "15:15:00" : "15:45:00";
            }
            else if (comboBoxExchange.SelectedItem.ToString() == "NSEFO")
            {
                textStartTime.Text = "09:15:00";
                textEndTime.Text = comboBoxProductType.Text.Equals("MIS") ? "15:15:00" : "15:45:00";
            }
            else if (comboBoxExchange.SelectedItem.ToString() == "MCXFO")
            {
                textStartTime.Text = "09:00:00";
                textEndTime.Text = comboBoxProductType.Text.Equals("MIS") ? "23:15:00" : "23:58:00";
            }
            else if (comboBoxExchange.SelectedItem.ToString() == "NSECD")
            {
                textStartTime.Text = "09:15:00";
                textEndTime.Text = comboBoxProductType.Text.Equals("MIS") ? "16:00:00" : "17:00:00";
            }
        }
        /// <summary>
        /// Top of the chain: when an exchange is selected, every lower list is emptied and every
        /// box below segment is disabled. The segment list is then rebuilt with the segments that
        /// exchange supports, and one is selected by default.
        /// </summary>
        private void comboBoxExchangeHandler(ComboBox inputcomboBoxExchange, 
            ComboBox inputcomboBoxSegment, ComboBox inputcomboBoxSymbol,
            ComboBox inputcomboBoxExpiry, ComboBox inputcomboBoxOptionType, 
            ComboBox inputcomboBoxStrikePrice)
        {
            if (inputcomboBoxExchange.SelectedIndex >= 0)
            {
                inputcomboBoxSegment.Items.Clear();
                inputcomboBoxSymbol.Items.Clear();
                inputcomboBoxExpiry.Items.Clear();
                inputcomboBoxOptionType.Items.Clear();
                inputcomboBoxStrikePrice.Items.Clear();
                // The resets happen after the item lists are cleared, so the lower boxes end up
                // with empty lists.
                inputcomboBoxSymbol.SelectedItem = " ";
                inputcomboBoxExpiry.SelectedItem = " ";
                inputcomboBoxOptionType.SelectedItem = " ";
                inputcomboBoxStrikePrice.SelectedItem = " ";
                inputcomboBoxSegment.Enabled = true;
                inputcomboBoxSymbol.Enabled = false;
                inputcomboBoxExpiry.Enabled = false;
                inputcomboBoxOptionType.Enabled = false;
                inputcomboBoxStrikePrice.Enabled = false;
                // Cash exchanges offer only Equity. F&O exchanges offer Futures and Option and
                // default to Option, while NSECD and MCXFO default to Futures. For example,
                // choosing NSECD gives Futures selected and 4 decimal places on the entry, profit
                // and stop-loss levels.
                switch (inputcomboBoxExchange.SelectedItem.ToString())
                {
                    case "BSECM":
                        inputcomboBoxSegment.Items.Add("Equity");
                        // Setting SelectedItem in code does not raise SelectionChangeCommitted,
                        // which is the event Init subscribes to. The symbol list is therefore
                        // filled only when the user commits a segment choice.
                        inputcomboBoxSegment.SelectedItem = "Equity";
                        textEntryLevel.DecimalPlaces = 2;
                        textProfitLevel.DecimalPlaces = 2;
                        textSLlevel.DecimalPlaces = 2;
                        break;
                    case "BSEFO":
                        inputcomboBoxSegment.Items.Add("Futures");
                        inputcomboBoxSegment.Items.Add("Option");
                        inputcomboBoxSegment.SelectedItem = "Option";
                        textEntryLevel.DecimalPlaces = 2;
                        textProfitLevel.DecimalPlaces = 2;
                        textSLlevel.DecimalPlaces = 2;
                        break;
                    case "NSECM":
                        inputcomboBoxSegment.Items.Add("Equity");
                        inputcomboBoxSegment.SelectedItem = "Equity";
                        textEntryLevel.DecimalPlaces = 2;
                        textProfitLevel.DecimalPlaces = 2;
                        textSLlevel.DecimalPlaces = 2;
                        break;
                    case "NSEFO":
                        inputcomboBoxSegment.Items.Add("Futures");
                        inputcomboBoxSegment.Items.Add("Option");
                        inputcomboBoxSegment.SelectedItem = "Option";
                        textEntryLevel.DecimalPlaces = 2;
                        textProfitLevel.DecimalPlaces = 2;
                        textSLlevel.DecimalPlaces = 2;
                        break;
                    case "NSECD":
                        inputcomboBoxSegment.Items.Add("Futures");
                        inputcomboBoxSegment.Items.Add("Option");
                        // Currency levels use 4 decimal places; every other listed exchange uses
                        // 2.
                        textEntryLevel.DecimalPlaces = 4;
                        textProfitLevel.DecimalPlaces = 4;
                        textSLlevel.DecimalPlaces = 4;
                        inputcomboBoxSegment.SelectedItem = "Futures";
                        break;
                    case "MCXFO":
                        inputcomboBoxSegment.Items.Add("Futures");
                        inputcomboBoxSegment.Items.Add("Option");
                        inputcomboBoxSegment.SelectedItem = "Futures";
                        textEntryLevel.DecimalPlaces = 2;
                        textProfitLevel.DecimalPlaces = 2;
                        textSLlevel.DecimalPlaces = 2;
                        break;
                    default:
                        break;
                }
            }
        }
        private void comboBoxSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs the symbol step against the first leg's combo boxes.
            comboBoxSymbgolHandler(comboBoxExchange, comboBoxSegment, comboBoxSymbol, 
                comboBoxExpiry, comboBoxOptionType, comboBoxStrikePrice);
        }
        /// <summary>
        /// Fills the expiry list for the selected symbol. Futures and options look up instruments
        /// by a case-insensitive name match. Equity falls to the default case and leaves the expiry
        /// list empty.
        /// </summary>
        private void comboBoxSymbgolHandler(ComboBox inputcomboBoxExchange, ComboBox inputcomboBoxSegment, ComboBox inputcomboBoxSymbol, 
                ComboBox inputcomboBoxExpiry, ComboBox inputcomboBoxOptionType, ComboBox inputcomboBoxStrikePrice)
        {
            inputcomboBoxExpiry.SelectedItem = " ";
            inputcomboBoxOptionType.SelectedItem = " ";
            inputcomboBoxStrikePrice.SelectedItem = " ";
            // All three upper selections must be present; without them, only the resets above take
            // effect.
            if (inputcomboBoxExchange.SelectedIndex >= 0 && inputcomboBoxSegment.SelectedIndex >= 0 && inputcomboBoxSymbol.SelectedIndex >= 0)
            {

                inputcomboBoxExpiry.Items.Clear();
                inputcomboBoxOptionType.Items.Clear();
                inputcomboBoxStrikePrice.Items.Clear();
                var InstrumentExpiryList = new List<string>();
                switch (inputcomboBoxSegment.SelectedItem.ToString())
                {
                    case "Futures":
                        inputcomboBoxExpiry.Enabled = true;
                        // Find narrows the futures container to contracts with the selected name,
                        // and AvailableInstrument gives their array.
                        Futures[] FutureInstrumentList = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(inputcomboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;                        
                        if (FutureInstrumentList.Length > 0)
                        {
                            foreach (var instrument in FutureInstrumentList)
                            {
                                if (!InstrumentExpiryList.Contains(instrument.Name))
                                {
                                    // The exchange filter reads the leg's own exchange combo.
                                    if (inputcomboBoxExchange.Text.Equals("NSECD"))
                                    {
                                        if (instrument.ExchangeSegment.Equals(ExchangeSegment.NSECURRENCY))
                                        {
                                            InstrumentExpiryList.Add(instrument.ContractExpirationString);
                                        }
                                    }
                                    else if (inputcomboBoxExchange.Text.Equals("MCXFO"))
                                    {
                                        if (instrument.ExchangeSegment.Equals(ExchangeSegment.MCXFO))
                                        {
                                            InstrumentExpiryList.Add(instrument.ContractExpirationString);
                                        }
                                    }
                                    else if (inputcomboBoxExchange.Text.Equals("NSEFO"))
                                    {
                                        if (instrument.ExchangeSegment.Equals(ExchangeSegment.NSEFO))
                                        {
                                            InstrumentExpiryList.Add(instrument.ContractExpirationString);
                                        }
                                    }
                                    else if (inputcomboBoxExchange.Text.Equals("NSECM"))
                                    {
                                        InstrumentExpiryList.Add(instrument.ContractExpirationString);
                                    }
                                    else if (inputcomboBoxExchange.Text.Equals("BSEFO"))
                                    {
                                        if (instrument.ExchangeSegment.Equals(ExchangeSegment.BSEFO))
                                        {
                                            InstrumentExpiryList.Add(instrument.ContractExpirationString);
                                        }
                                    }
                                    else if (inputcomboBoxExchange.Text.Equals("BSECM"))
                                    {
                                        InstrumentExpiryList.Add(instrument.ContractExpirationString);
                                    }
                                }
                                
                            }
                            // Expiry strings are parsed with DateTime.Parse so that they sort by
                            // date instead of alphabetically. A string that DateTime.Parse cannot
                            // read throws FormatException here.
                            InstrumentExpiryList =
                                InstrumentExpiryList.OrderBy(iterator => DateTime.Parse(iterator)).ToList();
                        }
                        break;
                    case "Option":
                        inputcomboBoxExpiry.Enabled = true;
                        // The option branch does not check the exchange. It matches the symbol
                        // name only.
                        Options[] OptionInstrumentList = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(inputcomboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;                       
                        if (OptionInstrumentList.Length > 0)
                        {
                            foreach (var instrument in OptionInstrumentList)
                            {
                                // Expiries are deduplicated by their string, since each expiry has
                                // many strikes and both option types.
                                if (!InstrumentExpiryList.Contains(instrument.ContractExpirationString)){
                                    // Only near expiries are offered: a contract 94 days from
                                    // expiry is listed, while one at 95 days or more is skipped.
                                    if (instrument.RemainingExpiryDays < 95) InstrumentExpiryList.Add(instrument.ContractExpirationString);
                                }
                            }
                            InstrumentExpiryList =
                                InstrumentExpiryList.OrderBy(iterator => DateTime.Parse(iterator)).ToList();
                        }
                        break;
                    default:
                        break;
                }
                // Expiries are added only when some were found, so an empty result leaves the list
                // cleared.
                if (InstrumentExpiryList.Count > 0) inputcomboBoxExpiry.Items.AddRange(InstrumentExpiryList.ToArray());
            }
        }
        private void comboBoxExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs the expiry step against the first leg's combo boxes.
            comboBoxExpiryHandler(comboBoxExchange, comboBoxSegment, comboBoxSymbol, comboBoxExpiry, comboBoxOptionType, comboBoxStrikePrice);
        }
        /// <summary>
        /// Once an expiry is chosen, an option leg gets the two option types. For futures nothing
        /// is added, so the expiry is the last choice for that leg.
        /// </summary>
        private void comboBoxExpiryHandler(ComboBox inputcomboBoxExchange, ComboBox inputcomboBoxSegment, ComboBox inputcomboBoxSymbol, 
                ComboBox inputcomboBoxExpiry, ComboBox inputcomboBoxOptionType, ComboBox inputcomboBoxStrikePrice)
        {
            inputcomboBoxOptionType.SelectedItem = " ";
            inputcomboBoxStrikePrice.SelectedItem = " ";
            if (inputcomboBoxExchange.SelectedIndex >= 0 && inputcomboBoxSegment.SelectedIndex >= 0 && inputcomboBoxSymbol.SelectedIndex >= 0 && inputcomboBoxExpiry.SelectedIndex >= 0)
            {
                if (inputcomboBoxSegment.SelectedItem.ToString() == "Option")
                {
                    inputcomboBoxOptionType.Items.Clear();
                    inputcomboBoxStrikePrice.Items.Clear();
                    // "CE" and "PE" must parse into the OptionType enum, because
                    // comboBoxOptionTypeHandler converts the selected text with Enum.TryParse.
                    inputcomboBoxOptionType.Items.Add("CE");
                    inputcomboBoxOptionType.Items.Add("PE");
                }

            }
        }
        private void comboBoxOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs the option type step against the first leg's combo boxes.
            comboBoxOptionTypeHandler(comboBoxExchange, comboBoxSegment, comboBoxSymbol, comboBoxExpiry, comboBoxOptionType, comboBoxStrikePrice);
        }
        /// <summary>
        /// Last step of the chain: lists the strike prices of the options that match the selected
        /// symbol, expiry and option type.
        /// </summary>
        private void comboBoxOptionTypeHandler(ComboBox inputcomboBoxExchange, ComboBox inputcomboBoxSegment, ComboBox inputcomboBoxSymbol,
                ComboBox inputcomboBoxExpiry, ComboBox inputcomboBoxOptionType, ComboBox inputcomboBoxStrikePrice)
        {
            if (inputcomboBoxExchange.SelectedIndex >= 0 && inputcomboBoxSegment.SelectedIndex >= 0 && inputcomboBoxSymbol.SelectedIndex >= 0 && inputcomboBoxExpiry.SelectedIndex >= 0 && inputcomboBoxOptionType.SelectedIndex >= 0 )
            {
                if (inputcomboBoxSegment.SelectedItem.ToString() == "Option")
                {
                    inputcomboBoxStrikePrice.Items.Clear();
                    inputcomboBoxStrikePrice.Enabled = true;
                    OptionType optType;
                    // The parse ignores case and its result is not checked. If the text does not
                    // parse, optType holds the enum's default value, and the filter below matches
                    // against that.
                    Enum.TryParse(inputcomboBoxOptionType.SelectedItem.ToString(), true, out optType);
                    // The name and expiry match ignoring case, and the option type must be equal,
                    // so only one series of contracts remains.
                    Options[] OptionInstrumentList = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(inputcomboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(inputcomboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.OptionType == optType).AvailableInstrument;
                    if (OptionInstrumentList.Length > 0)
                    {
                        var InstrumentStrikeList = new List<double>();
                        foreach (var instrument in OptionInstrumentList)
                        {
                            // Strikes are deduplicated as doubles.
                            if (!InstrumentStrikeList.Contains(instrument.StrikePrice)) InstrumentStrikeList.Add(instrument.StrikePrice);
                        }
                        // Sorting while the values are still numbers keeps the order numeric: 900
                        // comes before 1000, which would not hold for strings. The values are
                        // converted to text only after sorting.
                        InstrumentStrikeList.Sort();
                        var InstrumentStrikeList2 = new List<string>();
                        // double.ToString uses the current culture, so the shown strike text
                        // follows its number format.
                        foreach (var strikePrice in InstrumentStrikeList) InstrumentStrikeList2.Add(strikePrice.ToString());
                        
                        if (InstrumentStrikeList2.Count > 0) inputcomboBoxStrikePrice.Items.AddRange(InstrumentStrikeList2.ToArray());
                    }
                }

            }
        }
        /// <summary>
        /// Sets up the form for one strategy. Its order matters: InitializeComponent creates the
        /// controls, leg and client selections are restored from static CustomizationProvider
        /// values, and the earlier settings are reloaded. The cascading handlers are subscribed
        /// last.
        /// </summary>
        internal void Init(StrategyInfo strategyInfo, IStrategyInstanceCollection StrategyInstanceCollection, CustomizationProvider customizationProvider)
        {
            _strategyInfo = strategyInfo;
            // Every control used below is created here, so nothing before this line may touch the
            // controls.
            InitializeComponent();

            // The leg selection is restored from the static selectedLeg; if none was saved, the
            // first leg entry is chosen.
            if(CustomizationProvider.selectedLeg == null)
                comboBoxLegSelect.SelectedIndex = 0;
            else
                comboBoxLegSelect.SelectedItem = CustomizationProvider.selectedLeg;

            // Only the clients assigned to the connected user are offered. An empty array leaves
            // the client box empty.
            string[] clientIDs = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;
            int ClientIDLength = clientIDs.Count();
            for (int i = 0; i < ClientIDLength; i++)
            {
                string clientID = clientIDs[i];
                cbxClientID.Items.Add(clientID);
            }
            // The static client ID is restored only when it was set before.
            if (CustomizationProvider._clientID != null)
            {
                cbxClientID.SelectedItem = CustomizationProvider._clientID;
            }

            _strategyInstanceCollection = StrategyInstanceCollection;
            _customizationProviderObj = customizationProvider;

            // Runs after the instance collection and provider fields are assigned, and before the
            // handlers are subscribed.
            setValuesFromPreviousinstance();
            // Records the static client ID at each Init through the provider's application logger.
            _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "on init static client:" + CustomizationProvider._clientID);

            StartPosition = FormStartPosition.CenterScreen;

            // SelectionChangeCommitted fires only on user choices. Values set in code above
            // therefore never start the cascade and clear dependent lists. Each Init call adds
            // these handlers again.
            comboBoxExchange.SelectionChangeCommitted += comboBoxExchange_SelectedIndexChanged;
            comboBoxSegment.SelectionChangeCommitted += segmentCombo_SelectedIndexChanged;
            comboBoxSymbol.SelectionChangeCommitted += comboBoxSymbol_SelectedIndexChanged;
            comboBoxExpiry.SelectionChangeCommitted += comboBoxExpiry_SelectedIndexChanged;
            comboBoxOptionType.SelectionChangeCommitted += comboBoxOptionType_SelectedIndexChanged;
            comboBoxStrikePrice.SelectionChangeCommitted += comboBoxStrikePrice_SelectedIndexChanged;
        }
    }
}
