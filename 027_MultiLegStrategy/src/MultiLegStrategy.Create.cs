/*
 * Turns the leg selections on this form into strategy instances and saves those selections for the
 * next form. On a place-order click it validates the inputs and resolves an instrument id and
 * symbol for each active leg, then rejects legs that share an id. It writes each leg into its
 * "LegNSymbol" parameter, with "0" for unused legs, and builds a display name from the legs. It
 * then creates either one instance per client from a loaded client list or a single instance for
 * the chosen client. Finally setValuesForNextInstance copies the leg selections into fields
 * reached through the CustomizationProvider type, and the form is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;

namespace MultiLegStrategy
{
    public partial class MultiLegStrategy : Form
    {
        #region User actions handling

        /// <summary>
        /// Creates the strategy instance or instances for the current form state. The early returns
        /// for failed validation, a duplicate leg or a single-client creation failure leave the
        /// form open with nothing saved.
        /// </summary>
        private void placeOrderBtn_Click(object sender, EventArgs e)
        {
            
            // validateParameter returns false to stop here before any parameter is changed or any
            // instance is created.
            if (!validateParameter())
            {
                return;
            }            
            
            // The client id is stored on CustomizationProvider before leg handling, so it is set
            // even if a later check returns.
            CustomizationProvider._clientID = cbxClientID.Text;
            // An empty array, so no dependent instance is passed to any CreateStrategyInstance
            // call below.
            KeyValuePair<QX.Base.Common.IVObject, Int64>[] _dependentInstanceDetails = new KeyValuePair<QX.Base.Common.IVObject, Int64>[0];
           
            // The leg count is matched by exact text "1 Leg" to "4 Leg". Any other text skips all
            // leg setup, so creation goes ahead with whatever the Leg parameters and scriptName
            // already hold.
            if (comboBoxLegSelect.Text == "1 Leg")
            {
                // Only the legs in use are validated; controls for higher legs are ignored in this
                // branch.
                if (!validateLegSymbol(1)) { return; }
                // Returns the instrument id and hands back the symbol through the out parameter;
                // both go into the leg string below.
                Int64 intId = getIntrumentIdfromInputDetail(comboBoxExchange, comboBoxSegment, comboBoxSymbol, comboBoxExpiry, comboBoxOptionType, comboBoxStrikePrice,out string symbol);
                // The display name is the instrument name followed directly by the side text. For
                // example, name N1 with side S1 gives "N1S1"; multi-leg branches join legs with
                // colons, as in "N1S1:N2S2".
                scriptName = getInstrumentName(comboBoxSegment, comboBoxSymbol, comboBoxExpiry, comboBoxOptionType, comboBoxStrikePrice) + comboBoxSide.Text;
                // Leg string format is symbol&side&lots&id. For example, symbol "ABC", side text
                // "Buy", lot value 2 and id 1001 give "ABC&Buy&2&1001". Find returns the parameter
                // object itself, so setting Value changes the entry held in StrategyParameters; a
                // missing name makes Find return null and this line throw.
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg1Symbol").Value = (symbol + '&' + comboBoxSide.Text.ToString() + '&' + numericUpDownLot.Value.ToString()+'&'+intId);
                // "0" is written into every unused leg so a value left from an earlier run is not
                // kept.
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg2Symbol").Value = "0";
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg3Symbol").Value = "0";
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg4Symbol").Value = "0";
            }
            else if (comboBoxLegSelect.Text == "2 Leg")
            {
                if (!validateLegSymbol(1) || !validateLegSymbol(2)) { return; }
                Int64 intId = getIntrumentIdfromInputDetail(comboBoxExchange, comboBoxSegment, comboBoxSymbol, comboBoxExpiry, comboBoxOptionType, comboBoxStrikePrice,out string symbol);
                Int64 intId2 = getIntrumentIdfromInputDetail(comboBoxExchange2, comboBoxSegment2, comboBoxSymbol2, comboBoxExpiry2, comboBoxOptionType2, comboBoxStrikePrice2,out string symbol2);
                // Legs are compared by resolved instrument id, not by the text in the controls.
                if (intId == intId2)
                {
                    MessageBox.Show("Same symbol not allowed for more than 1 time");
                    return;
                }

                scriptName = getInstrumentName(comboBoxSegment, comboBoxSymbol, comboBoxExpiry, comboBoxOptionType, comboBoxStrikePrice)   +comboBoxSide.Text+":" + getInstrumentName(comboBoxSegment2, comboBoxSymbol2, comboBoxExpiry2, comboBoxOptionType2, comboBoxStrikePrice2)+comboBoxSide2.Text;
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg1Symbol").Value = (symbol + '&' + comboBoxSide.Text.ToString() + '&' + numericUpDownLot.Value.ToString() + '&' + intId);
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg2Symbol").Value = (symbol2 + '&' + comboBoxSide2.Text.ToString() + '&' +numericUpDownLot2.Value.ToString() +'&'+intId2);
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg3Symbol").Value = "0";
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg4Symbol").Value = "0";
            }
            else if (comboBoxLegSelect.Text == "3 Leg")
            {
                if (!validateLegSymbol(1) || !validateLegSymbol(2) || !validateLegSymbol(3)) { return; }
                Int64 intId = getIntrumentIdfromInputDetail(comboBoxExchange, comboBoxSegment, comboBoxSymbol, comboBoxExpiry, comboBoxOptionType, comboBoxStrikePrice, out string symbol);
                Int64 intId2 =getIntrumentIdfromInputDetail(comboBoxExchange2, comboBoxSegment2, comboBoxSymbol2, comboBoxExpiry2, comboBoxOptionType2, comboBoxStrikePrice2, out string symbol2);
                Int64 intId3 = getIntrumentIdfromInputDetail(comboBoxExchange3, comboBoxSegment3, comboBoxSymbol3, comboBoxExpiry3, comboBoxOptionType3, comboBoxStrikePrice3, out string symbol3);
                
                // Three comparisons cover every pair among three legs.
                if (intId == intId2 || intId == intId3 || intId3 == intId2)
                {
                    MessageBox.Show("Same symbol not allowed for more than 1 time");
                    return;
                }
                scriptName = getInstrumentName(comboBoxSegment, comboBoxSymbol, comboBoxExpiry, comboBoxOptionType, comboBoxStrikePrice) + comboBoxSide.Text+ ":" + getInstrumentName(comboBoxSegment2, comboBoxSymbol2, comboBoxExpiry2, comboBoxOptionType2, comboBoxStrikePrice2)+ comboBoxSide2.Text + ":" + getInstrumentName(comboBoxSegment3, comboBoxSymbol3, comboBoxExpiry3, comboBoxOptionType3, comboBoxStrikePrice3)+comboBoxSide3.Text;
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg1Symbol").Value = (symbol + '&' + comboBoxSide.Text.ToString() + '&' + numericUpDownLot.Value.ToString() + '&' + intId);
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg2Symbol").Value = (symbol2 + '&' + comboBoxSide2.Text.ToString() + '&' +numericUpDownLot2.Value.ToString() + '&' + intId2);
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg3Symbol").Value = (symbol3 + '&' + comboBoxSide3.Text.ToString() + '&' + numericUpDownLot3.Value.ToString() + '&' + intId3);
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg4Symbol").Value = "0";
            }
            else if (comboBoxLegSelect.Text == "4 Leg")
            {
                if (!validateLegSymbol(1) || !validateLegSymbol(2) || !validateLegSymbol(3)  || !validateLegSymbol(4)) { return; }
                Int64 intId = getIntrumentIdfromInputDetail(comboBoxExchange, comboBoxSegment, comboBoxSymbol, comboBoxExpiry, comboBoxOptionType, comboBoxStrikePrice, out string symbol);
                Int64 intId2 = getIntrumentIdfromInputDetail(comboBoxExchange2, comboBoxSegment2, comboBoxSymbol2, comboBoxExpiry2, comboBoxOptionType2, comboBoxStrikePrice2, out string symbol2);
                Int64 intId3 = getIntrumentIdfromInputDetail(comboBoxExchange3, comboBoxSegment3, comboBoxSymbol3, comboBoxExpiry3, comboBoxOptionType3, comboBoxStrikePrice3, out string symbol3);
                Int64 intId4 = getIntrumentIdfromInputDetail(comboBoxExchange4, comboBoxSegment4, comboBoxSymbol4, comboBoxExpiry4, comboBoxOptionType4, comboBoxStrikePrice4, out string symbol4);
                
                // Six comparisons cover every pair among four legs.
                if (intId == intId2 || intId == intId3 || intId3 == intId2|| intId == intId4 || intId2 == intId4 || intId3 == intId4)
                {
                    MessageBox.Show("Same symbol not allowed for more than 1 time");
                    return;
                }
                scriptName = getInstrumentName(comboBoxSegment, comboBoxSymbol, comboBoxExpiry, comboBoxOptionType, comboBoxStrikePrice)  +comboBoxSide.Text+ ":" + getInstrumentName(comboBoxSegment2, comboBoxSymbol2, comboBoxExpiry2, comboBoxOptionType2, comboBoxStrikePrice2)+comboBoxSide2.Text + ":" + getInstrumentName(comboBoxSegment3, comboBoxSymbol3, comboBoxExpiry3, comboBoxOptionType3, comboBoxStrikePrice3)+comboBoxSide3.Text + ":" + getInstrumentName(comboBoxSegment4, comboBoxSymbol4, comboBoxExpiry4, comboBoxOptionType4, comboBoxStrikePrice4)+comboBoxSide4.Text;

                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg1Symbol").Value = (symbol + '&' + comboBoxSide.Text.ToString() + '&' + numericUpDownLot.Value.ToString() + '&'+intId);
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg2Symbol").Value = (symbol2 + '&' + comboBoxSide2.Text.ToString() + '&' + numericUpDownLot2.Value.ToString() + '&' + intId2);
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg3Symbol").Value = (symbol3 + '&' + comboBoxSide3.Text.ToString() + '&' + numericUpDownLot3.Value.ToString() + '&' +intId3);
                _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Leg4Symbol").Value = (symbol4 + '&' + comboBoxSide4.Text.ToString() + '&' + numericUpDownLot4.Value.ToString() + '&'+intId4);
            }
            
            // When checked, one instance is created per entry in the client list; otherwise a
            // single instance is created for the client in cbxClientID.
            if (checkBoxClientInput.Checked)
            {
                // With a null list nothing is created, yet the method still falls through to save
                // state and dispose the form.
                if (_clientInputListFromFile != null)
                {
                    // Each entry is comma-separated: field 0 is the client, field 1 the lot
                    // multiplier and field 2 the entry round. For example, "C1,2,1.5" gives client
                    // "C1", multiplier 2 and entry round 1.5. An entry with fewer than three
                    // fields makes the indexing throw.
                    foreach (string clientListItem in _clientInputListFromFile)
                    {
                        // The same parameter objects are overwritten on every pass, so each create
                        // call sees only the current client's values.
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Client").Value = clientListItem.Split(',')[0];
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ProductType").Value = comboBoxProductType.Text;
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Order Routing Enabled").Value = true;
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Activate Profiling").Value = false;
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartTime").Value = textStartTime.Text;
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EndTime").Value = textEndTime.Text;
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartPrice").Value = textEntryLevel.Value;
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxProfit").Value = textProfitLevel.Value;
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ProfitRequired").Value = checkBoxProfit.Checked;
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxLoss").Value = textSLlevel.Value;
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StopLossRequired").Value = checkBoxLoss.Checked;
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ReEntry").Value = comboBoxReEntry.Text;
                        // Convert.ToDecimal uses the current culture and throws on text that is
                        // not a number.
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryRound").Value = Convert.ToDecimal(clientListItem.Split(',')[2]);
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "SLEntry").Value = comboBoxSLEntry.Text;
                        _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "LotMltiplier").Value = Convert.ToDecimal(clientListItem.Split(',')[1]);
                        // The name is the instance count plus one, "_ML:", portfolio, "_", client,
                        // the hour, minute and second without padding, then scriptName. With a
                        // count of 4, portfolio "P", client "C1" and 9:05:07, it starts
                        // "5_ML:P_C1:9:5:7:".
                        string instanceName = (_strategyInstanceCollection.GetStrategyInstanceCount()+1) + "_ML:" + txt_PortFolio.Text + "_" + clientListItem.Split(',')[0] + ":" + System.DateTime.Now.Hour + ":" + System.DateTime.Now.Minute + ":" + System.DateTime.Now.Second + ":" + scriptName;
                        string requestMessage = null;
                        // Passes StrategyParameters itself, so the values just written for this
                        // client are what the call receives; requestMessage is filled through ref.
                        bool requestResult = _strategyInstanceCollection.CreateStrategyInstance(instanceName,
                                                            _strategyInfo.ConstantID,
                                                            clientListItem.Split(',')[0],
                                                            _dependentInstanceDetails,
                                                            _strategyInfo.StrategyParameters,
                                                            ref requestMessage);
                        // A failure for one client only shows a message; the loop goes on to the
                        // next client, and the form is still disposed afterwards.
                        if (!requestResult)
                        {
                            MessageBox.Show("Instance creation failed for client " + clientListItem.Split(',')[0] + ": " + requestMessage);
                        }


                    }

                }
                
            }
            else
            {
                // The single-client path takes its parameters from generatePerameterArray rather
                // than passing StrategyParameters directly as the client-list path does.
                StrategyParameterInfo[] _strategyParameters = generatePerameterArray();
                // Same name layout as the client-list path, with the client taken from
                // cbxClientID.
                string instanceName = (_strategyInstanceCollection.GetStrategyInstanceCount() + 1) + "_ML:" + txt_PortFolio.Text + "_" + cbxClientID.Text + ":" + System.DateTime.Now.Hour + ":" + System.DateTime.Now.Minute + ":" + System.DateTime.Now.Second + ":" + scriptName;
                string requestMessage = null;
                bool requestResult = _strategyInstanceCollection.CreateStrategyInstance(instanceName,
                                                    _strategyInfo.ConstantID,
                                                    cbxClientID.Text,
                                                    _dependentInstanceDetails,
                                                    _strategyParameters,
                                                    ref requestMessage);
                // On failure the method returns before saving state or disposing, so the user can
                // correct the inputs and try again.
                if (!requestResult)
                {
                    MessageBox.Show("Instance creation failed: " + requestMessage);
                    return;
                }

            }

            // Must run before Dispose because it reads the form's controls.
            setValuesForNextInstance();
            // Disposing closes this form once creation has been attempted.
            Dispose();
        }

        /// <summary>
        /// Copies every leg's selections into fields reached through the CustomizationProvider
        /// type, so a later form can start from the same choices. All four legs are saved whatever
        /// leg count is selected.
        /// </summary>
        private void setValuesForNextInstance()
        {
            // Calls ToString on SelectedItem without a null check, so a leg count item must be
            // selected when this runs.
            CustomizationProvider.selectedLeg = comboBoxLegSelect.SelectedItem.ToString();

            // A control with no selection is stored as null rather than as text.
            CustomizationProvider.comboBoxExchange = comboBoxExchange.SelectedItem != null ? comboBoxExchange.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxSegment = comboBoxSegment.SelectedItem != null ? comboBoxSegment.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxSymbol = comboBoxSymbol.SelectedItem != null ? comboBoxSymbol.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxExpiry = comboBoxExpiry.SelectedItem != null ? comboBoxExpiry.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxOptionType = comboBoxOptionType.SelectedItem != null ? comboBoxOptionType.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxStrikePrice = comboBoxStrikePrice.SelectedItem != null ? comboBoxStrikePrice.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxSide = comboBoxSide.SelectedItem != null ? comboBoxSide.SelectedItem.ToString() : null;
            // The lot value is stored as the control's current Value.
            CustomizationProvider.numericUpDownLot = numericUpDownLot.Value != 0 ? numericUpDownLot.Value : 0;

            // The leg 2 controls are saved the same way as leg 1, even when fewer than two legs
            // were used.
            CustomizationProvider.comboBoxExchange2 = comboBoxExchange2.SelectedItem != null ? comboBoxExchange2.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxSegment2 = comboBoxSegment2.SelectedItem != null ? comboBoxSegment2.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxSymbol2 = comboBoxSymbol2.SelectedItem != null ? comboBoxSymbol2.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxExpiry2 = comboBoxExpiry2.SelectedItem != null ? comboBoxExpiry2.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxOptionType2 = comboBoxOptionType2.SelectedItem != null ? comboBoxOptionType2.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxStrikePrice2 = comboBoxStrikePrice2.SelectedItem != null ? comboBoxStrikePrice2.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxSide2 = comboBoxSide2.SelectedItem != null ? comboBoxSide2.SelectedItem.ToString() : null;
            CustomizationProvider.numericUpDownLot2 = numericUpDownLot2.Value != 0 ? numericUpDownLot2.Value : 0;

            // The leg 3 controls are saved the same way as leg 1.
            CustomizationProvider.comboBoxExchange3 = comboBoxExchange3.SelectedItem != null ? comboBoxExchange3.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxSegment3 = comboBoxSegment3.SelectedItem != null ? comboBoxSegment3.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxSymbol3 = comboBoxSymbol3.SelectedItem != null ? comboBoxSymbol3.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxExpiry3 = comboBoxExpiry3.SelectedItem != null ? comboBoxExpiry3.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxOptionType3 = comboBoxOptionType3.SelectedItem != null ? comboBoxOptionType3.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxStrikePrice3 = comboBoxStrikePrice3.SelectedItem != null ? comboBoxStrikePrice3.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxSide3 = comboBoxSide3.SelectedItem != null ? comboBoxSide3.SelectedItem.ToString() : null;
            CustomizationProvider.numericUpDownLot3 = numericUpDownLot3.Value != 0 ? numericUpDownLot3.Value : 0;

            // The leg 4 controls are saved the same way as leg 1.
            CustomizationProvider.comboBoxExchange4 = comboBoxExchange4.SelectedItem != null ? comboBoxExchange4.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxSegment4 = comboBoxSegment4.SelectedItem != null ? comboBoxSegment4.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxSymbol4 = comboBoxSymbol4.SelectedItem != null ? comboBoxSymbol4.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxExpiry4 = comboBoxExpiry4.SelectedItem != null ? comboBoxExpiry4.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxOptionType4 = comboBoxOptionType4.SelectedItem != null ? comboBoxOptionType4.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxStrikePrice4 = comboBoxStrikePrice4.SelectedItem != null ? comboBoxStrikePrice4.SelectedItem.ToString() : null;
            CustomizationProvider.comboBoxSide4 = comboBoxSide4.SelectedItem != null ? comboBoxSide4.SelectedItem.ToString() : null;
            CustomizationProvider.numericUpDownLot4 = numericUpDownLot4.Value != 0 ? numericUpDownLot4.Value : 0;
        }
        #endregion
    }
}
