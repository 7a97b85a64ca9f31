/*
 * Dialog for creating a strategy instance. It pairs each futures instrument with an equity
 * instrument of the same name and lets the user pick a client. It proposes an instance name and
 * passes the choice to the customization handler. The constructor fills the client list, and Init
 * must run before use to load the instrument list. Closing is turned into hiding, so one form
 * object is reused. The suggested name is rebuilt whenever the instrument or client changes,
 * overwriting any typed name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Base.Common;
using CYTEVIO.Base.Common.InstrumentInfo;

namespace CYTEVIO.Blitz.Strategy.Plugins.CashFuturesX1
{
    internal partial class StrategyCreationForm : Form
    {
        StrategyInfo _strategyInfo = null;
        InstrumentType _allowedInstrumentTypes = InstrumentType.Futures;
        IStrategyInstanceCollection _strategyInstanceCollection = null;
        ICustomizationHandler _customizationHandler = null;
        /// <summary>
        /// Argument 1 (client ID) comes before argument 0 (display name). For example, client "C01"
        /// and display name "ABC FUT" give "CF_C01:ABC FUT".
        /// </summary>
        private const string InstanceNameFormatter = "CF_{1}:{0}";

        public StrategyCreationForm(StrategyInfo strategyInfo, ICustomizationHandler customizationHandler)
        {
            _strategyInfo = strategyInfo;
            _customizationHandler = customizationHandler;
            InitializeComponent();
            // Runs after InitializeComponent so cbxClientID exists. Selecting the first client
            // fires cbxClientID_SelectedIndexChanged, which finds no instrument selected yet and
            // clears the name.
            FillClientListCbx();
        }

        /// <summary>
        /// Every close is cancelled and the form is hidden instead, so closing the window never
        /// disposes it and its selections remain for the next show.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }

        /// <summary>
        /// Looks up the instance collection by the strategy's ConstantID, then rebuilds the
        /// instrument list.
        /// </summary>
        public void Init()
        {
            _strategyInstanceCollection = ClientRepositoryManager.Instance.Strategies.GetStrategyInstanceCollection(_strategyInfo.ConstantID);

            InitializeInstrumentCombobox();
        }

        private void InitializeInstrumentCombobox()
        {
            try
            {
                // Fetch all available Futures instrument
                Instrument[] futureInstruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.AvailableInstrument.OrderBy(instrument => instrument.Name).ToArray();

                // Fetch all available Equity instrument
                Instrument[] equityInstruments = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.AvailableInstrument.ToArray();

                // Contains a tuple of Futures Instrument and its Corresponding Equity instrument
                var instumentList = new List<Tuple<string, Instrument, Instrument>>();

                // Fetch futures instrument
                foreach (var futuresInstrument in futureInstruments)
                {
                    // Fetch nse instrument
                    var nseInstrument = futuresInstrument;

                    //Fetch equity intrument correspond to the futures instrument
                    var equityInstrument = equityInstruments.FirstOrDefault(iterator => iterator.Name.Equals(nseInstrument.Name, StringComparison.InvariantCultureIgnoreCase));

                    // Add futures instrument and its equity instrument coresspondence
                    if (equityInstrument != null)
                    {
                        // Item1 is the display text, Item2 the future and Item3 the equity. Every
                        // handler casts SelectedItem back to this exact tuple type.
                        instumentList.Add(new Tuple<string, Instrument, Instrument>(nseInstrument.DisplayName, nseInstrument, equityInstrument));
                    }
                }

                // Populate instrument list
                cbxInstrument.DropDownStyle = ComboBoxStyle.DropDown;
                cbxInstrument.DisplayMember = "Item1";
                // DisplayMember names the tuple property Item1, so entries show the futures
                // DisplayName.
                cbxInstrument.DataSource = instumentList;
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the dialog stays open without a new
                // instrument list.
                _customizationHandler.ApplicationLogger.WriteLine(CYTEVIO.Common.Lib.LogType.Error, "Error occurred in CreateStrategyInstanceForm->InitializeExchangeSegmentCombobox");
                _customizationHandler.ApplicationLogger.WriteLine(ex);
            }
        }

        private void OnButtonCreateClicked(object sender, EventArgs e)
        {
            // Check if future and equity instrument are selected
            var futureCashInstruments = (Tuple<string, Instrument, Instrument>)cbxInstrument.SelectedItem;
            // A null SelectedItem also lands here through ?., so a missing selection reports the
            // futures message.
            if (futureCashInstruments?.Item2 == null)
            {
                lblError.Text = "Please select Instrument Futures.";
                lblError.Visible = true;
                return;
            }
            else if (futureCashInstruments?.Item3 == null)
            {
                lblError.Text = "Please select Instrument Cash.";
                lblError.Visible = true;
                return;
            }
            else if (cbxClientID.Text == string.Empty)
            {
                var result = MessageBox.Show("Invalid Client ID",
                    "Instance Creation Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                if (result == DialogResult.OK)
                {
                    return;
                }
            }
            else if (futureCashInstruments?.Item2?.Name != futureCashInstruments?.Item3?.Name)
            {
                var message = "Selected Instrument is not same for Future And Cash." +
                    Environment.NewLine +
                    "Are you sure you want to create instance for different instrument ? ";
                var result = MessageBox.Show(message, "Different Instrument Confirmation",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
            }

            // Reads the box after trimming, so a name the user edited or cleared is what gets
            // used.
            var instanceName = txtInstanceName.Text.Trim();
            if (string.IsNullOrEmpty(instanceName))
            {
                lblError.Text = "Please enter valid instance name.";
                lblError.Visible = true;
                return;
            }

            var clientID = cbxClientID.Text.Trim();

            var errorString = string.Empty;
            // On failure the user sees errorString with Yes/No. No leaves the form unchanged. Yes
            // shows lblError with whatever text it last held.
            if (!_customizationHandler.CreateStrategyInstance(instanceName, futureCashInstruments.Item2, futureCashInstruments.Item3, clientID, out errorString))
            {
                var result = MessageBox.Show(errorString, "Instance Creation Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (result == DialogResult.No)
                {
                    return;
                }

                lblError.Visible = true;
            }
            else
            {
                // Success clears the error and hides the form, consistent with OnClosing.
                lblError.Text = string.Empty;
                lblError.Visible = false;
                Hide();
            }
        }

        private void OnInstrumentSelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedFuturesCashInstrument = (Tuple<string, Instrument, Instrument>)cbxInstrument.SelectedItem;

            if (selectedFuturesCashInstrument == null)
            {
                txtInstanceName.Clear();
                return;
            }

            // A name is built only when both legs exist, using the current client text.
            if (selectedFuturesCashInstrument?.Item2 != null &&
                selectedFuturesCashInstrument?.Item3 != null)
                txtInstanceName.Text = string.Format(InstanceNameFormatter, selectedFuturesCashInstrument.Item2.DisplayName, cbxClientID.Text.Trim());
            else
                txtInstanceName.Clear();
        }

        /// <summary>
        /// Same name rebuild as the two selection handlers.
        /// </summary>
        private void txtClientID_TextChanged(object sender, EventArgs e)
        {
            var selectedFuturesCashInstrument = (Tuple<string, Instrument, Instrument>)cbxInstrument.SelectedItem;
            if (selectedFuturesCashInstrument == null)
            {
                txtInstanceName.Clear();
                return;
            }

            if (selectedFuturesCashInstrument?.Item2 != null &&
                selectedFuturesCashInstrument?.Item3 != null)
                txtInstanceName.Text = string.Format(InstanceNameFormatter, selectedFuturesCashInstrument.Item2.DisplayName, cbxClientID.Text.Trim());
            else
                txtInstanceName.Clear();
        }

        private void FillClientListCbx()
        {
            cbxClientID.Items.Clear();

            var assignedclients = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;
            var clientCount = assignedclients.Count();

            // With no assigned clients the combo stays empty, and Create later stops at the empty
            // client ID check.
            if (clientCount <= 0) return;

            for (var i = 0; i < clientCount; i++)
            {
                cbxClientID.Items.Add(assignedclients[i]);
            }

            // Selecting index 0 fires cbxClientID_SelectedIndexChanged, which refreshes the
            // suggested name.
            cbxClientID.SelectedIndex = 0;

        }

        /// <summary>
        /// Keeps the suggested name in step with the chosen client. If no instrument is selected,
        /// the name is cleared.
        /// </summary>
        private void cbxClientID_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedFuturesCashInstrument = (Tuple<string, Instrument, Instrument>)cbxInstrument.SelectedItem;

            if (selectedFuturesCashInstrument == null)
            {
                txtInstanceName.Clear();
                return;
            }

            if (selectedFuturesCashInstrument?.Item2 != null &&
                selectedFuturesCashInstrument?.Item3 != null)
                txtInstanceName.Text = string.Format(InstanceNameFormatter, selectedFuturesCashInstrument.Item2.DisplayName, cbxClientID.Text.Trim());
            else
                txtInstanceName.Clear();

        }
    }
}
