/*
 * Drives a form that collects an instrument and order settings for a cover-order strategy and
 * creates one strategy instance from them. The instrument is picked through a chain of combo boxes
 * (exchange, segment, symbol, then expiry, option type and strike for derivatives). Each handler
 * clears and hides everything below it, then refills the next list from the instrument containers
 * of ClientRepositoryManager.Instance. Along the way calculateTotal subscribes to market data for
 * the chosen instrument and shows its last price. Init must run before the Add button is used,
 * because the click handler reads the references Init stores. On Add, ValidateSymbolData fills
 * _instrumentToIVObjectMap and scriptNameDetail, ValidateStrategyData parses the order fields, and
 * the handler builds the parameters and instance name, creates the instance and disposes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;
using System.Linq;
using QX.Common.Lib;
using QX.Base.Common.Message;
using static CoverOrderStrategyPlugin.Constants.ActionCommandGUID;
using CustomizationProvider = BracketOrderStrategyPlugin.CustomizationProvider;


namespace CoverOrderStrategyPlugin.Forms
{
    public partial class InstanceForm : Form
    {
        //Initialised in public void Init method
        private StrategyInfo _strategyInfo;
        /// <summary>
        /// Creates, counts and modifies strategy instances in buttonAdd_Click_1; a null value there
        /// means Init was never called.
        /// </summary>
        private IStrategyInstanceCollection _strategyInstanceCollection;
        //Initialised in ValidateSymbolData method
        private KeyValuePair<IVObject, Instrument> _instrumentToIVObjectMap;
        /// <summary>
        /// Format for the market-data subscription key; calculateTotal puts the instrument ID in
        /// {0}, so ID 12345 gives "12345-CustomizationProvider".
        /// </summary>
        private const string InstrumentSubscriptionKeyName = "{0}-CustomizationProvider";
        
        //Initialised in Init method
        private CustomizationProvider _customizationProviderObj;
        /// <summary>
        /// Human-readable instrument text written by ValidateSymbolData and passed on as the
        /// "symbol_Detail" parameter; it stays empty until a symbol validation gets past the
        /// segment switch.
        /// </summary>
        private string scriptNameDetail = "";

        
        /// <summary>
        /// The designer layout must be built first, because the next line writes into cBxClient.
        /// </summary>
        public InstanceForm()
        {
            InitializeComponent();
            // Whatever priviousClient holds when the form is built becomes the starting client ID;
            // textBoxClientID_TextChanged keeps that field in step with later typing.
            cBxClient.Text = priviousClient;
        }

        /// <summary>
        /// Stores the strategy definition, the instance collection and the provider used later by
        /// the Add handler, then prepares defaults. Each call appends the assigned clients to
        /// cBxClient again, because nothing here clears the list first.
        /// </summary>
        internal void Init(StrategyInfo strategyInfo, IStrategyInstanceCollection strategyInstanceCollection, CustomizationProvider customizationProviderObj)
        {
            _strategyInfo = strategyInfo;
            _strategyInstanceCollection = strategyInstanceCollection;
            _customizationProviderObj = customizationProviderObj;
            StartPosition = FormStartPosition.CenterScreen;
            // Index 0 selects the first designer item, so a new form starts on "NRML" and
            // "ProductType" is never empty unless the user changes it.
            comboBoxProductType.SelectedIndex = 0;
            // The assigned client IDs of the connected user become drop-down choices; cBxClient is
            // an editable combo box, so an ID can still be typed by hand.
            string[] assignedClient = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;
            int length = assignedClient.Count();
            for (int i = 0; i < length; i++)
            {
                string item= (string)assignedClient.GetValue(i);
                cBxClient.Items.Add(item);
            }
        }


        #region decimal Validation before commit

        /// <summary>
        /// Resolves the selected exchange, segment, symbol and, for derivatives, expiry, option
        /// type and strike, to exactly one Instrument. On success it sets _instrumentToIVObjectMap
        /// and scriptNameDetail and returns true. Every failure shows the same message and returns
        /// false with those fields unchanged.
        /// </summary>
        private bool ValidateSymbolData()
        {
            if (comboBoxExchange.SelectedIndex < 0 || comboBoxSegment.SelectedIndex < 0 || comboBoxSymbol.SelectedIndex < 0)
            {
                MessageBox.Show(@"Please Enter Valid Symbol Details");
                return false;
            }
            
            // Stays null when the segment text matches none of the three cases below, which the
            // null check after the switch reports as invalid.
            Instrument[] availableInstruments = null;
            switch (comboBoxSegment.SelectedItem.ToString())
            {
                case "Equity":
                    {
                        // Equity instruments are matched by name and exchange segment, both
                        // case-insensitive; for symbol "ABC" scriptNameDetail becomes "ABC
                        // Equity".
                        var availableEquityInstruments = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(comboBoxExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        availableInstruments = availableEquityInstruments.AvailableInstrument;
                        scriptNameDetail = comboBoxSymbol.SelectedItem.ToString() + " " + comboBoxSegment.SelectedItem.ToString();
                    }
                    break;
                case "Futures":
                    {
                        // Futures also need an expiry, which is matched as a string against
                        // ContractExpirationString, giving text such as "ABC Futures <expiry>".
                        if (comboBoxExpiry.SelectedIndex < 0)
                        {
                            MessageBox.Show(@"Please Enter Valid Symbol Details");
                            return false;
                        }
                        var availableFutureInstruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(comboBoxExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(comboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        availableInstruments = availableFutureInstruments.AvailableInstrument;
                        scriptNameDetail = comboBoxSymbol.SelectedItem.ToString() + " " + comboBoxSegment.SelectedItem.ToString() + " " + comboBoxExpiry.SelectedItem.ToString();
                        break;
                    }
                case "Option":
                    {
                        // Options need all three extra boxes selected before the lookup can narrow
                        // to one contract.
                        if (comboBoxExpiry.SelectedIndex < 0 || comboBoxOptionType.SelectedIndex < 0 || comboBoxStrikePrice.SelectedIndex < 0)
                        {
                            MessageBox.Show(@"Please Enter Valid Symbol Details");
                            return false;
                        }
                        OptionType optType;
                        // Both parse results are ignored; if parsing fails, optType and
                        // strikePrice keep their default values and the lookup compares against
                        // those.
                        Enum.TryParse(comboBoxOptionType.SelectedItem.ToString(), true, out optType);
                        double.TryParse(comboBoxStrikePrice.SelectedItem.ToString(), out double strikePrice);
                        var availableOptionInstruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator =>
                             iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)
                          && iterator.ExchangeSegment.ToString().Equals(comboBoxExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)
                          && iterator.ContractExpirationString.Equals(comboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)
                          && iterator.OptionType == optType
                          && iterator.StrikePrice == strikePrice);
                        availableInstruments = availableOptionInstruments.AvailableInstrument;
                        scriptNameDetail = comboBoxSymbol.SelectedItem.ToString() + " " + comboBoxSegment.SelectedItem.ToString() + " " + comboBoxExpiry.SelectedItem.ToString()+" "+comboBoxOptionType.SelectedItem.ToString()+" "+comboBoxStrikePrice.SelectedItem.ToString();
                        break;
                    }
            }

            if (availableInstruments == null)
            {
                MessageBox.Show(@"Please Enter Valid Symbol Details");
                return false;
            }

            // Zero matches and several matches are both rejected, so the choices must point to a
            // single contract before an instance can be built.
            if (availableInstruments.Length != 1)
            {
                MessageBox.Show(@"Please Enter Valid Symbol Details");
                return false;
            }
            // The IVObject takes the instrument's name, description and type and asks for QUOTES
            // market data and ALL order events; it is paired with the Instrument so the Add
            // handler can read both the key and the instrument ID.
            var ivScriptDetails = new IVObject(availableInstruments[0].Name, availableInstruments[0].Description, true, availableInstruments[0].InstrumentType, MarketDataType.QUOTES, OrderEventType.ALL);
            _instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(ivScriptDetails, availableInstruments[0]);
           
            return true;
        }
        #endregion

        /// <summary>
        /// Checks the order fields in a fixed order and stops at the first failure with a message
        /// box. The out values are set to defaults first, so on a false return they hold BUY,
        /// MARKET and zeros, and on success they hold the parsed values, except price and
        /// triggerPrice, which stay 0 when the order type does not need them.
        /// </summary>
        private bool ValidateStrategyData(out OrderSide orderSide, out OrderType orderType, out int quantity, out double price, out double triggerPrice, out double stopLoss, out double trailing)
        {
                    orderSide = OrderSide.BUY;
                    orderType = OrderType.MARKET;
                    quantity = 0;
                    price = 0;
                    triggerPrice = 0;
                    stopLoss = 0;
                    trailing = 0;
                    uint Qty;

                    // Only an empty client text is rejected; any non-empty text, typed or picked,
                    // passes.
                    if (string.IsNullOrEmpty(cBxClient.Text))
                    {
                        MessageBox.Show(@"Client ID is Compulsory");
                        return false;
                    }

                    if (comboBoxSide.SelectedItem == null || !Enum.TryParse(comboBoxSide.SelectedItem.ToString(), true, out orderSide))
                    {
                        MessageBox.Show(@"Please Enter Valid Order Side");
                        return false;
                    }
                    if (comboBoxOrderType.SelectedItem == null || !Enum.TryParse(comboBoxOrderType.SelectedItem.ToString(), true, out orderType))
                    {
                        MessageBox.Show(@"Please Enter Valid Order Type");
                        return false;
                    }
                    // Quantity must parse as an Int32 and be positive, so "0", "-5" and "2.5" are
                    // all rejected.
                    if (!Int32.TryParse(textBoxQty.Text, out quantity) || quantity <= 0)
                    {
                        MessageBox.Show(@"Please Enter Valid Quantity");
                        return false;
                    }

                    // Price is read only for LIMIT and STOPLIMIT, which are the types whose
                    // SelectedIndexChanged handler enables textBoxPrice; for the other types price
                    // stays 0 whatever the box holds.
                    if ((orderType == OrderType.LIMIT || orderType == OrderType.STOPLIMIT) && (!double.TryParse(textBoxPrice.Text, out price) || price <= 0))
                    {
                        MessageBox.Show(@"Please Enter Valid Price");
                        return false;
                    }
                    if ((orderType == OrderType.STOP || orderType == OrderType.STOPLIMIT) && (!double.TryParse(textBoxTriggerPrice.Text, out triggerPrice) || triggerPrice <= 0))
                    {
                        MessageBox.Show(@"Please Enter Valid Trigger Price");
                        return false;
                    }
                    // For a STOPLIMIT buy the trigger may not exceed the price, and for a sell it
                    // may not be below it; with price 100, a buy trigger of 101 is rejected while
                    // 100 passes, because equality is allowed.
                    if (orderType == OrderType.STOPLIMIT)
                    {
                        if (orderSide == OrderSide.BUY)
                        {
                            if (triggerPrice > price)
                            {
                                MessageBox.Show(@"Please Enter Valid Trigger Shoud be less than orderPrice");
                                return false;
                            }
                        }
                        else
                        {
                            if (triggerPrice < price)
                            {
                                MessageBox.Show(@"Please Enter Valid Trigger Shoud be more than orderPrice");
                                return false;
                            }
                        }
                    }

                    // Stop loss must be strictly positive, so the designer default "0" must be
                    // changed before Add succeeds.
                    if (!double.TryParse(textBoxStopLoss.Text, out stopLoss) || stopLoss <= 0)
                    {
                        MessageBox.Show(@"Please Enter Valid Stoploss");
                        return false;
                    }

                    // Trailing may be zero, unlike stop loss, so the default "0" passes.
                    if (!double.TryParse(textBoxTrailing.Text, out trailing) || trailing < 0)
                    {
                        MessageBox.Show(@"Please Enter Valid Trailing");
                        return false;
                    }

                    // The symbol text is compared case-sensitively. For NIFTY a lot of 100 passes
                    // and 101 is rejected; for BANKNIFTY the limit is 40. Quantity has already
                    // been checked as a positive Int32, so the uint parse here always succeeds.
                    if (comboBoxSymbol.Text.Equals(@"NIFTY"))
                    {
                        uint.TryParse(textBoxQty.Text, out Qty);
                        if (Qty > 100)
                        {
                            MessageBox.Show(@"For Nifty please enter Lot below 100");
                            // Focusing and selecting the whole quantity text lets the user type a
                            // new lot straight away.
                            textBoxQty.Focus();
                            textBoxQty.Select(0,textBoxQty.Text.Length);
                            return false;
                        }
                    }
                    else if(comboBoxSymbol.Text.Equals(@"BANKNIFTY"))
                    {
                        uint.TryParse(textBoxQty.Text, out Qty);
                        if (Qty > 40)
                        {
                            MessageBox.Show(@"For Bank Nifty please enter Lot below 40");
                            textBoxQty.Focus();
                            textBoxQty.Select(0, textBoxQty.Text.Length);
                            return false;
                        }
                    }
                    
                    return true;
         }

        /// <summary>
        /// Runs symbol validation first, because it sets _instrumentToIVObjectMap and
        /// scriptNameDetail, which everything after it reads. If either validation fails the form
        /// stays open; once both pass, the form is disposed whether the instance was created or
        /// not.
        /// </summary>
        private void buttonAdd_Click_1(object sender, EventArgs e)
        {
            bool checkSymbol = ValidateSymbolData();
            if (checkSymbol)
            {
                    OrderSide orderSide;
                    OrderType orderType;
                    int quantity;
                    double price;
                    double triggerPrice;
                    double stopLoss;
                    double trailing;
                    if (ValidateStrategyData(out orderSide, out orderType, out quantity, out price, out triggerPrice, out stopLoss, out trailing))
                    {
                        // Builds a parameter array the same length as the strategy's template, in
                        // the same order.
                        var strategyParameters = new StrategyParameterInfo[_strategyInfo.StrategyParameters.Length];
                        for (var i = 0; i < _strategyInfo.StrategyParameters.Length; i++)
                        {
                            // Values are written into the object returned by Clone, not into the
                            // entries of _strategyInfo.StrategyParameters. A parameter whose name
                            // matches no case below keeps the value it was cloned with.
                            var strategyParameter = _strategyInfo.StrategyParameters[i].Clone();
                            strategyParameters[i] = strategyParameter;
                            switch (strategyParameter.Name)
                            {
                                case "strategyEndTime":
                                    strategyParameters[i].Value = _customizationProviderObj._StrategyEndTime.Text;
                                    break;
                                case "Order Routing Enabled":
                                    strategyParameters[i].Value = true;
                                    break;
                                case "ClientID":
                                    strategyParameters[i].Value = cBxClient.Text;
                                    break;
                                case "OrderSideObj":
                                    strategyParameters[i].Value = orderSide.ToString();
                                    break;
                                case "OrderTypeObj":
                                    strategyParameters[i].Value = orderType.ToString();
                                    break;
                                case "ProductType":
                                    strategyParameters[i].Value = comboBoxProductType.Text;
                                    break;
                                case "Quantity":
                                    strategyParameters[i].Value = quantity;
                                    break;
                                case "Price":
                                    strategyParameters[i].Value = price;
                                    break;
                                case "TriggerPrice":
                                    // TriggerPrice gets the text of the box as a string, while
                                    // Price, StopLoss and Trailing get the parsed numbers.
                                    strategyParameters[i].Value = textBoxTriggerPrice.Text;
                                    break;
                                case "StopLoss":
                                    strategyParameters[i].Value = stopLoss;
                                    break;
                                case "Trailing":
                                    strategyParameters[i].Value = trailing;
                                    break;
                                case "Symbol":
                                    strategyParameters[i].Value = comboBoxSymbol.Text;
                                    break;
                                case "symbol_Detail":
                                    strategyParameters[i].Value = scriptNameDetail;
                                    break;

                            }
                        }
                        
                        var startDateTime = DateTime.Now;
                        // The instance number is one more than the current instance count and is
                        // written into the instance name below; with no existing instances it is
                        // 1.
                        CustomizationProvider._instanceNum = _strategyInstanceCollection.GetStrategyInstanceCount() + 1;

                        var modifyInstanceInfo = _strategyInstanceCollection.GetStrategyInstances();

                        var instrument = new List<KeyValuePair<IVObject, Instrument>> { _instrumentToIVObjectMap };
                        var lookupToInst = new List<KeyValuePair<IVObject, long>> { new KeyValuePair<IVObject, long>(_instrumentToIVObjectMap.Key, _instrumentToIVObjectMap.Value.InstrumentID) };

                        string Message;
                        // A failed assignment check is only logged as an error; it does not stop
                        // the instance from being created.
                        if (!_customizationProviderObj.ValidateAssignedInstruments(instrument.ToArray(), out Message))
                        {
                            _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, $"Unable to Vaidate Symbol {_instrumentToIVObjectMap.Value.DisplayName}");
                        }
                        // The name is "CO" + DisplayName + underlying symbol + client + start time +
                        // portfolio + "Inst" + the instance number, '$'-separated: the provider's
                        // ChangePara reads instrument and underlying at [1] and [2]. For example,
                        // with three existing instances the name ends in "$Inst4". Because DateTime.Now goes in with second
                        // resolution, two clicks produce the same name only when every other part
                        // also matches.
                        var instanceName = $"CO${_instrumentToIVObjectMap.Value.DisplayName}${comboBoxSymbol.Text}${cBxClient.Text}${startDateTime}${txtPortfolio.Text}$Inst{CustomizationProvider._instanceNum}";
                        // An existing instance with exactly the same name gets the new parameter
                        // values. The create call below runs whether or not a match was found
                        // here.
                        foreach (StrategyInstanceInfo iterator in modifyInstanceInfo)
                        {
                            if (iterator.InstanceName == instanceName)
                            {
                                if (_strategyInstanceCollection.ChangeStrategyInstanceParameter(iterator.StrategyInstanceID, strategyParameters, ref Message))
                                {
                                    _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Info, $"Instance Already Exists for {_instrumentToIVObjectMap.Value.DisplayName}. Parameters Modified");
                                }
                                else
                                {
                                    _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, $"Instance Already Exists for {_instrumentToIVObjectMap.Value.DisplayName}. Unable to Modify Parameters");
                                }
                            }

                        }
                        
                        // The instance is registered under the chosen client with the single
                        // IVObject-to-instrument-ID lookup and the filled parameters. On success
                        // _instanceNum moves one past the number used in the name, so with three
                        // instances it goes from 4 to 5.
                        if (_strategyInstanceCollection.CreateStrategyInstance(instanceName, _strategyInfo.ConstantID, cBxClient.Text, lookupToInst.ToArray(), strategyParameters, ref Message))
                        {
                            CustomizationProvider._instanceNum++;
                        }
                        else
                        {
                            _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Fatal, $"Unable to Create Instance for {_instrumentToIVObjectMap.Value.DisplayName}");
                        }

                        // Closes the form after the create attempt; failures are reported only
                        // through the application log.
                        Dispose();
                    }

            }
        }

       

        /// <summary>
        /// For Equity the last price is fetched right away with "NA" in the expiry, type and strike
        /// places, for example "&lt;exchange&gt;|Equity|ABC|NA|NA|NA". The expiry, option type and
        /// strike boxes are then cleared and hidden, and for Futures or Option the expiry box is
        /// shown and filled.
        /// </summary>
        private void comboBoxSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxSegment.SelectedItem.ToString().Equals("Equity"))
            {
                calculateTotal(comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString() + "|" + "NA" + "|" + "NA" + "|" + "NA");
            }
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0)
            {
                comboBoxExpiry.Items.Clear();
                comboBoxOptionType.Items.Clear();
                comboBoxStrikePrice.Items.Clear();
                labelExiry.Visible = false;
                comboBoxExpiry.Visible = false;
                labelOptionType.Visible = false;
                comboBoxOptionType.Visible = false;
                labelStrikePrice.Visible = false;
                comboBoxStrikePrice.Visible = false;
                List<string> expiry = new List<string>();
                switch (comboBoxSegment.SelectedItem.ToString())
                {
                    case "Futures":
                        labelExiry.Visible = true;
                        comboBoxExpiry.Visible = true;
                        // Futures are matched by name only, not by exchange, so expiries of the
                        // same name on another exchange are included.
                        var availableFutureInstruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        var availableInstruments1 = availableFutureInstruments.AvailableInstrument;
                        if (availableInstruments1.Length == 0)
                        {
                            break;
                        }
                        foreach (var iterator in availableInstruments1)
                        {
                           
                            if (!expiry.Contains(iterator.ContractExpirationString))
                            {
                                // Only contracts with fewer than 95 days left are listed: 94 days
                                // is kept, 95 is dropped. Duplicate expiry strings appear once.
                                if (iterator.RemainingExpiryDays < 95)
                                {
                                    expiry.Add(iterator.ContractExpirationString);
                                }
                            }
                        }
                        // Sorting on the parsed dates gives chronological order; a plain string
                        // sort would order the expiries by their text instead.
                        expiry = expiry.OrderBy(iterator => DateTime.Parse(iterator)).ToList();
                        break;
                    case "Option":
                        labelExiry.Visible = true;
                        comboBoxExpiry.Visible = true;
                        var availableOptionInstruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator =>
                             iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        var availableInstruments2 = availableOptionInstruments.AvailableInstrument;
                        if (availableInstruments2.Length == 0)
                        {
                            break;
                        }
                        foreach (var iterator in availableInstruments2)
                        {
                            if (!expiry.Contains(iterator.ContractExpirationString))
                            {
                                if (iterator.RemainingExpiryDays < 95)
                                {
                                    expiry.Add(iterator.ContractExpirationString);
                                }
                            }
                        }
                        expiry = expiry.OrderBy(iterator => DateTime.Parse(iterator)).ToList();
                        break;
                }
                if (expiry.Count > 0)
                {
                    comboBoxExpiry.Items.AddRange(expiry.ToArray());
                }
            }
        }

        /// <summary>
        /// For Futures a chosen expiry completes the instrument, so the last price is fetched. For
        /// Option the option type box is shown with CE and PE, and the strike box stays hidden
        /// until a type is chosen.
        /// </summary>
        private void comboBoxExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0 && comboBoxSegment.SelectedItem.ToString().Equals("Futures"))
            {
                calculateTotal(comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString() + "|" + comboBoxExpiry.SelectedItem.ToString() + "|" + "NA" + "|" + "NA");
            }
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0)
            {
                if (comboBoxSegment.SelectedItem.ToString() == "Option")
                {
                    comboBoxOptionType.Items.Clear();
                    comboBoxStrikePrice.Items.Clear();
                    labelOptionType.Visible = true;
                    comboBoxOptionType.Visible = true;
                    labelStrikePrice.Visible = false;
                    comboBoxStrikePrice.Visible = false;
                    comboBoxOptionType.Items.Add("CE");
                    comboBoxOptionType.Items.Add("PE");
                }
            }
        }

        /// <summary>
        /// Every exchange change resets all boxes below it, so no segment, symbol or expiry from
        /// the previous exchange survives.
        /// </summary>
        private void comboBoxExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            if (comboBoxExchange.SelectedIndex < 0)
            {
                return;
            }
            labelExiry.Visible = false;
            comboBoxExpiry.Visible = false;
            labelOptionType.Visible = false;
            comboBoxOptionType.Visible = false;
            labelStrikePrice.Visible = false;
            comboBoxStrikePrice.Visible = false;
            comboBoxSegment.Items.Clear();
            comboBoxSymbol.Items.Clear();
            comboBoxExpiry.Items.Clear();
            comboBoxOptionType.Items.Clear();
            comboBoxStrikePrice.Items.Clear();
            switch (comboBoxExchange.SelectedItem.ToString())
            {
                case "BSECM":
                case "NSECM":
                    comboBoxSegment.Items.Add("Equity");
                    // Selecting the only segment in code raises
                    // comboBoxSegment_SelectedIndexChanged, which fills the symbol list at once.
                    comboBoxSegment.SelectedItem = "Equity";
                    break;
                case "BSEFO":
                case "NSEFO":
                case "MCXFO":
                case "NSECD":
                case "BSECD":
                    comboBoxSegment.Items.Add("Futures");
                    comboBoxSegment.Items.Add("Option");
                    // For these codes both segments are offered and none is selected, so the
                    // symbol list stays empty until the user picks one. The expiry box is made
                    // visible without its label.
                    comboBoxExpiry.Visible = true;
                    break;
                case "NCDEX":
                    comboBoxSegment.Items.Add("Futures");
                    // This exchange offers only Futures, so it is selected straight away, which
                    // loads the symbols.
                    comboBoxSegment.SelectedItem = "Futures";
                    break;
            }
        }

        /// <summary>
        /// Refills the symbol list with the distinct instrument names of the chosen segment and
        /// exchange, after clearing the expiry, option type and strike boxes.
        /// </summary>
        private void comboBoxSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            if (comboBoxExchange.SelectedIndex < 0 || comboBoxSegment.SelectedIndex < 0)
            {
                return;
            }

            labelExiry.Visible = false;
            comboBoxExpiry.Visible = false;
            labelOptionType.Visible = false;
            comboBoxOptionType.Visible = false;
            labelStrikePrice.Visible = false;
            comboBoxStrikePrice.Visible = false;
            comboBoxSymbol.Items.Clear();
            comboBoxExpiry.Items.Clear();
            comboBoxOptionType.Items.Clear();
            comboBoxStrikePrice.Items.Clear();
            Instrument[] availableInstruments = null;
            switch (comboBoxSegment.SelectedItem.ToString())
            {
                case "Equity":
                    {
                        // Each segment reads its own container, filtered only by exchange segment,
                        // case-insensitive.
                        var availableEquityInstruments = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.ExchangeSegment.ToString().Equals(comboBoxExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        availableInstruments = availableEquityInstruments.AvailableInstrument;
                    }
                    break;
                case "Futures":
                    {
                        var availableFutureInstruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.ExchangeSegment.ToString().Equals(comboBoxExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        availableInstruments = availableFutureInstruments.AvailableInstrument;
                    }
                    break;
                case "Option":
                    {
                        var availableOptionInstruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.ExchangeSegment.ToString().Equals(comboBoxExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                        availableInstruments = availableOptionInstruments.AvailableInstrument;
                    }
                    break;
            }

            if (availableInstruments != null)
            {
                var symbol = new List<string>();
                // Names repeat across contracts, such as several expiries of one future, so each
                // name is added once.
                foreach (var iterator in availableInstruments)
                {
                    if (!symbol.Contains(iterator.Name))
                    {
                        symbol.Add(iterator.Name);
                    }
                }
                // The sort uses the default string comparer, so the list is in alphabetical order.
                symbol.Sort();
                comboBoxSymbol.Items.AddRange(symbol.ToArray());
                
            }
        }

        /// <summary>
        /// Keeps priviousClient equal to the current client text, including text typed rather than
        /// picked.
        /// </summary>
        private void textBoxClientID_TextChanged(object sender, EventArgs e)
        {
           
            priviousClient = cBxClient.Text;

        }

        /// <summary>
        /// Takes a "|"-separated description: exchange, segment, symbol, expiry, option type,
        /// strike. It finds the instrument, subscribes to its market data and shows the last price
        /// in txtLTP. Equity and Futures ignore most of the parts and read the combo boxes
        /// directly; Option uses parts [2] to [5].
        /// </summary>
        public void calculateTotal(string scriptDetail)
        {
            string[] detail = scriptDetail.Split('|');

            Instrument[] availableInstruments = null;
            if (detail[1].Equals("Equity"))
            {
                // Equity is matched by name alone here, so the first instrument with that name is
                // used whatever its exchange.
                var availableEquityInstruments = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                availableInstruments = availableEquityInstruments.AvailableInstrument;
            }
            else if (detail[1].Equals("Futures"))
            {
                var availableFutureInstruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(comboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
                availableInstruments = availableFutureInstruments.AvailableInstrument;
            }
            else if (detail[1].Equals("Option") || detail[1].Equals("OPTION"))
            {
                OptionType optType;
                double strikePrice;
                // Option type and strike come from the text, as in
                // "<exchange>|Option|ABC|<expiry>|CE|<strike>"; on a failed parse the default
                // value is used.
                Enum.TryParse(detail[4], true, out optType);
                double.TryParse(detail[5], out strikePrice);
                var availableOptionInstruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator =>
                     iterator.Name.Equals(detail[2], StringComparison.InvariantCultureIgnoreCase)
                  && iterator.ContractExpirationString.Equals(detail[3], StringComparison.InvariantCultureIgnoreCase)
                  && iterator.OptionType == optType
                  && iterator.StrikePrice == strikePrice);
                availableInstruments = availableOptionInstruments.AvailableInstrument;

            }
            // Any exception is swallowed and txtLTP keeps its previous text. That includes a null
            // or empty instrument array when nothing matched, or an unrecognised segment.
            try
            {
                // Subscribes with a key made from the instrument ID, so choosing the same
                // instrument again reuses the same key.
                ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(availableInstruments[0], String.Format(InstrumentSubscriptionKeyName, availableInstruments[0].InstrumentID), null);

                var formData = ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(availableInstruments[0].InstrumentID);

                // The price comes from the market data container right after subscribing; the
                // label is set once and is not updated later in this code.
                double LTP = formData.LastPrice;
                txtLTP.Text = LTP.ToString();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Only once all six boxes have a selection is the option contract complete, so only then
        /// is its last price fetched.
        /// </summary>
        private void comboBoxStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0 && comboBoxOptionType.SelectedIndex >= 0 && comboBoxStrikePrice.SelectedIndex >= 0)
            calculateTotal(comboBoxExchange.SelectedItem.ToString() + "|" + comboBoxSegment.SelectedItem.ToString() + "|" + comboBoxSymbol.SelectedItem.ToString() + "|" + comboBoxExpiry.SelectedItem.ToString() + "|" + comboBoxOptionType.SelectedItem.ToString() + "|" + comboBoxStrikePrice.SelectedItem.ToString());
        }

        /// <summary>
        /// Rebuilds the order type list each time the box gets focus; clearing also drops any
        /// earlier selection, so the user must choose again. Both branches add LIMIT and STOPLIMIT.
        /// </summary>
        private void comboBoxOrderType_Enter(object sender, EventArgs e)
        {
            if (comboBoxOrderType.Items.Count!=0)
            {
                comboBoxOrderType.Items.Clear();
             }
            if (comboBoxExchange.Text.ToUpper().Equals("MCXFO"))
            {
                comboBoxOrderType.Items.Add("LIMIT");
                comboBoxOrderType.Items.Add("STOPLIMIT");
            }
            else
            {
                comboBoxOrderType.Items.Add("LIMIT");
                comboBoxOrderType.Items.Add("STOPLIMIT");
            }
        }

        /// <summary>
        /// Enables only the inputs that ValidateStrategyData reads for each type: price for LIMIT
        /// and STOPLIMIT, trigger for STOP and STOPLIMIT. Disabled boxes keep their text.
        /// </summary>
        private void comboBoxOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxOrderType.SelectedIndex < 0)
            {
                return;
            }
              switch (comboBoxOrderType.SelectedItem.ToString())
              {
                  case "LIMIT":
                      textBoxTriggerPrice.Enabled = false;
                      textBoxPrice.Enabled = true;
                      break;
                  case "MARKET":
                      textBoxTriggerPrice.Enabled = false;
                      textBoxPrice.Enabled = false;
                      break;
                  case "STOP":
                      textBoxTriggerPrice.Enabled = true;
                      textBoxPrice.Enabled = false;
                      break;
                  case "STOPLIMIT":
                      textBoxTriggerPrice.Enabled = true;
                      textBoxPrice.Enabled = true;
                      break;
              }
        }

        /// <summary>
        /// Lists the distinct strikes for the chosen symbol, expiry, exchange and option type,
        /// after showing the strike box and clearing it.
        /// </summary>
        private void comboBoxOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (comboBoxExchange.SelectedIndex >= 0 && comboBoxSegment.SelectedIndex >= 0 && comboBoxSymbol.SelectedIndex >= 0 && comboBoxExpiry.SelectedIndex >= 0 && comboBoxOptionType.SelectedIndex >= 0)
            {
                if (comboBoxSegment.SelectedItem.ToString() == "Option")
                {
                    comboBoxStrikePrice.Items.Clear();
                    labelStrikePrice.Visible = true;
                    comboBoxStrikePrice.Visible = true;
                    OptionType optType;
                    
                    Enum.TryParse(comboBoxOptionType.SelectedItem.ToString(), true, out optType);
                    var availableOptionInstruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator =>
                         iterator.Name.Equals(comboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)
                      && iterator.ContractExpirationString.Equals(comboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)
                      && iterator.ExchangeSegment.ToString().Equals(comboBoxExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)
                      && iterator.OptionType == optType);
                    var availableInstruments = availableOptionInstruments.AvailableInstrument;
                    // When no contract matches, the strike box stays visible but empty.
                    if (availableInstruments.Length == 0)
                    {
                        return;
                    }
                    var strikePrice = new List<double>();
                    foreach (var iterator in availableInstruments)
                    {
                        if (!strikePrice.Contains(iterator.StrikePrice))
                            strikePrice.Add(iterator.StrikePrice);
                    }
                    // Strikes are sorted as numbers before being turned into text, so 950 comes
                    // before 1000, which a string sort would reverse.
                    strikePrice.Sort();
                    var val = new List<string>();
                    foreach (var iterator in strikePrice)
                        val.Add(iterator.ToString());
                    if (val.Count > 0)
                    {
                        comboBoxStrikePrice.Items.AddRange(val.ToArray());
                    }
                }
            }
        }

       
    }
}
