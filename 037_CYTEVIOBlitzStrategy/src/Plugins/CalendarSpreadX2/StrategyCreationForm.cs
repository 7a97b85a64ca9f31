using System;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Base.Common.InstrumentInfo;

namespace CYTEVIO.Blitz.Strategy.Plugins.CalendarSpreadX2
{
    /// <summary>
    /// Creates a calendar spread instance: the near and the far future of one symbol, a client and a name.
    /// </summary>
    internal partial class StrategyCreationForm : Form
    {
        StrategyInfo _strategyInfo = null;
        ICustomizationHandler _customizationHandler = null;
        /// <summary>
        /// Argument 0 is the near future, 1 the far future's expiry and 2 the client, e.g. "CS_CLIENT1:NIFTY 31Dec2026/28Jan2027".
        /// </summary>
        private const string InstanceNameFormatter = "CS_{2}:{0}/{1}";
        /// <summary>
        /// Appended to the suggested name when the plugin config's SetDateInInstanceName is on.
        /// </summary>
        private const string InstanceNameDateFormatter = "{0}_{1:ddMMyyyy}";

        public StrategyCreationForm(StrategyInfo strategyInfo, ICustomizationHandler customizationHandler)
        {
            _strategyInfo = strategyInfo;
            _customizationHandler = customizationHandler;
            InitializeComponent();
            FillClientListCbx();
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
        /// Fills the symbols that have futures; the near and far lists follow the chosen symbol.
        /// </summary>
        public void Init()
        {
            try
            {
                cbxSymbol.Items.Clear();
                cbxSymbol.Items.AddRange(ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.AvailableInstrument
                    .Select(instrument => instrument.Name).Distinct().OrderBy(name => name).ToArray());
                if (cbxSymbol.Items.Count > 0)
                    cbxSymbol.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                _customizationHandler.ApplicationLogger.WriteLine(CYTEVIO.Common.Lib.LogType.Error, "Error occurred in StrategyCreationForm->Init");
                _customizationHandler.ApplicationLogger.WriteLine(ex);
            }
        }

        /// <summary>
        /// The near list holds the symbol's futures by expiry; choosing one fills the far list.
        /// </summary>
        private void OnSymbolSelectedIndexChanged(object sender, EventArgs e)
        {
            cbxNear.Items.Clear();
            cbxNear.Items.AddRange(ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.AvailableInstrument
                .Where(instrument => instrument.Name == cbxSymbol.Text).OrderBy(instrument => instrument.ContractExpiration).ToArray());
            if (cbxNear.Items.Count > 0)
                cbxNear.SelectedIndex = 0;
            else
                OnNearSelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// The far list holds the symbol's futures that expire after the near one, the next expiry first.
        /// </summary>
        private void OnNearSelectedIndexChanged(object sender, EventArgs e)
        {
            var near = cbxNear.SelectedItem as Futures;
            cbxFar.Items.Clear();
            if (near != null)
                cbxFar.Items.AddRange(ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.AvailableInstrument
                    .Where(instrument => instrument.Name == near.Name && instrument.ContractExpiration > near.ContractExpiration)
                    .OrderBy(instrument => instrument.ContractExpiration).ToArray());
            if (cbxFar.Items.Count > 0)
                cbxFar.SelectedIndex = 0;
            else
                SuggestInstanceName();
        }

        private void OnLegOrClientChanged(object sender, EventArgs e)
        {
            SuggestInstanceName();
        }

        /// <summary>
        /// Any change of a leg or the client overwrites the name; without both legs the name is cleared.
        /// </summary>
        private void SuggestInstanceName()
        {
            var near = cbxNear.SelectedItem as Futures;
            var far = cbxFar.SelectedItem as Futures;
            if (near == null || far == null)
            {
                txtInstanceName.Clear();
                return;
            }

            string name = string.Format(InstanceNameFormatter, near.DisplayName, far.ContractExpirationString, cbxClientID.Text.Trim());
            if (PluginConfig.Instance.SetDateInInstanceName)
                name = string.Format(InstanceNameDateFormatter, name, DateTime.Today);
            txtInstanceName.Text = name;
        }

        /// <summary>
        /// Checks the client and, with both legs chosen, the name here; the legs are checked by the handler, whose reason is shown.
        /// </summary>
        private void OnButtonCreateClicked(object sender, EventArgs e)
        {
            if (cbxClientID.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Invalid Client ID", "Instance Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            var near = cbxNear.SelectedItem as Instrument;
            var far = cbxFar.SelectedItem as Instrument;
            var instanceName = txtInstanceName.Text.Trim();
            if (near != null && far != null && string.IsNullOrEmpty(instanceName))
            {
                lblError.Text = "Please enter valid instance name.";
                lblError.Visible = true;
                return;
            }

            string errorString;
            if (!_customizationHandler.CreateStrategyInstance(instanceName, near, far, cbxClientID.Text.Trim(), out errorString))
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

        private void FillClientListCbx()
        {
            cbxClientID.Items.Clear();
            var clientCollection = ClientRepositoryManager.Instance.Clients;
            for (var i = 0; i < clientCollection.GetClientsCount(); i++)
                cbxClientID.Items.Add(clientCollection.GetClientInfo(i).ClientID);
            if (cbxClientID.Items.Count > 0)
                cbxClientID.SelectedIndex = 0;
        }
    }
}
