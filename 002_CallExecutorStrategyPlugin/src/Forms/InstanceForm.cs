using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;

namespace CallExecutorStrategyPlugin.Forms
{
    /// <summary>
    /// The creation dialog: one call entered by hand. The fields are the columns of a call file line,
    /// in the order the provider reads them (TOKEN_INDEX_*), so the line goes through the same checks
    /// and creation as the lines of the call file.
    /// </summary>
    public class InstanceForm : Form
    {
        private static readonly string[] Columns = { "Client", "ProductType", "Exchange", "Segment", "Symbol", "Expiry", "OptionType", "StrikePrice", "OrderSide", "OrderType", "Quantity", "Price", "TriggerPrice", "TargetPrice", "StopLoss", "Trailing", "UserGivenName" };
        private static readonly string[] Labels = { "Client", "Product Type", "Exchange", "Segment", "Symbol", "Expiry", "Option Type", "Strike Price", "Side", "Order Type", "Quantity", "Price", "Trigger Price", "Target Price", "Stop Loss", "Trailing", "Name" };

        private readonly ComboBox[] _fields;
        private IStrategyInstanceCollection _strategyInstanceCollection;
        private CustomizationProvider _customizationProvider;

        public InstanceForm()
        {
            Text = "Call Executor - New Call";
            _fields = FieldGrid.Build(this, Columns, Labels, "Create", buttonCreate_Click);
        }

        public void Init(StrategyInfo strategyInfo, IStrategyInstanceCollection strategyInstanceCollection, CustomizationProvider customizationProvider)
        {
            _strategyInstanceCollection = strategyInstanceCollection;
            _customizationProvider = customizationProvider;
            // "A" stands for every assigned client of the lot table.
            Choices("Client", ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients.Concat(new[] { "A" }).ToArray());
            Choices("ProductType", "MIS", "NRML", "CNC");
            Choices("Exchange", "NSECM", "NSEFO", "NSECD");
            Choices("Segment", "EQUITY", "FUTURES", "OPTIONS");
            Choices("OptionType", "CE", "PE");
            Choices("OrderSide", "BUY", "SELL");
            // Market and stop entries are refused at creation.
            Choices("OrderType", "LIMIT", "STOPLIMIT");
        }

        private void Choices(string column, params string[] items)
        {
            ComboBox box = FieldGrid.Box(_fields, column);
            box.Items.AddRange(items);
            box.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs the provider's creation on this one line; the provider logs why a line is refused.
        /// The dialog closes once an instance was created.
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            string line = string.Join(",", _fields.Select(field => field.Text.Replace(",", "")));
            int countBefore = _strategyInstanceCollection.GetStrategyInstanceCount();
            List<string> fileLines = CustomizationProvider.SymbolListFromFile;
            CustomizationProvider.SymbolListFromFile = new List<string> { line };
            try
            {
                _customizationProvider.CreateStrategyInstances();
            }
            finally
            {
                CustomizationProvider.SymbolListFromFile = fileLines;
            }

            if (_strategyInstanceCollection.GetStrategyInstanceCount() == countBefore)
            {
                MessageBox.Show("Unable to Create Instance: see the log for the reason");
                return;
            }
            Dispose();
        }
    }
}
