/*
 * Collects a side, a client and an instrument, and creates one strategy instance from them. Init
 * supplies the strategy, the instance collection and the provider. The touchline constructor
 * supplies only the provider, so the click handler falls back to the provider's strategy and
 * collection. On success, the chosen client is stored in the static CustomizationProvider._cId,
 * which the next window reads to preselect its client. The window then logs the creation and
 * closes, and closing disposes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using QX.Base.Common.InstrumentInfo;
using QX.Common.Lib;

namespace TTInstPluginN.Forms
{
    /// <summary>
    /// Instance-creation window of the scalping plugins (TTInstPluginN and ScaplingInstPluginN):
    /// side, client and instrument; the instance gets the strategy's parameters as they stand.
    /// From the creation dialog it is given its strategy, collection and provider with Init; from
    /// a touchline command it comes with side and instrument and takes them from the provider.
    /// </summary>
    public class ScalpingInstPlugin : Form
    {
        private StrategyCustomizationProvider _customizationProvider;
        private StrategyInfo _strategyInfo;
        private IStrategyInstanceCollection _strategyInstanceCollection;
        private readonly ComboBox sideCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 240 };
        private readonly ComboBox comboBoxClient = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 240 };
        private readonly ComboBox comboBoxInstrument = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 240 };
        private readonly Button buttonCreate = new Button { Text = "Create", Width = 240, Height = 32 };

        public ScalpingInstPlugin()
        {
            Text = "Scalping Instance";
            StartPosition = FormStartPosition.CenterScreen;
            ShowIcon = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 170);
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            layout.Controls.AddRange(new Control[] {
                new Label { Text = "Side", AutoSize = true }, sideCombo,
                new Label { Text = "Client", AutoSize = true }, comboBoxClient,
                new Label { Text = "Instrument", AutoSize = true }, comboBoxInstrument,
                new Label(), buttonCreate });
            Controls.Add(layout);
            AcceptButton = buttonCreate;

            sideCombo.Items.AddRange(new object[] { "BUY", "SELL" });
            // The handler is attached before the index is set on the next line, so the initial BUY
            // selection already paints the form blue.
            sideCombo.SelectedIndexChanged += (s, e) => BackColor = sideCombo.SelectedIndex == 0 ? Color.DodgerBlue : Color.IndianRed;
            sideCombo.SelectedIndex = 0;
            // The client last used here (CustomizationProvider._cId) comes first, else the first assigned one.
            comboBoxClient.Items.AddRange(ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients);
            if (comboBoxClient.Items.Count > 0)
                comboBoxClient.SelectedItem = comboBoxClient.Items.Contains(CustomizationProvider._cId ?? "") ? CustomizationProvider._cId : comboBoxClient.Items[0];
            // Instruments are sorted by InstrumentID and wrapped so that each list entry shows its
            // segment and display name.
            comboBoxInstrument.Items.AddRange(ClientRepositoryManager.Instance.InstrumentContainer.AvailableInstrument.OrderBy(i => i.InstrumentID).Select(i => new InstrumentItem(i)).ToArray());
            buttonCreate.Click += new EventHandler(buttonCreate_Click);
            // Closing disposes the form, so a window cannot be shown again after Create or after
            // the user closes it.
            FormClosed += (s, e) => Dispose();
        }

        /// <summary>Pre-filled from a touchline command: the side and the instrument, which cannot be changed here.</summary>
        public ScalpingInstPlugin(StrategyCustomizationProvider customizationProvider, OrderSide orderSide, Instrument instrument) : this()
        {
            _customizationProvider = customizationProvider;
            // Any side other than Sell selects BUY.
            sideCombo.SelectedIndex = orderSide == OrderSide.Sell ? 1 : 0;
            // Drops the full instrument list filled by the base constructor; with a null
            // instrument the list stays empty and Create reports "Select Instrument".
            comboBoxInstrument.Items.Clear();
            if (instrument != null)
                comboBoxInstrument.SelectedIndex = comboBoxInstrument.Items.Add(new InstrumentItem(instrument));
            comboBoxInstrument.Enabled = false;
        }

        internal void Init(StrategyInfo strategyInfo, IStrategyInstanceCollection strategyInstanceCollection, StrategyCustomizationProvider customizationProvider)
        {
            _strategyInfo = strategyInfo;
            _strategyInstanceCollection = strategyInstanceCollection;
            _customizationProvider = customizationProvider;
        }

        private class InstrumentItem
        {
            public Instrument Instrument { get; }
            public InstrumentItem(Instrument instrument) { Instrument = instrument; }
            /// <summary>
            /// The combo shows this text; only the wrapped Instrument is used when creating the
            /// instance.
            /// </summary>
            public override string ToString() => Instrument.ExchangeSegment + " " + Instrument.DisplayName;
        }

        /// <summary>Creates the instance: named side_instrument_client_number, on the strategy's first IV object.</summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            // Values given by Init take precedence; on the touchline path they are null, so the
            // provider's strategy and collection are used.
            StrategyInfo strategyInfo = _strategyInfo ?? _customizationProvider.StrategyInfo;
            IStrategyInstanceCollection collection = _strategyInstanceCollection ?? _customizationProvider.StrategyInstanceCollection;
            if (!(comboBoxInstrument.SelectedItem is InstrumentItem item))
            {
                MessageBox.Show("Select Instrument");
                return;
            }
            if (comboBoxClient.SelectedItem == null)
            {
                MessageBox.Show("Select Client");
                return;
            }
            // The client ID is the selected item's string form, exactly as listed in
            // AssignedClients.
            string clientID = comboBoxClient.SelectedItem.ToString();
            // The number is the collection's current count plus one; for example, with three
            // instances, SELL on an instrument shown as ABC for client C1 gives SELL_ABC_C1_4.
            string name = sideCombo.Text + "_" + item.Instrument.DisplayName + "_" + clientID + "_" + (collection.GetStrategyInstanceCount() + 1);
            // Only the strategy's first IV object is used, mapped to the selected instrument's ID;
            // an instance therefore gets exactly one instrument binding.
            var ivObjects = new[] { new KeyValuePair<IVObject, long>(strategyInfo.IVObjects[0].Clone(), item.Instrument.InstrumentID) };
            string errorMessage;
            // The strategy's parameters are passed as they stand, because the window has no
            // parameter inputs.
            if (!collection.CreateStrategyInstance(name, strategyInfo.ConstantID, clientID, ivObjects, strategyInfo.StrategyParameters, out errorMessage))
            {
                MessageBox.Show(errorMessage, "Instance not created", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The client is remembered only after a successful creation; a failed attempt leaves
            // the previous choice as the default.
            CustomizationProvider._cId = clientID;
            // Logging always goes through _customizationProvider, even when Init supplied the
            // strategy and collection.
            _customizationProvider.ApplicationLogger.WriteLine(LogType.Info, name + " created");
            Close();
        }
    }
}
