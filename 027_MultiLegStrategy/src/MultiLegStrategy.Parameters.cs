/*
 * Restores, checks and submits the settings of a strategy form with up to four option legs, and
 * prices the chosen legs as one live number. setValuesFromPreviousinstance copies saved values
 * from CustomizationProvider back into each leg's controls; the first leg's controls have no
 * suffix and legs two to four end in 2, 3 and 4, the same controls setCurrentValue reads when it
 * prices. validateParameter checks the time window, entry, client, profit, stop-loss and re-entry
 * inputs, stopping at the first failure with a message box. generatePerameterArray does no checks
 * of its own and writes the form's values into _strategyInfo.StrategyParameters by parameter name.
 * setCurrentValue resolves each leg's instrument id, reads its best bid or ask, weights it by lot,
 * and shows the sum in textBoxCurrentValue.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QX.Base.Common;
using CYTEVIO.Blitz.Client.Core.PositionManagement;
using CYTEVIO.Blitz.Client.Core.ValEnums;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.ClientRepository.Compatibility;
using CYTEVIO.Blitz.ClientRepository.ExtensionMethod;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Core.Ext;
using QX.Common.Lib;

namespace MultiLegStrategy
{
    public partial class MultiLegStrategy : Form
    {
        #region Private_methods

        /// <summary>
        /// Restores up to four legs from values held on CustomizationProvider, one block per leg. A
        /// null stored item or a zero stored lot counts as nothing saved, so that control keeps
        /// whatever it already shows. Each control is restored on its own, so a leg whose saved
        /// data is partial comes back partly filled.
        /// </summary>
        private void setValuesFromPreviousinstance()
	{
     	// Within each leg, fields are set in the order exchange, segment, symbol, expiry, option
     	// type, strike, side and lot. The first six match the argument order that
     	// getIntrumentIdfromInputDetail takes in setCurrentValue.
     	if (CustomizationProvider.comboBoxExchange != null) comboBoxExchange.SelectedItem = CustomizationProvider.comboBoxExchange;
    if (CustomizationProvider.comboBoxSegment != null) comboBoxSegment.SelectedItem = CustomizationProvider.comboBoxSegment;
    if (CustomizationProvider.comboBoxSymbol != null) comboBoxSymbol.SelectedItem = CustomizationProvider.comboBoxSymbol;
    if (CustomizationProvider.comboBoxExpiry != null) comboBoxExpiry.SelectedItem = CustomizationProvider.comboBoxExpiry;
    if (CustomizationProvider.comboBoxOptionType != null) comboBoxOptionType.SelectedItem = CustomizationProvider.comboBoxOptionType;
    if (CustomizationProvider.comboBoxStrikePrice != null) comboBoxStrikePrice.SelectedItem = CustomizationProvider.comboBoxStrikePrice;
    if (CustomizationProvider.comboBoxSide != null) comboBoxSide.SelectedItem = CustomizationProvider.comboBoxSide;
    // Zero is the marker for a lot that was not saved, so a saved lot of zero cannot be restored.
    // NumericUpDown.Value throws ArgumentOutOfRangeException if the stored number lies outside the
    // control's Minimum and Maximum.
    if (CustomizationProvider.numericUpDownLot != 0) numericUpDownLot.Value = CustomizationProvider.numericUpDownLot;
    
    // Leg two follows the same rules as leg one: null items and a zero lot are skipped.
    if (CustomizationProvider.comboBoxExchange2 != null) comboBoxExchange2.SelectedItem = CustomizationProvider.comboBoxExchange2;
    if (CustomizationProvider.comboBoxSegment2 != null) comboBoxSegment2.SelectedItem = CustomizationProvider.comboBoxSegment2;
    if (CustomizationProvider.comboBoxSymbol2 != null) comboBoxSymbol2.SelectedItem = CustomizationProvider.comboBoxSymbol2;
    if (CustomizationProvider.comboBoxExpiry2 != null) comboBoxExpiry2.SelectedItem = CustomizationProvider.comboBoxExpiry2;
    if (CustomizationProvider.comboBoxOptionType2 != null) comboBoxOptionType2.SelectedItem = CustomizationProvider.comboBoxOptionType2;
    if (CustomizationProvider.comboBoxStrikePrice2 != null) comboBoxStrikePrice2.SelectedItem = CustomizationProvider.comboBoxStrikePrice2;
    if (CustomizationProvider.comboBoxSide2 != null) comboBoxSide2.SelectedItem = CustomizationProvider.comboBoxSide2;
    if (CustomizationProvider.numericUpDownLot2 != 0) numericUpDownLot2.Value = CustomizationProvider.numericUpDownLot2;
    
     // Leg three follows the same rules: null items and a zero lot are skipped.
     if (CustomizationProvider.comboBoxExchange3 != null) comboBoxExchange3.SelectedItem = CustomizationProvider.comboBoxExchange3;
    if (CustomizationProvider.comboBoxSegment3 != null) comboBoxSegment3.SelectedItem = CustomizationProvider.comboBoxSegment3;
    if (CustomizationProvider.comboBoxSymbol3 != null) comboBoxSymbol3.SelectedItem = CustomizationProvider.comboBoxSymbol3;
    if (CustomizationProvider.comboBoxExpiry3 != null) comboBoxExpiry3.SelectedItem = CustomizationProvider.comboBoxExpiry3;
    if (CustomizationProvider.comboBoxOptionType3 != null) comboBoxOptionType3.SelectedItem = CustomizationProvider.comboBoxOptionType3;
    if (CustomizationProvider.comboBoxStrikePrice3 != null) comboBoxStrikePrice3.SelectedItem = CustomizationProvider.comboBoxStrikePrice3;
    if (CustomizationProvider.comboBoxSide3 != null) comboBoxSide3.SelectedItem = CustomizationProvider.comboBoxSide3;
    if (CustomizationProvider.numericUpDownLot3 != 0) numericUpDownLot3.Value = CustomizationProvider.numericUpDownLot3;
   
    // Leg four follows the same rules: null items and a zero lot are skipped.
    if (CustomizationProvider.comboBoxExchange4 != null) comboBoxExchange4.SelectedItem = CustomizationProvider.comboBoxExchange4;
    if (CustomizationProvider.comboBoxSegment4 != null) comboBoxSegment4.SelectedItem = CustomizationProvider.comboBoxSegment4;
    if (CustomizationProvider.comboBoxSymbol4 != null) comboBoxSymbol4.SelectedItem = CustomizationProvider.comboBoxSymbol4;
    if (CustomizationProvider.comboBoxExpiry4 != null) comboBoxExpiry4.SelectedItem = CustomizationProvider.comboBoxExpiry4;
    if (CustomizationProvider.comboBoxOptionType4 != null) comboBoxOptionType4.SelectedItem = CustomizationProvider.comboBoxOptionType4;
    if (CustomizationProvider.comboBoxStrikePrice4 != null) comboBoxStrikePrice4.SelectedItem = CustomizationProvider.comboBoxStrikePrice4;
    if (CustomizationProvider.comboBoxSide4 != null) comboBoxSide4.SelectedItem = CustomizationProvider.comboBoxSide4;
    if (CustomizationProvider.numericUpDownLot4 != 0) numericUpDownLot4.Value = CustomizationProvider.numericUpDownLot4;
   
    
	}

        /// <summary>
        /// Checks the form's inputs in a fixed order and stops at the first failure. On failure it
        /// shows a message box, moves focus to the offending control where one applies, and returns
        /// false; true means every check passed. The order is time window, entry level text, client
        /// source, entry value, profit, stop loss, then re-entry.
        /// </summary>
        private bool validateParameter()
        {
            try
            {
                // Both times must match HH:mm:ss exactly with a two-digit 24-hour hour, for
                // example 09:15:00. Input such as 9:15:00 or 09:15 throws FormatException and
                // lands in the catch below. A null format provider means the current culture is
                // used.
                DateTime.ParseExact(textStartTime.Text, "HH:mm:ss", null);
                DateTime.ParseExact(textEndTime.Text, "HH:mm:ss", null);
                // Both times parse onto the same current date, so the difference is plain seconds
                // within one day. For example, 09:15:00 to 15:30:00 gives 22500. A window cannot
                // cross midnight: 23:00:00 to 01:00:00 gives -79200 and is rejected below.
                int timeDiffrence = (int)DateTime.ParseExact(textEndTime.Text, "HH:mm:ss", null).Subtract(DateTime.ParseExact(textStartTime.Text, "HH:mm:ss", null)).TotalSeconds;
                // Equal times give 0 and are rejected as well, so the window must last at least
                // one second.
                if (timeDiffrence <= 0)
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    textEndTime.Focus();
                    return false;
                }
            }
            catch (FormatException)
            {
                // A bad format in either time ends validation here, and focus is not moved.
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return false;
            }
            
            
           
            
            // Only an empty text or a single space counts as blank here. Two spaces or other
            // whitespace pass this check and fall through to the numeric Value test further down.
            if (textEntryLevel.Text.Equals(" ") || textEntryLevel.Text.Equals(""))
            {
                MessageBox.Show("Please Select Entry Price.");
                textEntryLevel.Focus();
                return false;
            }
            else
            {
                // When file-based client input is ticked, a loaded, non-empty
                // _clientInputListFromFile replaces the client ID check and cbxClientID is not
                // looked at. When it is not ticked, cbxClientID must not be empty or a single
                // space.
                if (checkBoxClientInput.Checked)
                {
                    if (_clientInputListFromFile == null || _clientInputListFromFile.Count == 0)
                    {
                        MessageBox.Show("Please Browse valid Client InputFile.");
                        buttonClientInput.Focus();
                        return false;
                    }
                }
                else if (cbxClientID.Text.Equals(" ") || cbxClientID.Text.Equals(""))
                {
                    MessageBox.Show("Please Enter Client ID.");
                    cbxClientID.Focus();
                    return false;
                }
                // A zero entry level is rejected. The profit and stop-loss checks below compare
                // their levels against this same value.
                if (textEntryLevel.Value == 0)
                {
                    MessageBox.Show("Please provide Entry Level");
                    textEntryLevel.Focus();
                    return false;
                }
               else if (checkBoxProfit.Checked && (textProfitLevel.Value <= textEntryLevel.Value))
                {
                    // Profit is compared only when its checkbox is ticked, and it must be strictly
                    // above entry. With entry 100, a profit level of 100 fails and 100.5 passes.
                    // These checks form one else-if chain, so only the first failing one is
                    // reported.
                    MessageBox.Show("Please provide ProfitLevel above entry level ");
                    textProfitLevel.Focus();
                    return false;
                }
				else if (checkBoxLoss.Checked && (textSLlevel.Value >= textEntryLevel.Value))
                {
                    // Stop loss is compared only when its checkbox is ticked, and it must be
                    // strictly below entry. With entry 100, a stop loss of 100 fails and 99.5
                    // passes.
                    MessageBox.Show("Please provide StopLoss Level below Entry level");
                    textSLlevel.Focus();
                    return false;
                }
                else if (comboBoxReEntry.Text.Equals(" ") || comboBoxReEntry.Text.Equals(""))
                {
                    // Re-entry must be chosen. As with the other text checks, only an empty text
                    // or a single space counts as unset.
                    MessageBox.Show("Please Select ReEntry.");
                    comboBoxReEntry.Focus();
                    return false;
                }
                
                else
                    return true;
            }
        }
        

        /// <summary>
        /// Writes the form's current values into _strategyInfo.StrategyParameters one entry at a
        /// time, finding each entry by its Name, and returns StrategyParameters. Every name used
        /// here must exist in the collection: Find returns null for a missing name, and setting
        /// Value on null throws NullReferenceException. The collection is copied into a new list
        /// and scanned once for every parameter written.
        /// </summary>
        private StrategyParameterInfo[] generatePerameterArray()
        {
          
            // Client comes from cbxClientID's text even when file-based client input is ticked.
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Client").Value =cbxClientID.Text ;
            // Lot multiplier, order routing and profiling are fixed values and are not read from
            // any control.
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "LotMltiplier").Value = 1 ;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ProductType").Value = comboBoxProductType.Text;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Order Routing Enabled").Value = true;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Activate Profiling").Value = false;
                                                
            // Start and end times are passed as the HH:mm:ss strings that validateParameter
            // parsed, not as DateTime values.
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartTime").Value = textStartTime.Text.ToString();
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EndTime").Value = textEndTime.Text.ToString();
            // StartPrice, MaxProfit and MaxLoss are sent as the controls' values even when the matching
            // checkbox is off. The two *Required flags tell whether profit and stop loss apply.
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartPrice").Value = textEntryLevel.Value;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxProfit").Value =  textProfitLevel.Value;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ProfitRequired").Value =  checkBoxProfit.Checked;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxLoss").Value = textSLlevel.Value;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StopLossRequired").Value = checkBoxLoss.Checked;
            // ReEntry and SLEntry are sent as the combo boxes' display text, not as an index.
            // EntryRound takes the rounds control's Value.
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ReEntry").Value = comboBoxReEntry.Text;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryRound").Value = numericUpDownRounds.Value;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "SLEntry").Value = comboBoxSLEntry.Text;
            return _strategyInfo.StrategyParameters;
        }

        /// <summary>
        /// Computes the strategy's current combined price from live quotes and writes it to
        /// textBoxCurrentValue. The number of legs comes from comboBoxLegSelect's text, from "1
        /// Leg" to "4 Leg", and each leg's instrument id is resolved from its six combo boxes. A
        /// Buy leg adds its weight times BestAskPrice; any other side adds its weight times minus
        /// BestBidPrice. With more than one leg, the weight is that leg's lot divided by findGCD of
        /// all the chosen lots. In the multi-leg branches, a leg without a feed or an exception
        /// while reading quotes logs an error and returns before the text box is set, so the box
        /// keeps its previous value.
        /// </summary>
        private void setCurrentValue()
        {
            // Stays 0 when the leg text matches none of the four cases, and the box then shows 0.
            double value = 0;
                        
           
            // Single leg: the price is used with no lot weighting.
            if (comboBoxLegSelect.Text == "1 Leg")
            {
                // Returns without touching the text box when the leg-one symbol check fails.
                if (!validateLegSymbol(1)) { return; }
                try
                {
                    string symbol;
                    long id = getIntrumentIdfromInputDetail(
                        comboBoxExchange,
                        comboBoxSegment,
                        comboBoxSymbol,
                        comboBoxExpiry,
                        comboBoxOptionType,
                        comboBoxStrikePrice, out symbol);

                    // An id of 0 means the instrument was not resolved. Unlike the multi-leg
                    // branches, a missing id or a zero ask leaves value at 0, and the box then
                    // shows 0 instead of keeping its old text.
                    if (id != 0)
                    {
                        if (CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(
                            id).BestAskPrice != 0)
                        {
                            // Buy uses the ask; any other side uses the bid negated, so a Sell
                            // with a bid of 245.30 gives -245.30.
                            value = (comboBoxSide.Text == "Buy"
                                ? CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                    GetMarketDataContainer(id).BestAskPrice
                                : CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                      GetMarketDataContainer(id).BestBidPrice *
                                  (comboBoxSide.Text == "Buy" ? 1 : -1));
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any exception here, for example while fetching the market data container, is
                    // logged and the box is left unchanged.
                    _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed for Leg 1 symbol");
                    return;
                }


            }


            else if (comboBoxLegSelect.Text == "2 Leg")
            {
                if (!validateLegSymbol(1) && !validateLegSymbol(2)) { return; }

                // Lots are converted to int for the gcd. Each weight below divides that leg's lot
                // by the gcd, so with a gcd of 25, lots of 50 and 75 weigh 2 and 3.
                int[] a = { Convert.ToInt32(numericUpDownLot.Value), Convert.ToInt32(numericUpDownLot2.Value) };
               
                int n = a.Length;
                int gcd = findGCD(a, n);

                // Every leg id is resolved before any quote is read. The symbol output is
                // overwritten by each call.
                string Symbol; long id = getIntrumentIdfromInputDetail(
                        comboBoxExchange, comboBoxSegment, comboBoxSymbol, comboBoxExpiry, comboBoxOptionType,
                        comboBoxStrikePrice, out Symbol);

                long id2 = getIntrumentIdfromInputDetail(
                        comboBoxExchange2,
                        comboBoxSegment2,
                        comboBoxSymbol2,
                        comboBoxExpiry2,
                        comboBoxOptionType2,
                        comboBoxStrikePrice2, out Symbol);


                try
                {
                    // A leg counts as having a feed only if its id is non-zero and its
                    // BestAskPrice is non-zero. This is the test for Sell legs too, even though
                    // they are priced from the bid.
                    if (id != 0 && CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(
                                id).BestAskPrice != 0)
                    {
                        // The weight is the lot divided by the gcd, converted to int. Example: leg
                        // one Buy, lot 50, ask 120.40; leg two Sell, lot 75, bid 80.10; gcd 25.
                        // That gives 2 * 120.40 + 3 * (-80.10) = 240.80 - 240.30 = 0.50.
                        value += Convert.ToInt32(numericUpDownLot.Value / gcd) * (comboBoxSide.Text == "Buy"
                            ? CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                  GetMarketDataContainer(id).BestAskPrice
                            : CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                  GetMarketDataContainer(id).BestBidPrice * -1);
                    }
                    else
                    {
                        // A missing feed on any leg stops the whole calculation. The partial sum
                        // is discarded and the text box keeps its previous value.
                        _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed leg 1");

                        return;
                    }
                }
                catch (Exception ex)
                {
                    _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed for Leg 1 symbol");
                    
                    return;

                }

                // Each leg has its own try block, so the logged message names the leg whose quote
                // lookup threw.
                try
                {
                    if (id2 != 0 && CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(
                                id2).BestAskPrice != 0)
                    {
                        // Leg two reads its own side from comboBoxSide2 and its own lot from
                        // numericUpDownLot2, weighted by the same gcd as leg one.
                        value += Convert.ToInt32(numericUpDownLot2.Value/ gcd) * (comboBoxSide2.Text == "Buy"
                            ? CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                  GetMarketDataContainer(id2).BestAskPrice
                            : CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                  GetMarketDataContainer(id2).BestBidPrice *-1);
                    }
                    else
                    {
                        _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed leg 2");

                        return;
                    }
                }
                catch (Exception ex)
                {
                    _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed for Leg 2 symbol");

                    return;
                }

            }


             else if (comboBoxLegSelect.Text == "3 Leg")
            {
                if (!validateLegSymbol(1) && !validateLegSymbol(2) && !validateLegSymbol(3)) { return; }

                // The three-leg branch repeats the two-leg steps with a third weight. Lots of 25,
                // 50 and 75 give weights 1, 2 and 3 when the gcd is 25.
                int[] a = { Convert.ToInt32(numericUpDownLot.Value), Convert.ToInt32(numericUpDownLot2.Value), Convert.ToInt32(numericUpDownLot3.Value) };

                int n = a.Length;
                int gcd = findGCD(a, n);

                string Symbol;
                long id = getIntrumentIdfromInputDetail(
                        comboBoxExchange, comboBoxSegment, comboBoxSymbol, comboBoxExpiry, comboBoxOptionType,
                        comboBoxStrikePrice, out Symbol);

                long id2 = getIntrumentIdfromInputDetail(
                        comboBoxExchange2,
                        comboBoxSegment2,
                        comboBoxSymbol2,
                        comboBoxExpiry2,
                        comboBoxOptionType2,
                        comboBoxStrikePrice2, out Symbol);

                long id3 = getIntrumentIdfromInputDetail(
                        comboBoxExchange3,
                        comboBoxSegment3,
                        comboBoxSymbol3,
                        comboBoxExpiry3,
                        comboBoxOptionType3,
                        comboBoxStrikePrice3, out Symbol);

                // Legs are added in order 1, 2, 3. The first leg without a feed, or whose lookup
                // throws, ends the method.
                try
                {
                    if (id != 0 && CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(
                                id).BestAskPrice != 0)
                    {
                        value += Convert.ToInt32(numericUpDownLot.Value / gcd) * (comboBoxSide.Text == "Buy"
                            ? CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                  GetMarketDataContainer(id).BestAskPrice
                            : CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                  GetMarketDataContainer(id).BestBidPrice *-1 );

                        
                    }
                    else
                    {
                        
                        _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed leg 1");

                        return;
                    }
                }
                catch (Exception ex)
                {
                    _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed for Leg 1 symbol");

                    return;

                }

                try
                {
                    if (id2 != 0 && CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(
                                id2).BestAskPrice != 0)
                    {
                        value += Convert.ToInt32(numericUpDownLot2.Value / gcd) * (comboBoxSide2.Text == "Buy"
                            ? CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                  GetMarketDataContainer(id2).BestAskPrice
                            : CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                  GetMarketDataContainer(id2).BestBidPrice *-1);

                        
                    }
                    else
                    {
                        
                        _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed leg 2");

                        return;
                    }
                }
                catch (Exception ex)
                {
                    _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed for Leg 2 symbol");

                    return;
                }

                try
                {
                    // Leg three passes the same feed test: a non-zero id and a non-zero ask.
                    if (id3 != 0 && CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(
                                id3).BestAskPrice != 0)
                    {
                        value += Convert.ToInt32(numericUpDownLot3.Value / gcd) * (comboBoxSide3.Text == "Buy"
                            ? CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                  GetMarketDataContainer(id3).BestAskPrice
                            : CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                  GetMarketDataContainer(id3).BestBidPrice *-1);

                        
                    }
                    else
                    {
                        
                        // A missing feed on leg three discards the sums from legs one and two.
                        _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed leg 3");

                        return;
                    }
                }
                catch (Exception ex)
                {
                    _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed for Leg 3 symbol");

                    return;
                }
            }


             else if (comboBoxLegSelect.Text == "4 Leg")
             {
                 if (!validateLegSymbol(1) && !validateLegSymbol(2) && !validateLegSymbol(3) && !validateLegSymbol(4)) { return; }

                 // The four-leg branch follows the same steps, and all four lots share one gcd, so
                 // the weights keep their ratio. For example, lots of 100, 100, 200 and 200 with a
                 // gcd of 100 give weights 1, 1, 2 and 2.
                 int[] a = {Convert.ToInt32(numericUpDownLot.Value), Convert.ToInt32(numericUpDownLot2.Value), Convert.ToInt32(numericUpDownLot3.Value), Convert.ToInt32(numericUpDownLot4.Value)};

                 int n = a.Length;
                 int gcd = findGCD(a, n);

                 string Symbol; 
                 long id = getIntrumentIdfromInputDetail(
                        comboBoxExchange, comboBoxSegment, comboBoxSymbol, comboBoxExpiry, comboBoxOptionType,
                        comboBoxStrikePrice, out Symbol);

                 long id2 = getIntrumentIdfromInputDetail(
                         comboBoxExchange2,
                         comboBoxSegment2,
                         comboBoxSymbol2,
                         comboBoxExpiry2,
                         comboBoxOptionType2,
                         comboBoxStrikePrice2, out Symbol);

                 long id3 = getIntrumentIdfromInputDetail(
                         comboBoxExchange3,
                         comboBoxSegment3,
                         comboBoxSymbol3,
                         comboBoxExpiry3,
                         comboBoxOptionType3,
                         comboBoxStrikePrice3, out Symbol);

                 long id4 = getIntrumentIdfromInputDetail(
                        comboBoxExchange4,
                        comboBoxSegment4,
                        comboBoxSymbol4,
                        comboBoxExpiry4,
                        comboBoxOptionType4,
                        comboBoxStrikePrice4, out Symbol);

                 // Legs one to four are added in order, each in its own try block.
                 try
                 {
                     if (id != 0 && CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(
                                 id).BestAskPrice != 0)
                     {
                         value += Convert.ToInt32(numericUpDownLot.Value / gcd) * (comboBoxSide.Text == "Buy"
                             ? CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                   GetMarketDataContainer(id).BestAskPrice
                             : CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                   GetMarketDataContainer(id).BestBidPrice *-1);


                     }
                     else
                     {
                         
                         _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed leg 1");

                         return;
                     }
                 }
                 catch (Exception ex)
                 {
                     _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed for Leg 1 symbol");

                     return;

                 }

                 try
                 {
                     if (id2 != 0 && CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(
                                 id2).BestAskPrice != 0)
                     {
                         value += Convert.ToInt32(numericUpDownLot2.Value / gcd) * (comboBoxSide2.Text == "Buy"
                             ? CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                   GetMarketDataContainer(id2).BestAskPrice
                             : CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                   GetMarketDataContainer(id2).BestBidPrice *-1);


                     }
                     else
                     {
                         
                         _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed leg 2");

                         return;
                     }
                 }
                 catch (Exception ex)
                 {
                     _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed for Leg 2 symbol");

                     return;
                 }

                 try
                 {
                     if (id3 != 0 && CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(
                                 id3).BestAskPrice != 0)
                     {
                         value += Convert.ToInt32(numericUpDownLot3.Value / gcd) * (comboBoxSide3.Text == "Buy"
                             ? CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                   GetMarketDataContainer(id3).BestAskPrice
                             : CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                   GetMarketDataContainer(id3).BestBidPrice *-1);
 

                     }
                     else
                     {
                         
                         _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed leg 3");

                         return;
                     }
                 }
                 catch (Exception ex)
                 {
                     _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed for Leg 3 symbol");

                     return;
                 }

                 try
                 {
                     if (id4 != 0 && CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(
                                 id4).BestAskPrice != 0)
                     {
                         // Leg four adds its weighted ask, or its weighted negated bid, last.
                         // Control reaches the display line only when all four reads succeed.
                         value += Convert.ToInt32(numericUpDownLot4.Value / gcd) * (comboBoxSide4.Text == "Buy"
                             ? CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                   GetMarketDataContainer(id4).BestAskPrice
                             : CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.
                                   GetMarketDataContainer(id4).BestBidPrice *-1);


                     }
                     else
                     {
                         _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed leg 4");

                         return;
                     }
                 }
                 catch (Exception ex)
                 {
                     _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, "No Feed for Leg 4 symbol");

                     return;
                 }

            }

            // Rounds to 4 decimal places when leg one's exchange text is NSECD and to 2 otherwise,
            // so 0.123456 shows as 0.1235 or 0.12. Only leg one's exchange decides the precision.
            // ToString uses the current culture's decimal separator.
            textBoxCurrentValue.Text = Math.Round(value,comboBoxExchange.SelectedItem.ToString()=="NSECD"?4 : 2).ToString();

        }
        #endregion
    }
}
