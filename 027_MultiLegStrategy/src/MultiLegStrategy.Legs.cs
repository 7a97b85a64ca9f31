/*
 * Validates and resolves the instrument inputs of a form with up to four order legs, and handles
 * the form's smaller UI events. Each leg has its own set of exchange, segment, symbol, expiry,
 * option-type, strike, side and lot controls. Choosing a leg count shows or hides the leg 2–4 rows
 * and clears every leg's inputs. The per-leg selection events for legs 2–4 pass that leg's six
 * combo boxes, always in the same order, to the shared handlers. validateLegSymbol checks a leg's
 * typed text before use. getIntrumentIdfromInputDetail looks the selected items up in the
 * repository's instrument containers, subscribes to the match's market data and returns its ID;
 * choosing a strike price runs that lookup.
 */
using System;
using System.Windows.Forms;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Base.Common.InstrumentInfo;
using QX.Base.Common;
using QX.Common.Lib;
using CYTEVIO.Blitz.Core;
using QX.Base.Common.Message;
using System.Linq;

namespace MultiLegStrategy
{
    public partial class MultiLegStrategy : Form
    {
        #region ******************Getting Values from Textboxes and Dropdown Combobox********

        /// <summary>
        /// Checks one leg's inputs in a fixed order: exchange, segment, symbol, expiry, option
        /// fields, then side and lot. The first empty field shows a message box naming the leg and
        /// field and returns false. "Empty" means Text is exactly "" or a single space; any other
        /// whitespace passes. A lot of exactly "0" also counts as empty. Legs 1–4 use the same
        /// rules on their own controls.
        /// </summary>
        private bool validateLegSymbol(int leg)
        {
            if (leg == 1)
            {
                // The else-if chain stops at the first missing field, so the user sees only one
                // message per call. Expiry is required only when the exchange text is exactly
                // "NSEFO"; on other exchanges an empty expiry passes.
                if (comboBoxExchange.Text.Equals(" ") || comboBoxExchange.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 1 Exchnage");  return false; }
                else if (comboBoxSegment.Text.Equals(" ") || comboBoxSegment.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 1 Segment");  return false; }
                else if (comboBoxSymbol.Text.Equals(" ") || comboBoxSymbol.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter  leg 1 Symbol");  return false; }
                else if ((comboBoxExchange.Text.Equals("NSEFO")) && (comboBoxExpiry.Text.Equals(" ") || comboBoxExpiry.Text.Equals("")))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 1 Expiry."); return false; }
                else if (comboBoxSegment.Text.Equals("Option"))
                {
                    // Option type and strike are required only when the segment text is exactly
                    // "Option"; Equity and Futures legs skip both.
                    if (comboBoxOptionType.Text.Equals(" ") || comboBoxOptionType.Text.Equals(""))
                    { System.Windows.Forms.MessageBox.Show("Please Enter leg 1 OptionType.");  return false; }
                    else if (comboBoxStrikePrice.Text.Equals(" ") || comboBoxStrikePrice.Text.Equals(""))
                    {
                        System.Windows.Forms.MessageBox.Show("Please Enter leg 1 StrickPrice."); return false;
                    }
                }
                // This is a separate if, not part of the chain above. Side and lot are therefore
                // checked whenever no earlier field returned false, including after the Option
                // checks pass.
                if (comboBoxSide.Text.Equals(" ") || comboBoxSide.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 1 Side.");  return false; }
                else if ((numericUpDownLot.Text.Equals(" ") || numericUpDownLot.Text.Equals("")) || (numericUpDownLot.Text.Equals("0")))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 1 Lot.");  return false; }
            }
            else if (leg == 2)
            {
                if (comboBoxExchange2.Text.Equals(" ") || comboBoxExchange2.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 2 Exchnage"); return false; }
                else if (comboBoxSegment2.Text.Equals(" ") || comboBoxSegment2.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 2 Segment");  return false; }
                else if (comboBoxSymbol2.Text.Equals(" ") || comboBoxSymbol2.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter  leg 2 Symbol");  return false; }
                else if ((comboBoxExchange2.Text.Equals("NSEFO")) && (comboBoxExpiry2.Text.Equals(" ") || comboBoxExpiry2.Text.Equals("")))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 2 Expiry."); return false; }
                else if (comboBoxSegment2.Text.Equals("Option"))
                {
                    if (comboBoxOptionType2.Text.Equals(" ") || comboBoxOptionType2.Text.Equals(""))
                    { System.Windows.Forms.MessageBox.Show("Please Enter leg 2 OptionType."); return false; }
                    else if (comboBoxStrikePrice2.Text.Equals(" ") || comboBoxStrikePrice2.Text.Equals(""))
                    {
                        System.Windows.Forms.MessageBox.Show("Please Enter leg 2 StrickPrice."); return false;
                    }
                }
                if (comboBoxSide2.Text.Equals(" ") || comboBoxSide2.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 2 Side.");  return false; }
                else if ((numericUpDownLot2.Text.Equals(" ") || numericUpDownLot2.Text.Equals("")) || (numericUpDownLot2.Text.Equals("0")))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 2 Lot."); return false; }
            }
            else if (leg == 3)
            {
                if (comboBoxExchange3.Text.Equals(" ") || comboBoxExchange3.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 3 Exchnage"); return false; }
                else if (comboBoxSegment3.Text.Equals(" ") || comboBoxSegment3.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 3 Segment");  return false; }
                else if (comboBoxSymbol3.Text.Equals(" ") || comboBoxSymbol3.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter  leg 3 Symbol");  return false; }
                else if ((comboBoxExchange3.Text.Equals("NSEFO")) && (comboBoxExpiry3.Text.Equals(" ") || comboBoxExpiry3.Text.Equals("")))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 3 Expiry."); return false; }
                else if (comboBoxSegment3.Text.Equals("Option"))
                {
                    if (comboBoxOptionType3.Text.Equals(" ") || comboBoxOptionType3.Text.Equals(""))
                    { System.Windows.Forms.MessageBox.Show("Please Enter leg 3 OptionType."); return false; }
                    else if (comboBoxStrikePrice3.Text.Equals(" ") || comboBoxStrikePrice3.Text.Equals(""))
                    {
                        System.Windows.Forms.MessageBox.Show("Please Enter leg 3 StrickPrice."); return false;
                    }
                }
                if (comboBoxSide3.Text.Equals(" ") || comboBoxSide3.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 3 Side."); return false; }
                else if ((numericUpDownLot3.Text.Equals(" ") || numericUpDownLot3.Text.Equals("")) || (numericUpDownLot3.Text.Equals("0")))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 3 Lot."); return false; }
            }
            else if (leg == 4)
            {
                if (comboBoxExchange4.Text.Equals(" ") || comboBoxExchange4.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 4 Exchnage"); return false; }
                else if (comboBoxSegment4.Text.Equals(" ") || comboBoxSegment4.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 4 Segment"); return false; }
                else if (comboBoxSymbol4.Text.Equals(" ") || comboBoxSymbol4.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter  leg 4 Symbol");  return false; }
                else if ((comboBoxExchange4.Text.Equals("NSEFO")) && (comboBoxExpiry4.Text.Equals(" ") || comboBoxExpiry4.Text.Equals("")))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 4 Expiry."); return false; }
                else if (comboBoxSegment4.Text.Equals("Option"))
                {
                    if (comboBoxOptionType4.Text.Equals(" ") || comboBoxOptionType4.Text.Equals(""))
                    { System.Windows.Forms.MessageBox.Show("Please Enter leg 4 OptionType."); return false; }
                    else if (comboBoxStrikePrice4.Text.Equals(" ") || comboBoxStrikePrice4.Text.Equals(""))
                    {
                        System.Windows.Forms.MessageBox.Show("Please Enter leg 4 StrickPrice."); return false;
                    }
                }
                if (comboBoxSide4.Text.Equals(" ") || comboBoxSide4.Text.Equals(""))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 4 Side."); return false; }
                else if ((numericUpDownLot4.Text.Equals(" ") || numericUpDownLot4.Text.Equals("")) || (numericUpDownLot4.Text.Equals("0")))
                { System.Windows.Forms.MessageBox.Show("Please Enter leg 4 Lot."); return false; }
            }
            // Reached when every checked field is filled, and also for any leg number outside 1–4,
            // which is not checked at all.
            return true;
        }

        /// <summary>
        /// Resolves a leg's selections to an instrument ID and returns 0 when none is found. It
        /// reads SelectedItem, not Text, so text typed without choosing a list item counts as no
        /// selection. When the exchange, segment or symbol selection is null, a message box appears
        /// and 0 is returned. For Futures and Option, the expiry box must have a selected item, and
        /// for Option the option-type and strike boxes must too, because their SelectedItem is
        /// converted with ToString.
        /// </summary>
        private long getIntrumentIdfromInputDetail(ComboBox comboBoxExchange, ComboBox inputcomboBoxSegment, ComboBox inputcomboBoxSymbol, ComboBox inputcomboBoxExpiry, ComboBox inputcomboBoxOptionType, ComboBox inputcomboBoxStrikePrice, out string  dName)
        {
             // Stays null when the segment matches no case or no container entry matches the
             // selections.
             Instrument _instrument = null;
            // The out parameter must be set on every path, so it starts as "". Callers get ""
            // whenever the method returns 0.
            dName = "";
            if ((comboBoxExchange.SelectedItem != null) && (inputcomboBoxSegment.SelectedItem != null) && (inputcomboBoxSymbol.SelectedItem != null))
            {
                // This initial Call is replaced by Enum.TryParse below whether or not the parse
                // succeeds.
                OptionType optType = OptionType.Call;
                double strikePrice;

                // The switch is case-sensitive, so the segment must be exactly "Equity", "Futures"
                // or "Option". Within each case, name, exchange and expiry comparisons ignore
                // case.
                switch (inputcomboBoxSegment.SelectedItem.ToString())
                {
                    // Equity matches on symbol name and exchange segment only. Find returns the
                    // first matching entry; ?. turns "no entry" into null. FirstOrDefault then
                    // takes the first of that entry's available instruments.
                    case "Equity":
                        _instrument = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => (iterator.Name.Equals(inputcomboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(comboBoxExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)))?.AvailableInstrument.FirstOrDefault();
                        break;
                    // Futures also match the contract expiration string against the selected
                    // expiry item.
                    case "Futures":
                        _instrument = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => (iterator.Name.Equals(inputcomboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(comboBoxExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(inputcomboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase)))?.AvailableInstrument.FirstOrDefault();
                        break;
                    // Options match on name, exchange and expiry, and also on an exact option type
                    // and an exact == comparison of the strike as a double.
                    case "Option":
                        // Parses the option-type text ignoring case. If parsing fails, optType
                        // holds the enum's default value and that is what gets compared.
                        Enum.TryParse(inputcomboBoxOptionType.SelectedItem.ToString(), true, out optType);
                        // Uses the current culture. For example, "100" becomes 100.0 and matches
                        // an instrument whose StrikePrice is exactly 100.0. Unparsable text leaves
                        // strikePrice at 0.
                        double.TryParse(inputcomboBoxStrikePrice.SelectedItem.ToString(), out strikePrice);
                        _instrument = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => (iterator.Name.Equals(inputcomboBoxSymbol.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && (iterator.ExchangeSegment.ToString().Equals(comboBoxExchange.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(inputcomboBoxExpiry.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) && (iterator.OptionType == optType && iterator.StrikePrice == strikePrice))))?.AvailableInstrument.FirstOrDefault();
                        break;
                }
                // _instrument is still null here when the segment text matched none of the
                // three cases or no instrument matched the selections.
                if ((_instrument == null) == false)
                {
                    // Every successful lookup subscribes to market data, keyed by
                    // InstrumentSubscriptionKeyName formatted with the instrument ID. This
                    // includes each strike selection event. The display name and ID are returned
                    // only after subscribing.
                    ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(_instrument, string.Format(InstrumentSubscriptionKeyName, _instrument.InstrumentID), null);
                    dName = _instrument.DisplayName;
                    return _instrument.InstrumentID;
                }
                else
                    return 0;
            }
            else
            {
                // Shown only when the exchange, segment or symbol has no selected list item. An
                // unmatched instrument returns 0 above without a message.
                MessageBox.Show("Please select symbol info from dropDown");
                return 0;
            }
        }

        /// <summary>
        /// Builds a hyphen-joined label from the Text of the leg's boxes, not their selected items.
        /// For example, symbol "ABC" and expiry "X1" give "ABC-X1" for Futures, and option type
        /// "Call" with strike "100" give "ABC-X1-Call-100" for Option. Any other segment gives
        /// "NA". The segment box must have a selected item, since its SelectedItem is converted
        /// with ToString.
        /// </summary>
        private string getInstrumentName(ComboBox inputcomboBoxSegment, ComboBox inputcomboBoxSymbol, ComboBox inputcomboBoxExpiry, ComboBox inputcomboBoxOptionType, ComboBox inputcomboBoxStrikePrice)
        {
            switch (inputcomboBoxSegment.SelectedItem.ToString())
            {
                case "Equity":
                    return inputcomboBoxSymbol.Text;
                case "Futures":
                    return inputcomboBoxSymbol.Text + "-" + inputcomboBoxExpiry.Text;
                case "Option":
                    return inputcomboBoxSymbol.Text + "-" + inputcomboBoxExpiry.Text + "-" + inputcomboBoxOptionType.Text + "-" + inputcomboBoxStrikePrice.Text;
                default:
                    return "NA";
            }
        }



        private void tickSizeTxt_TextChanged(object sender, EventArgs e)
        {

        }

        private void timeOuttxt_TextChanged(object sender, EventArgs e)
        {

        }

        private void totalQtytxt_TextChanged(object sender, EventArgs e)
        {

        }

        private void MultiLegStrategy_Load(object sender, EventArgs e)
        {

        }

        private void sliceQtytxt_TextChanged(object sender, EventArgs e)
        {

        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void upperLimit_TextChanged(object sender, EventArgs e)
        {

        }

        private void lowerLimit_TextChanged(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recomputes the start and end times through startendTimeSetter each time this combo's
        /// selection changes.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            startendTimeSetter();

        }

        /// <summary>
        /// Disposes the form only when no earlier FormClosing handler has set Cancel. A cancelled
        /// close leaves the form and its controls alive.
        /// </summary>
        private void MultiLegStrategy_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!e.Cancel)
            {
                Dispose();
            }
        }

        private void radioEntryBuy_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void txtDisclose_Per_ValueChanged(object sender, EventArgs e)
        {

        }

        private void timePickerStartTime_ValueChanged(object sender, EventArgs e)
        {

        }

        private void txtTotalQty_ValueChanged(object sender, EventArgs e)
        {
            // The selection length comes from textEntryLevel.ToString(), not from its Text as in
            // textEntryLevel_Enter.
            textEntryLevel.Select(0, textEntryLevel.ToString().Length);
        }

        private void comboBoxOrderPrice_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void numericUpDownVolumn_ValueChanged(object sender, EventArgs e)
        {

        }


        private void textStartTime_TextChanged(object sender, EventArgs e)
        {

        }

        private void textEndTime_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtOrderQty_ValueChanged(object sender, EventArgs e)
        {

        }

        #region Multileg

        private void label10_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Matches the leg-count text exactly. "1 Leg" hides legs 2–4, and each higher count shows
        /// legs up to that number and hides the rest. Leg 1 is never hidden here. Text that matches
        /// none of the four options leaves visibility unchanged.
        /// </summary>
        private void comboBoxLegSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxLegSelect.Text == "1 Leg")
            {
                deactivateLeg2();
                deactivateLeg3();
                deactivateLeg4();
            }
            else if (comboBoxLegSelect.Text == "2 Leg")
            {
                activateLeg2();
                deactivateLeg3();
                deactivateLeg4();
            }
            else if (comboBoxLegSelect.Text == "3 Leg")
            {
                activateLeg2();
                activateLeg3();
                deactivateLeg4();
            }
            else if (comboBoxLegSelect.Text == "4 Leg")
            {
                activateLeg2();
                activateLeg3();
                activateLeg4();

            }
            // All four legs are cleared and their lots reset to 1, whatever count was chosen, so
            // hidden legs also lose their earlier selections. Setting Value to 1 requires each lot
            // control's Minimum to be at most 1 and its Maximum at least 1.
            comboBoxExchange.Text = ""; comboBoxSegment.Text = ""; comboBoxSymbol.Text = ""; comboBoxExpiry.Text = ""; comboBoxOptionType.Text = ""; comboBoxStrikePrice.Text = ""; comboBoxSide.Text = ""; this.numericUpDownLot.Value = 1;
            comboBoxExchange2.Text = ""; comboBoxSegment2.Text = ""; comboBoxSymbol2.Text = ""; comboBoxExpiry2.Text = ""; comboBoxOptionType2.Text = ""; comboBoxStrikePrice2.Text = ""; comboBoxSide2.Text = ""; this.numericUpDownLot2.Value = 1;
            comboBoxExchange3.Text = ""; comboBoxSegment3.Text = ""; comboBoxSymbol3.Text = ""; comboBoxExpiry3.Text = ""; comboBoxOptionType3.Text = ""; comboBoxStrikePrice3.Text = ""; comboBoxSide3.Text = ""; this.numericUpDownLot3.Value = 1;
            comboBoxExchange4.Text = ""; comboBoxSegment4.Text = ""; comboBoxSymbol4.Text = ""; comboBoxExpiry4.Text = ""; comboBoxOptionType4.Text = ""; comboBoxStrikePrice4.Text = ""; comboBoxSide4.Text = ""; this.numericUpDownLot4.Value = 1;
        }

        /// <summary>
        /// Hides label10 and every leg-4 input. Only Visible changes, so the controls keep their
        /// values until comboBoxLegSelect_SelectedIndexChanged clears them.
        /// </summary>
        private void deactivateLeg4()
        {
            label10.Visible = false;
            comboBoxExchange4.Visible = false;
            comboBoxSegment4.Visible = false;
            comboBoxSymbol4.Visible = false;
            comboBoxExpiry4.Visible = false;
            comboBoxOptionType4.Visible = false;
            comboBoxStrikePrice4.Visible = false;
            comboBoxSide4.Visible = false;
            numericUpDownLot4.Visible = false;
        }

        /// <summary>
        /// Same as deactivateLeg4 for leg 3, whose row label is label9.
        /// </summary>
        private void deactivateLeg3()
        {
            label9.Visible = false;
            comboBoxExchange3.Visible = false;
            comboBoxSegment3.Visible = false;
            comboBoxSymbol3.Visible = false;
            comboBoxExpiry3.Visible = false;
            comboBoxOptionType3.Visible = false;
            comboBoxStrikePrice3.Visible = false;
            comboBoxSide3.Visible = false;
            numericUpDownLot3.Visible = false;
        }

        /// <summary>
        /// Same as deactivateLeg4 for leg 2, whose row label is label8.
        /// </summary>
        private void deactivateLeg2()
        {
            label8.Visible = false;
            comboBoxExchange2.Visible = false;
            comboBoxSegment2.Visible = false;
            comboBoxSymbol2.Visible = false;
            comboBoxExpiry2.Visible = false;
            comboBoxOptionType2.Visible = false;
            comboBoxStrikePrice2.Visible = false;
            comboBoxSide2.Visible = false;
            numericUpDownLot2.Visible = false;
        }
        /// <summary>
        /// Mirror of deactivateLeg4. It makes visible the same nine controls that method hides.
        /// </summary>
        private void activateLeg4()
        {
            label10.Visible = true;
            comboBoxExchange4.Visible = true;
            comboBoxSegment4.Visible = true;
            comboBoxSymbol4.Visible = true;
            comboBoxExpiry4.Visible = true;
            comboBoxOptionType4.Visible = true;
            comboBoxStrikePrice4.Visible = true;
            comboBoxSide4.Visible = true;
            numericUpDownLot4.Visible = true;
        }

        /// <summary>
        /// Mirror of deactivateLeg3 for the leg-3 row.
        /// </summary>
        private void activateLeg3()
        {
            label9.Visible = true;
            comboBoxExchange3.Visible = true;
            comboBoxSegment3.Visible = true;
            comboBoxSymbol3.Visible = true;
            comboBoxExpiry3.Visible = true;
            comboBoxOptionType3.Visible = true;
            comboBoxStrikePrice3.Visible = true;
            comboBoxSide3.Visible = true;
            numericUpDownLot3.Visible = true;
        }

        /// <summary>
        /// Mirror of deactivateLeg2 for the leg-2 row.
        /// </summary>
        private void activateLeg2()
        {
            label8.Visible = true;
            comboBoxExchange2.Visible = true;
            comboBoxSegment2.Visible = true;
            comboBoxSymbol2.Visible = true;
            comboBoxExpiry2.Visible = true;
            comboBoxOptionType2.Visible = true;
            comboBoxStrikePrice2.Visible = true;
            comboBoxSide2.Visible = true;
            numericUpDownLot2.Visible = true;
        }

        /// <summary>
        /// Each per-leg handler passes its own leg's boxes in the order exchange, segment, symbol,
        /// expiry, option type, strike. That order must match the shared handler's parameters, or
        /// one leg's choices would fill another field.
        /// </summary>
        private void comboBoxSegment2_SelectedIndexChanged(object sender, EventArgs e)
        {
            segmentComboHandler(comboBoxExchange2, comboBoxSegment2, comboBoxSymbol2, comboBoxExpiry2, comboBoxOptionType2, comboBoxStrikePrice2);
        }

        /// <summary>
        /// Exchange changes for leg 2 go to comboBoxExchangeHandler with the same six-box argument
        /// order.
        /// </summary>
        private void comboBoxExchange2_SelectedIndexChanged(object sender, EventArgs e)
        {

            comboBoxExchangeHandler(comboBoxExchange2, comboBoxSegment2, comboBoxSymbol2, comboBoxExpiry2, comboBoxOptionType2, comboBoxStrikePrice2);

        }

        private void comboBoxSegment3_SelectedIndexChanged(object sender, EventArgs e)
        {
            segmentComboHandler(comboBoxExchange3, comboBoxSegment3, comboBoxSymbol3, comboBoxExpiry3, comboBoxOptionType3, comboBoxStrikePrice3);
        }

        private void comboBoxSegment4_SelectedIndexChanged(object sender, EventArgs e)
        {
            segmentComboHandler(comboBoxExchange4, comboBoxSegment4, comboBoxSymbol4, comboBoxExpiry4, comboBoxOptionType4, comboBoxStrikePrice4);
        }

        private void comboBoxExchange3_SelectedIndexChanged(object sender, EventArgs e)
        {

            comboBoxExchangeHandler(comboBoxExchange3, comboBoxSegment3, comboBoxSymbol3, comboBoxExpiry3, comboBoxOptionType3, comboBoxStrikePrice3);

        }

        private void comboBoxExchange4_SelectedIndexChanged(object sender, EventArgs e)
        {

            comboBoxExchangeHandler(comboBoxExchange4, comboBoxSegment4, comboBoxSymbol4, comboBoxExpiry4, comboBoxOptionType4, comboBoxStrikePrice4);

        }






        /// <summary>
        /// Symbol changes for legs 2–4 go to comboBoxSymbgolHandler with that leg's six boxes.
        /// </summary>
        private void comboBoxSymbol2_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxSymbgolHandler(comboBoxExchange2, comboBoxSegment2, comboBoxSymbol2, comboBoxExpiry2, comboBoxOptionType2, comboBoxStrikePrice2);
        }

        private void comboBoxSymbol3_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxSymbgolHandler(comboBoxExchange3, comboBoxSegment3, comboBoxSymbol3, comboBoxExpiry3, comboBoxOptionType3, comboBoxStrikePrice3);
        }

        private void comboBoxSymbol4_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxSymbgolHandler(comboBoxExchange4, comboBoxSegment4, comboBoxSymbol4, comboBoxExpiry4, comboBoxOptionType4, comboBoxStrikePrice4);
        }



        /// <summary>
        /// Expiry changes for legs 2–4 go to comboBoxExpiryHandler with that leg's six boxes.
        /// </summary>
        private void comboBoxExpiry2_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxExpiryHandler(comboBoxExchange2, comboBoxSegment2, comboBoxSymbol2, comboBoxExpiry2, comboBoxOptionType2, comboBoxStrikePrice2);
        }

        private void comboBoxExpiry3_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxExpiryHandler(comboBoxExchange3, comboBoxSegment3, comboBoxSymbol3, comboBoxExpiry3, comboBoxOptionType3, comboBoxStrikePrice3);
        }

        private void comboBoxExpiry4_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxExpiryHandler(comboBoxExchange4, comboBoxSegment4, comboBoxSymbol4, comboBoxExpiry4, comboBoxOptionType4, comboBoxStrikePrice4);
        }


        /// <summary>
        /// Option-type changes for legs 2–4 go to comboBoxOptionTypeHandler with that leg's six
        /// boxes.
        /// </summary>
        private void comboBoxOptionType2_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxOptionTypeHandler(comboBoxExchange2, comboBoxSegment2, comboBoxSymbol2, comboBoxExpiry2, comboBoxOptionType2, comboBoxStrikePrice2);
        }

        private void comboBoxOptionType3_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxOptionTypeHandler(comboBoxExchange3, comboBoxSegment3, comboBoxSymbol3, comboBoxExpiry3, comboBoxOptionType3, comboBoxStrikePrice3);
        }

        private void comboBoxOptionType4_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxOptionTypeHandler(comboBoxExchange4, comboBoxSegment4, comboBoxSymbol4, comboBoxExpiry4, comboBoxOptionType4, comboBoxStrikePrice4);
        }



        private void comboBoxSide_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills in the current values through setCurrentValue when the button is clicked.
        /// </summary>
        private void buttonGetCurrentValue_Click(object sender, EventArgs e)
        {

            setCurrentValue();
        }

        /// <summary>
        /// Runs the lookup only for its side effects: the market-data subscription, or a message
        /// box when a selection is missing. The returned ID and the display name in str are
        /// discarded.
        /// </summary>
        private void comboBoxStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str;
            getIntrumentIdfromInputDetail(this.comboBoxExchange, this.comboBoxSegment, this.comboBoxSymbol, this.comboBoxExpiry, this.comboBoxOptionType, this.comboBoxStrikePrice, out str);

        }

        /// <summary>
        /// Same lookup for leg 2's boxes.
        /// </summary>
        private void comboBoxStrikePrice2_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str;
            getIntrumentIdfromInputDetail(this.comboBoxExchange2, this.comboBoxSegment2, this.comboBoxSymbol2, this.comboBoxExpiry2, this.comboBoxOptionType2, this.comboBoxStrikePrice2, out str);

        }

        /// <summary>
        /// Same lookup for leg 3's boxes.
        /// </summary>
        private void comboBoxStrikePrice3_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str;
            getIntrumentIdfromInputDetail(this.comboBoxExchange3, this.comboBoxSegment3, this.comboBoxSymbol3, this.comboBoxExpiry3, this.comboBoxOptionType3, this.comboBoxStrikePrice3, out str);

        }

        /// <summary>
        /// Same lookup for leg 4's boxes.
        /// </summary>
        private void comboBoxStrikePrice4_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str;
            getIntrumentIdfromInputDetail(this.comboBoxExchange4, this.comboBoxSegment4, this.comboBoxSymbol4, this.comboBoxExpiry4, this.comboBoxOptionType4, this.comboBoxStrikePrice4, out str);
        }
        #endregion

        #endregion //******************Getting Values from Textboxes and Dropdown Combobox********


        /// <summary>
        /// Gives focus to the lot control whenever a child control is added to it. Legs 2–4 below
        /// do the same for their own lot controls.
        /// </summary>
        private void numericUpDownLot_ControlAdded(object sender, ControlEventArgs e)
        {
            this.numericUpDownLot.Select();
        }

        private void numericUpDownLot2_ControlAdded(object sender, ControlEventArgs e)
        {
            this.numericUpDownLot2.Select();
        }

        private void numericUpDownLot3_ControlAdded(object sender, ControlEventArgs e)
        {
            this.numericUpDownLot3.Select();
        }

        private void numericUpDownLot4_ControlAdded(object sender, ControlEventArgs e)
        {
            this.numericUpDownLot4.Select();
        }

        /// <summary>
        /// On entry, selects the whole lot text so typing replaces the current value instead of
        /// adding to it. The other Enter handlers below follow the same pattern.
        /// </summary>
        private void numericUpDownLot_Enter(object sender, EventArgs e)
        {
            this.numericUpDownLot.Select(0, numericUpDownLot.Text.Length); 
        }

        private void numericUpDownLot2_Enter(object sender, EventArgs e)
        {
            this.numericUpDownLot2.Select( 0, numericUpDownLot2.Text.Length);
        }

        private void numericUpDownLot3_Enter(object sender, EventArgs e)
        {
            this.numericUpDownLot3.Select( 0, numericUpDownLot3.Text.Length);
        }

        private void numericUpDownLot4_Enter(object sender, EventArgs e)
        {
            this.numericUpDownLot4.Select(0, numericUpDownLot4.Text.Length);
        }

        private void textEntryLevel_Enter(object sender, EventArgs e)
        {
            textEntryLevel.Select(0, textEntryLevel.Text.Length);
        }


        /// <summary>
        /// Checking enables the profit level. Unchecking disables it and sets it to 0, which
        /// requires the control's Minimum to be at most 0.
        /// </summary>
        private void checkBoxProfit_CheckedChanged(object sender, EventArgs e)
        {

            if (checkBoxProfit.Checked)
            {
                textProfitLevel.Enabled = true;
            }
            else
            {
                textProfitLevel.Enabled = false;
                textProfitLevel.Value = 0;
            }
        }

        /// <summary>
        /// Same as checkBoxProfit_CheckedChanged for the stop-loss level: enabled while checked,
        /// and disabled and zeroed otherwise.
        /// </summary>
        private void checkBoxLoss_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxLoss.Checked)
            {
                textSLlevel.Enabled = true;
            }
            else
            {
                textSLlevel.Enabled = false;
                textSLlevel.Value = 0;
            }
        }

        /// <summary>
        /// Copies cbxClientID's text, not the sender's, into CustomizationProvider._clientID on
        /// every change of this box.
        /// </summary>
        private void textBoxClientID_TextChanged(object sender, EventArgs e)
        {
            CustomizationProvider._clientID = cbxClientID.Text;
       }



        private void numericUpDownRounds_ValueChanged(object sender, EventArgs e)
        {

        }

        private void cbxClientID_TextChanged(object sender, EventArgs e)
        {

        }

        private void groupBoxSymbolParameter_Enter(object sender, EventArgs e)
        {

        }

        private void groupBoxStrategyParameter_Enter(object sender, EventArgs e)
        {

        }

        private void textProfitLevel_Enter(object sender, EventArgs e)
        {
            textProfitLevel.Select(0, textProfitLevel.Text.Length);
        }

        private void textSLlevel_Enter(object sender, EventArgs e)
        {
            textSLlevel.Select(0, textSLlevel.Text.Length);
        }

        private void numericUpDownRounds_Enter(object sender, EventArgs e)
        {
            numericUpDownRounds.Select(0, numericUpDownRounds.Text.Length);
        }

        /// <summary>
        /// Euclid's algorithm by recursion: gcd(0, b) is b. For example, gcd(4, 6) calls gcd(6 % 4
        /// = 2, 4), which calls gcd(4 % 2 = 0, 2), which returns 2.
        /// </summary>
        static int gcd(int a, int b)
        {
            if (a == 0)
                return b;
            return gcd(b % a, a);
        }

        // Function to find gcd of array of 
        // numbers 
        static int findGCD(int[] arr, int n)
        {
            // Folds gcd over the first n entries, starting from arr[0]. arr must be non-empty and
            // n at most arr.Length. The loop returns as soon as the running result is 1, since no
            // later entry can change it. For example, [4, 6, 8] with n = 3: 4, then gcd(6, 4) = 2,
            // then gcd(8, 2) = 2.
            int result = arr[0];
            for (int i = 1; i < n; i++)
            {
                result = gcd(arr[i], result);

                if (result == 1)
                {
                    return 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Checked hides the client ID and round-count controls and shows buttonClientInput.
        /// Unchecked shows those controls and hides the button, so each state shows one set and
        /// hides the other.
        /// </summary>
        private void checkBoxClientInput_CheckedChanged(object sender, EventArgs e)
        {
          
            if (checkBoxClientInput.Checked)
            {
                lbl_ClientID.Visible = false;
                cbxClientID.Visible = false;
                NumberOfRound.Visible = false;
                numericUpDownRounds.Visible = false;
                buttonClientInput.Visible = true;
            }
            else
            {
                lbl_ClientID.Visible = true;
                cbxClientID.Visible = true;
                NumberOfRound.Visible = true;
                numericUpDownRounds.Visible = true;
                buttonClientInput.Visible = false;
            }
        }
       
        
    }

}
