/*
 * Pushes one set of order parameters to many bracket-order instances at once. The constructor
 * fills the instrument and underlying lists and seeds the fields from the last instance.
 * buttonChange_Click validates the fields, picks target instances by name and checks lot caps. For
 * each target it edits a cloned parameter array, applies it through the collection and runs the
 * instance's change-parameters command. EntryOrderTraded decides, per instance, whether the entry
 * fields are kept as they are. A failed instance is only logged, and the dialog disposes itself
 * after the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using QX.Base.Core;
using QX.Common.Lib;
using CoverOrderStrategyPlugin.Constants;
using CustomizationProvider = BracketOrderStrategyPlugin.CustomizationProvider;

namespace CoverOrderStrategyPlugin.Forms
{
    /// <summary>
    /// Changes the parameters of every instance of a chosen instrument and/or underlying at once. The
    /// values start from the highest-id instance. Instance names are '$'-separated with the instrument
    /// at [1] and the underlying at [2]. As with StrategyParameterForm2, an instance whose entry order
    /// has traded only takes the new stop loss and trailing.
    /// </summary>
    public partial class InstanceFormChangePara : Form
    {
        /// <summary>
        /// Supplies both the instance collection and the application logger used by
        /// buttonChange_Click.
        /// </summary>
        private readonly CustomizationProvider _customizationProviderObj;

        public InstanceFormChangePara(List<string> instruments, List<string> underlyings, CustomizationProvider customizationProviderObj, StrategyInstanceInfo lastInstance)
        {
            InitializeComponent();
            _customizationProviderObj = customizationProviderObj;
            StartPosition = FormStartPosition.CenterScreen;
            comboBoxInstrument.Items.AddRange(instruments.ToArray());
            comboBoxUnderlying.Items.AddRange(underlyings.ToArray());
            // With no last instance, the fields stay blank and no order type is selected, so
            // Validate rejects Change until the user fills them in.
            if (lastInstance == null)
                return;
            foreach (StrategyParameterInfo parameter in lastInstance.StrategyParameters)
            {
                string value = Convert.ToString(parameter.Value);
                switch (parameter.Name)
                {
                    // Upper-cased so that a stored "limit" matches the "LIMIT" list item.
                    case StrategyParameters.OrderType: comboBoxOrderType.SelectedItem = value.ToUpper(); break;
                    case StrategyParameters.Quantity: textBoxQty.Text = value; break;
                    case StrategyParameters.Price: textBoxPrice.Text = value; break;
                    case StrategyParameters.TriggerPrice: textBoxTriggerPrice.Text = value; break;
                    case StrategyParameters.StopLoss: textBoxStopLoss.Text = value; break;
                    case StrategyParameters.Trailing: textBoxTrailing.Text = value; break;
                }
            }
        }

        /// <summary>
        /// True only when the runtime's published parameters hold an EntryOrderTraded entry whose
        /// value parses as the bool true, such as "True" or "true"; a missing entry or text like
        /// "yes" counts as not traded.
        /// </summary>
        private static bool EntryOrderTraded(IStrategyInstanceCollection collection, long strategyInstanceID)
        {
            StrategyPublishParameterInfo traded = collection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceID).StrategyPublishParameters
                .FirstOrDefault(p => p.Name == StrategyParameters.EntryOrderTraded);
            return traded != null && bool.TryParse(traded.Value.ToString(), out bool flag) && flag;
        }

        /// <summary>
        /// Returns the first error message, or null when every check passes, filling the out values
        /// as it parses. Price is parsed only for LIMIT and STOPLIMIT and trigger price only for
        /// STOP and STOPLIMIT, so for MARKET both stay 0 and are still written to untraded
        /// instances. Stop loss and trailing must be positive for every order type.
        /// </summary>
        private string Validate(out uint qty, out double price, out double triggerPrice, out double stopLoss, out double trailing)
        {
            price = triggerPrice = stopLoss = trailing = 0;
            // A blank, fractional or negative lot fails to parse and leaves qty at 0, which the
            // check below rejects.
            uint.TryParse(textBoxQty.Text, out qty);
            string orderType = comboBoxOrderType.Text;
            // An empty choice on either side acts as a wildcard when targets are matched, but at
            // least one side must be chosen.
            if (comboBoxInstrument.Text.Length == 0 && comboBoxUnderlying.Text.Length == 0)
                return "Please Select Instrument or Underlying";
            if (comboBoxOrderType.SelectedIndex < 0)
                return "Please Select Valid Order Type";
            if (qty == 0)
                return "Please Enter Valid Quantity";
            if ((!double.TryParse(textBoxStopLoss.Text, out stopLoss) || stopLoss <= 0))
                return "Please Enter Valid Stop Loss";
            if ((!double.TryParse(textBoxTrailing.Text, out trailing) || trailing <= 0))
                return "Please Enter Valid Trailing";
            if ((orderType == "LIMIT" || orderType == "STOPLIMIT") && (!double.TryParse(textBoxPrice.Text, out price) || price <= 0))
                return "Please Enter Valid Price";
            if ((orderType == "STOP" || orderType == "STOPLIMIT") && (!double.TryParse(textBoxTriggerPrice.Text, out triggerPrice) || triggerPrice <= 0))
                return "Please Enter Valid Trigger Price";
            return null;
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            IStrategyInstanceCollection collection = _customizationProviderObj.StrategyInstanceCollection;
            // The field error is only reported after the target search, and later checks run only
            // while error is still null, so a field error always wins over the no-instance and
            // lot-cap messages.
            string error = Validate(out uint qty, out double price, out double triggerPrice, out double stopLoss, out double trailing);
            StrategyInstanceInfo[] targets = collection.GetStrategyInstances().Where(instance =>
            {
                // A name such as A$X$Y matches instrument X and underlying Y; a name with fewer
                // than three fields never matches.
                string[] fields = instance.InstanceName.Split('$');
                return fields.Length > 2 && (comboBoxInstrument.Text.Length == 0 || fields[1] == comboBoxInstrument.Text)
                    && (comboBoxUnderlying.Text.Length == 0 || fields[2] == comboBoxUnderlying.Text);
            }).ToArray();
            if (error == null && targets.Length == 0)
                error = "No Instance for the Selected Instrument/Underlying";
            // The lot caps of StrategyParameterForm1, for every instance that still takes a new lot.
            StrategyInstanceInfo capped = targets.FirstOrDefault(t => !EntryOrderTraded(collection, t.StrategyInstanceID)
                && qty > (t.InstanceName.Contains("BANKNIFTY") ? 40 : t.InstanceName.Contains("NIFTY") ? 100 : uint.MaxValue));
            // BANKNIFTY is tested before NIFTY because the first name contains the second. For
            // example, a lot of 50 on a BANKNIFTY instance exceeds 40 and is rejected, while on a
            // NIFTY instance it stays under 100 and passes. Traded instances are left out of this
            // check because their lot is not changed.
            if (error == null && capped != null)
                error = capped.InstanceName.Contains("BANKNIFTY") ? "For Bank Nifty please enter Lot below 40" : "For Nifty please enter Lot below 100";
            if (error != null)
            {
                MessageBox.Show(error);
                return;
            }

            foreach (StrategyInstanceInfo instance in targets)
            {
                // Computed per instance so the edit loop below knows whether to keep the entry
                // fields.
                bool traded = EntryOrderTraded(collection, instance.StrategyInstanceID);
                StrategyParameterInfo[] parameters = instance.StrategyParameters.Select(p => p.Clone()).ToArray();
                foreach (StrategyParameterInfo parameter in parameters)
                {
                    // Stop loss and trailing are set on every instance; for a traded one, the
                    // continue skips the order type, quantity, price and trigger price. Quantity
                    // is stored as an int.
                    if (parameter.Name == StrategyParameters.StopLoss) parameter.Value = stopLoss;
                    else if (parameter.Name == StrategyParameters.Trailing) parameter.Value = trailing;
                    else if (traded) continue;
                    else if (parameter.Name == StrategyParameters.OrderType) parameter.Value = comboBoxOrderType.Text;
                    else if (parameter.Name == StrategyParameters.Quantity) parameter.Value = (int)qty;
                    else if (parameter.Name == StrategyParameters.Price) parameter.Value = price;
                    else if (parameter.Name == StrategyParameters.TriggerPrice) parameter.Value = triggerPrice;
                }

                string message = null;
                // A rejected change is logged with the collection's message and that instance is
                // skipped, while the remaining targets are still processed.
                if (!collection.ChangeStrategyInstanceParameter(instance.StrategyInstanceID, parameters, ref message))
                {
                    _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Error, $"Unable to Change Parameters of {instance.InstanceName}: {message}");
                    continue;
                }
                // After a successful change, the instance's CHANGE_PARAMETERS command is executed
                // if it offers one; an instance without it only gets the stored change.
                ActionCommandInfo changeCommand = collection.GetStrategyInstanceRuntimePropertyInfo(instance.StrategyInstanceID).ActionCommandInfoArray
                    .FirstOrDefault(command => command.StaticID == ActionCommandGUID.CHANGE_PARAMETERS);
                if (changeCommand != null)
                    collection.ExecuteActionCommand(instance.StrategyInstanceID, changeCommand);
                _customizationProviderObj.ApplicationLogger.WriteLine(LogType.Info, $"Parameters Changed for {instance.InstanceName}");
            }
            // Reached once every target has been tried, whether or not each change succeeded; an
            // error found before the loop returns earlier and leaves the dialog open.
            Dispose();
        }
    }
}
