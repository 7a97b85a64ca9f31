using System;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;

namespace CYTEVIO.Blitz.StrategyPlugins.Option2LegX2
{
    /// <summary>
    /// Creates an option spread instance: two option legs of one symbol, each with its side and lot quantity,
    /// a client and a name.
    /// </summary>
    internal partial class StrategyCreationForm : Syncfusion.Windows.Forms.Office2007Form
    {
        private StrategyInfo _strategyInfo = null;
        private ICustomizationHandler _customizationHandler = null;
        /// <summary>
        /// Argument 0 and 1 are the legs, 2 the client, e.g. "O2L_CLIENT1:NIFTY 31Dec2026 CE 24000/NIFTY 31Dec2026 CE 24100".
        /// </summary>
        private const string InstanceNameFormatter = "O2L_{2}:{0}/{1}";

        public StrategyCreationForm(StrategyInfo strategyInfo, ICustomizationHandler customizationHandler)
        {
            _strategyInfo = strategyInfo;
            _customizationHandler = customizationHandler;
            InitializeComponent();
        }

        /// <summary>
        /// Closing only hides the form, so the same instance, with its selections, is shown again next time.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }

        /// <summary>
        /// Fills the symbols that have options, the sides (leg 1 Buy, leg 2 Sell) and the clients.
        /// </summary>
        public void Init()
        {
            cbxSymbol.Items.Clear();
            cbxSymbol.Items.AddRange(ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.AvailableInstrument
                .Select(option => option.Name).Distinct().OrderBy(name => name).ToArray());

            foreach (ComboBox cbxSide in new ComboBox[] { cbxSideLeg1, cbxSideLeg2 })
            {
                cbxSide.Items.Clear();
                cbxSide.Items.Add(OrderSide.Buy);
                cbxSide.Items.Add(OrderSide.Sell);
            }
            cbxSideLeg1.SelectedItem = OrderSide.Buy;
            cbxSideLeg2.SelectedItem = OrderSide.Sell;

            cbxClientID.Items.Clear();
            var clientCollection = ClientRepositoryManager.Instance.Clients;
            for (var i = 0; i < clientCollection.GetClientsCount(); i++)
                cbxClientID.Items.Add(clientCollection.GetClientInfo(i).ClientID);
            if (cbxClientID.Items.Count > 0)
                cbxClientID.SelectedIndex = 0;

            if (cbxSymbol.Items.Count > 0)
                cbxSymbol.SelectedIndex = 0;
        }

        /// <summary>
        /// Both leg lists hold the symbol's options by expiry, type and strike; no leg is chosen yet.
        /// </summary>
        private void OnSymbolSelectedIndexChanged(object sender, EventArgs e)
        {
            Options[] options = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.AvailableInstrument
                .Where(option => option.Name == cbxSymbol.Text)
                .OrderBy(option => option.ContractExpiration).ThenBy(option => option.OptionType).ThenBy(option => option.StrikePrice).ToArray();
            foreach (ComboBox cbxLeg in new ComboBox[] { cbxLeg1, cbxLeg2 })
            {
                cbxLeg.Items.Clear();
                cbxLeg.Items.AddRange(options);
                cbxLeg.SelectedIndex = -1;
            }
            OnLegOrClientChanged(sender, e);
        }

        /// <summary>
        /// Shows each chosen leg's last price (to its tick) and overwrites the name; without both legs the name is cleared.
        /// </summary>
        private void OnLegOrClientChanged(object sender, EventArgs e)
        {
            var leg1 = cbxLeg1.SelectedItem as Options;
            var leg2 = cbxLeg2.SelectedItem as Options;
            lblPriceLeg1.Text = FormatLastPrice(leg1);
            lblPriceLeg2.Text = FormatLastPrice(leg2);

            if (leg1 == null || leg2 == null)
                txtInstanceName.Clear();
            else
                txtInstanceName.Text = string.Format(InstanceNameFormatter, leg1.DisplayName, leg2.DisplayName, cbxClientID.Text.Trim());
        }

        private static string FormatLastPrice(Options option)
        {
            if (option == null)
                return "-";
            double lastPrice = ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(option.InstrumentID).LastPrice;
            return lastPrice.RoundToWholeTick(option.TickSize, option.DecimalDisplace).ToString("F" + option.DecimalDisplace);
        }

        /// <summary>
        /// Checks run in order: first leg, second leg, client, name; the handler's reason is shown when it refuses.
        /// </summary>
        private void OnButtonCreateClicked(object sender, EventArgs e)
        {
            var leg1 = cbxLeg1.SelectedItem as Options;
            var leg2 = cbxLeg2.SelectedItem as Options;
            if (leg1 == null || leg2 == null)
            {
                lblError.Text = leg1 == null ? "Please select the first leg." : "Please select the second leg.";
                lblError.Visible = true;
                return;
            }

            if (cbxClientID.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Invalid Client ID", "Instance Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            var instanceName = txtInstanceName.Text.Trim();
            if (string.IsNullOrEmpty(instanceName))
            {
                lblError.Text = "Please enter valid instance name.";
                lblError.Visible = true;
                return;
            }

            string errorString;
            if (!_customizationHandler.CreateStrategyInstance(instanceName, leg1, leg2, (OrderSide)cbxSideLeg1.SelectedItem, (OrderSide)cbxSideLeg2.SelectedItem,
                (int)nudQtyLeg1.Value, (int)nudQtyLeg2.Value, cbxClientID.Text.Trim(), out errorString))
            {
                lblError.Text = errorString;
                lblError.Visible = true;
                MessageBox.Show(errorString, "Instance Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                lblError.Text = string.Empty;
                lblError.Visible = false;
                Hide();
            }
        }
    }
}
