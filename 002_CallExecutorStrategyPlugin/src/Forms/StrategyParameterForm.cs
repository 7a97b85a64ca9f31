using System;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using QX.Base.Core;
using AppConstants = CallExecutorStrategyPlugin.Constants;

namespace CallExecutorStrategyPlugin.Forms
{
    /// <summary>
    /// The parameter-change dialog of one instance: order type, quantity, prices, stop loss, trailing
    /// and re-entry, under the names of AppConstants.StrategyParameters.
    /// </summary>
    public class StrategyParameterForm : Form
    {
        private static readonly string[] Names =
        {
            AppConstants.StrategyParameters.OrderType, AppConstants.StrategyParameters.Quantity, AppConstants.StrategyParameters.Price,
            AppConstants.StrategyParameters.TriggerPrice, AppConstants.StrategyParameters.TargetPrice, AppConstants.StrategyParameters.StopLoss,
            AppConstants.StrategyParameters.Trailing, AppConstants.StrategyParameters.ReEntry,
        };
        private static readonly string[] Labels = { "Order Type", "Quantity", "Price", "Trigger Price", "Target Price", "Stop Loss", "Trailing", "ReEntry" };

        private readonly ComboBox[] _fields;
        private StrategyInstanceInfo _strategyInstanceInfo;
        private IStrategyInstanceCollection _strategyInstanceCollection;

        public StrategyParameterForm()
        {
            _fields = FieldGrid.Build(this, Names, Labels, "Submit", buttonSubmit_Click);
            FieldGrid.Box(_fields, AppConstants.StrategyParameters.OrderType).Items.AddRange(new object[] { "LIMIT", "STOPLIMIT" });
            FieldGrid.Box(_fields, AppConstants.StrategyParameters.ReEntry).Items.AddRange(new object[] { "TRUE", "FALSE" });
        }

        public void Init(CustomizationProvider customizationProvider, StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceCollection strategyInstanceCollection)
        {
            _strategyInstanceInfo = strategyInstanceInfo;
            _strategyInstanceCollection = strategyInstanceCollection;
            Text = strategyInstanceInfo.InstanceName;
            foreach (StrategyParameterInfo parameter in strategyInstanceInfo.StrategyParameters)
            {
                ComboBox box = FieldGrid.Box(_fields, parameter.Name);
                if (box != null)
                    box.Text = Convert.ToString(parameter.Value).ToUpper();
            }
        }

        private double Number(string name) => double.TryParse(FieldGrid.Box(_fields, name).Text, out double value) ? value : -1;

        /// <summary>
        /// Checks as for a call line: a whole positive quantity, a price for LIMIT and STOPLIMIT, a
        /// trigger price for STOPLIMIT, and a target or a stop loss. The new values are saved and the
        /// strategy is told with CHANGE_PARAMETERS where it offers it.
        /// </summary>
        private void buttonSubmit_Click(object sender, EventArgs e)
        {
            string orderType = FieldGrid.Box(_fields, AppConstants.StrategyParameters.OrderType).Text.ToUpper();
            double quantity = Number(AppConstants.StrategyParameters.Quantity);
            string error = null;
            if (orderType != "LIMIT" && orderType != "STOPLIMIT")
                error = "Please Select Valid Order Type";
            else if (quantity <= 0 || quantity != Math.Floor(quantity))
                error = "Please Enter Valid Quantity";
            else if (Number(AppConstants.StrategyParameters.Price) <= 0)
                error = "Please Enter Valid Price";
            else if (orderType == "STOPLIMIT" && Number(AppConstants.StrategyParameters.TriggerPrice) <= 0)
                error = "Please Enter Valid Trigger Price";
            else if (Number(AppConstants.StrategyParameters.TargetPrice) <= 0 && Number(AppConstants.StrategyParameters.StopLoss) <= 0)
                error = "Please Enter Valid Target or Stop Loss";
            else if (Number(AppConstants.StrategyParameters.Trailing) < 0)
                error = "Please Enter Valid Trailing";
            if (error != null)
            {
                MessageBox.Show(error);
                return;
            }

            StrategyParameterInfo[] parameters = _strategyInstanceInfo.StrategyParameters.Select(p => p.Clone()).ToArray();
            foreach (StrategyParameterInfo parameter in parameters)
            {
                if (parameter.Name == AppConstants.StrategyParameters.OrderType)
                    parameter.Value = orderType;
                else if (parameter.Name == AppConstants.StrategyParameters.ReEntry)
                    parameter.Value = FieldGrid.Box(_fields, parameter.Name).Text.ToUpper() == "TRUE";
                else if (FieldGrid.Box(_fields, parameter.Name) != null)
                    parameter.Value = Math.Max(0, Number(parameter.Name));
            }

            string message = string.Empty;
            if (!_strategyInstanceCollection.ChangeStrategyInstanceParameter(_strategyInstanceInfo.StrategyInstanceID, parameters, ref message))
            {
                MessageBox.Show("Unable to Change Parameters: " + message);
                return;
            }
            ActionCommandInfo changeCommand = _strategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(_strategyInstanceInfo.StrategyInstanceID)
                .ActionCommandInfoArray.FirstOrDefault(command => command.StaticID == AppConstants.ActionCommandGUID.CHANGE_PARAMETERS);
            if (changeCommand != null)
                _strategyInstanceCollection.ExecuteActionCommand(_strategyInstanceInfo.StrategyInstanceID, changeCommand);
            Dispose();
        }
    }
}
