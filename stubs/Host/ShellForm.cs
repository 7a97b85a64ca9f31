// Stand-in for the host platform's shell window: the plugin's toolbar, its instances, an instrument list
// and a quote box. No more.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using QX.Base.Common.InstrumentInfo;

namespace Host
{
    public class ShellForm : Form
    {
        private readonly LoadedPlugin _plugin;
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
        private readonly ListBox _instruments = new ListBox { Dock = DockStyle.Fill };
        private readonly TextBox _price = new TextBox { Width = 80 };
        private readonly Timer _refresh = new Timer { Interval = 1000 };

        public ShellForm(LoadedPlugin plugin)
        {
            _plugin = plugin;
            Text = "Host - " + plugin.Entry.Name + " (" + plugin.ProviderType.FullName + ")";
            Size = new Size(1100, 650);

            var toolbar = new ToolStrip { Name = "pluginToolbar" };
            toolbar.Items.AddRange(plugin.Provider.StrategyToolbarItems.Where(i => i != null).ToArray());
            toolbar.Items.Add(new ToolStripSeparator());
            toolbar.Items.Add(new ToolStripButton("New", null, (s, e) => NewInstance()) { Name = "hostNew" });
            toolbar.Items.Add(new ToolStripButton("Change", null, (s, e) => ChangeInstance()) { Name = "hostChange" });
            toolbar.Items.Add(new ToolStripButton("Start", null, (s, e) => SetMode(true)) { Name = "hostStart" });
            toolbar.Items.Add(new ToolStripButton("Stop", null, (s, e) => SetMode(false)) { Name = "hostStop" });

            foreach (Instrument i in ClientRepositoryManager.Instance.InstrumentContainer.AvailableInstrument.OrderBy(i => i.InstrumentID))
                _instruments.Items.Add(new InstrumentItem(i));
            var setQuote = new Button { Text = "Set quote", AutoSize = true };
            setQuote.Click += (s, e) => SetQuote();
            var quoteBar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            quoteBar.Controls.AddRange(new Control[] { new Label { Text = "Last price:", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, _price, setQuote });
            var right = new Panel { Dock = DockStyle.Right, Width = 330 };
            right.Controls.Add(_instruments);
            right.Controls.Add(quoteBar);
            right.Controls.Add(new Label { Text = "Instruments (right-click: touchline commands)", Dock = DockStyle.Top });

            Controls.Add(_grid);
            Controls.Add(right);
            Controls.Add(toolbar);
            _grid.Columns.Add("ID", "ID");
            _grid.Columns.Add("Name", "Name");
            _grid.Columns.Add("Client", "Client");
            _grid.Columns.Add("Mode", "Mode");
            _grid.Columns.Add("Parameters", "Parameters");
            _grid.Columns.Add("Published", "Published");
            _refresh.Tick += (s, e) => RefreshGrid();
            // Under Mono a modal dialog that disposes itself (rather than closing) leaves its owner disabled, which
            // Windows does not: the shell enables itself again once no modal window is open.
            _refresh.Tick += (s, e) => { if (!Enabled && !Application.OpenForms.Cast<Form>().Any(f => f != this && f.Modal && f.Visible)) Enabled = true; };
            _refresh.Start();
            RefreshGrid();
        }

        private class InstrumentItem
        {
            public Instrument Instrument { get; }
            public InstrumentItem(Instrument instrument) { Instrument = instrument; }
            public override string ToString() => $"{Instrument.InstrumentID} {Instrument.ExchangeSegment} {Instrument.DisplayName}";
        }

        private StrategyInstanceInfo Selected =>
            _grid.CurrentRow == null ? null : _plugin.Store.Find(Convert.ToInt64(_grid.CurrentRow.Cells[0].Value));

        public void RefreshGrid()
        {
            long? selected = Selected?.StrategyInstanceID;
            var instances = _plugin.Store.GetStrategyInstances();
            _grid.Rows.Clear();
            foreach (StrategyInstanceInfo i in instances)
            {
                var runtime = _plugin.Store.GetStrategyInstanceRuntimePropertyInfo(i.StrategyInstanceID);
                int row = _grid.Rows.Add(i.StrategyInstanceID, i.StrategyInstanceName, i.ClientID,
                    runtime.StrategyMode == StrategyMode.Stopped ? "Stopped" : "Started",
                    string.Join("; ", i.StrategyParameters.Select(p => p.ToString())),
                    string.Join("; ", runtime.PublishedParameters.Select(p => p.ToString())));
                if (i.StrategyInstanceID == selected) _grid.CurrentCell = _grid.Rows[row].Cells[0];
            }
        }

        /// <summary>New: the creation dialog, shown unless the plugin already showed, disposed or returned none.</summary>
        public void NewInstance()
        {
            Form dialog = _plugin.Provider.GetStrategyCreationDialog(_plugin.Provider.StrategyInfo);
            if (dialog != null && !dialog.IsDisposed && !dialog.IsHandleCreated) dialog.ShowDialog(this);
            RefreshGrid();
        }

        /// <summary>Change: the parameter dialog of the selected instance.</summary>
        public void ChangeInstance()
        {
            StrategyInstanceInfo info = Selected;
            if (info == null) { MessageBox.Show("Select an instance"); return; }
            Form dialog = _plugin.Provider.GetStrategyParameterChangeDialog(info, _plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));
            if (dialog != null && !dialog.IsDisposed && !dialog.IsHandleCreated) dialog.ShowDialog(this);
            RefreshGrid();
        }

        private void SetMode(bool start)
        {
            StrategyInstanceInfo info = Selected;
            if (info == null) { MessageBox.Show("Select an instance"); return; }
            string error;
            bool ok = start ? _plugin.Store.StartStrategyInstance(info.StrategyInstanceID, out error) : _plugin.Store.StopStrategyInstance(info.StrategyInstanceID, out error);
            if (!ok) MessageBox.Show(error);
            RefreshGrid();
        }

        private void SetQuote()
        {
            if (!(_instruments.SelectedItem is InstrumentItem item)) { MessageBox.Show("Select an instrument"); return; }
            if (!double.TryParse(_price.Text, out double price)) { MessageBox.Show("Enter a price"); return; }
            ClientRepositoryManager.Instance.MarketDataProcessor.SetQuote(item.Instrument.InstrumentID, price);
        }
    }
}
