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
        private readonly InstanceGrid _grid = new InstanceGrid { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        private readonly ListBox _instruments = new ListBox { Dock = DockStyle.Fill };
        private readonly TextBox _price = new TextBox { Width = 80 };
        private readonly Timer _refresh = new Timer { Interval = 1000 };
        /// <summary>Dialogs the shell showed: a plugin that keeps its dialog and hands it again gets it shown again.</summary>
        private readonly System.Collections.Generic.HashSet<Form> _shownDialogs = new System.Collections.Generic.HashSet<Form>();
        /// <summary>The number boxes of the plugin's windows that take the number they show when left.</summary>
        private readonly System.Collections.Generic.HashSet<NumericUpDown> _numberBoxes = new System.Collections.Generic.HashSet<NumericUpDown>();

        public ShellForm(LoadedPlugin plugin)
        {
            _plugin = plugin;
            Text = "Host - " + plugin.Entry.Name + " (" + plugin.ProviderType.FullName + ")";
            Size = new Size(1100, 650);

            var toolbar = new ToolStrip { Name = "pluginToolbar", LayoutStyle = ToolStripLayoutStyle.Flow };
            toolbar.Items.AddRange(plugin.Provider.StrategyToolbarItems.Where(i => i != null).ToArray());
            foreach (ToolStripItem item in toolbar.Items) item.Click += (s, e) => EnableAfterDialog();
            // Mono lays out a ToolStripTextBox as wide as its text (0 px while empty): the shell keeps such a box at least
            // as wide as a ToolStripTextBox is by default (100 px). Items that then do not fit wrap to a second row (Flow),
            // as Mono draws overflowed items out of reach.
            foreach (ToolStripTextBox box in toolbar.Items.OfType<ToolStripTextBox>()) box.TextBox.MinimumSize = new Size(100, 0);
            toolbar.Items.Add(new ToolStripSeparator());
            toolbar.Items.Add(new ToolStripButton("New", null, (s, e) => NewInstance()) { Name = "hostNew" });
            toolbar.Items.Add(new ToolStripButton("New (host)", null, (s, e) => HostNewInstance()) { Name = "hostDefaultNew" });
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
            var message = new TextBox { Width = 200 };
            var sendMessage = new Button { Text = "Send message", AutoSize = true };
            sendMessage.Click += (s, e) => _plugin.Provider.OnHostMessage(message.Text);
            var messageBar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            messageBar.Controls.AddRange(new Control[] { message, sendMessage });
            right.Controls.Add(messageBar);
            right.Controls.Add(new Label { Text = "Instruments (right-click: touchline commands)", Dock = DockStyle.Top });
            AddTouchlineCommands();

            Controls.Add(_grid);
            Controls.Add(right);
            Controls.Add(toolbar);
            _grid.Columns.Add("ID", "ID");
            _grid.Columns.Add("Name", "Name");
            _grid.Columns.Add("Client", "Client");
            _grid.Columns.Add("Mode", "Mode");
            _grid.Columns.Add("Parameters", "Parameters");
            _grid.Columns.Add("Published", "Published");
            foreach (var (column, width) in new[] { ("ID", 40), ("Name", 230), ("Client", 70), ("Mode", 60), ("Parameters", 420), ("Published", 300) })
                _grid.Columns[column].Width = width;
            CustomColumns.Add(plugin, _grid);
            if (plugin.Provider.StrategyInstancePageAccesor is InstancePage page) page.SelectedInstanceIDs = () => CustomColumns.SelectedIDs(_grid);
            _refresh.Tick += (s, e) => RefreshGrid();
            // Mono leaves the shell disabled when a plugin disposes its modal dialog instead of closing it
            // (Windows enables the owner again): the shell enables itself once no modal window is open.
            _refresh.Tick += (s, e) => { if (!Enabled && !Application.OpenForms.Cast<Form>().Any(f => f != this && f.Modal && f.Visible)) Enabled = true; };
            _refresh.Start();
            Application.Idle += (s, e) => TakeTypedNumbers();
            RefreshGrid();
        }

        /// <summary>Mono's NumericUpDown ignores the first edit after it wrote its own text, so a number typed with one
        /// key is lost: each number box of an open window (each hooked once) takes the number it shows when it is
        /// left, within its Minimum..Maximum, as .NET does.</summary>
        private void TakeTypedNumbers()
        {
            System.Collections.Generic.IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
            foreach (NumericUpDown box in Application.OpenForms.Cast<Form>().ToArray().SelectMany(All).OfType<NumericUpDown>())
                if (_numberBoxes.Add(box))
                    box.Validating += (s, e) => { if (decimal.TryParse(box.Text, out decimal typed)) box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, typed)); };
        }

        /// <summary>The instance grid, scrolled back to where the user left it after a refresh.</summary>
        private class InstanceGrid : DataGridView
        {
            public void ScrollTo(int offset)
            {
                HorizontalScrollingOffset = offset;
                // Mono's setter only stores the number; on a resize Mono scrolls the cells to the scroll bar's value.
                HorizontalScrollBar.Value = Math.Min(offset, HorizontalScrollBar.Maximum);
                OnResize(EventArgs.Empty);
            }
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
            int column = _grid.CurrentCell?.ColumnIndex ?? 0, offset = _grid.HorizontalScrollingOffset;
            var selectedIDs = new System.Collections.Generic.HashSet<long>(CustomColumns.SelectedIDs(_grid));
            var instances = _plugin.Store.GetStrategyInstances();
            _grid.Rows.Clear();
            foreach (StrategyInstanceInfo i in instances)
            {
                var runtime = _plugin.Store.GetStrategyInstanceRuntimePropertyInfo(i.StrategyInstanceID);
                int row = _grid.Rows.Add(i.StrategyInstanceID, i.StrategyInstanceName, i.ClientID,
                    runtime.StrategyMode == StrategyMode.Stopped ? "Stopped" : "Started",
                    string.Join("; ", i.StrategyParameters.Select(p => p.ToString())),
                    string.Join("; ", runtime.PublishedParameters.Select(p => p.ToString())));
                CustomColumns.Fill(_plugin, _grid.Rows[row], i, runtime);
                if (i.StrategyInstanceID == selected) _grid.CurrentCell = _grid.Rows[row].Cells[column];
            }
            if (selectedIDs.Count > 1)
                foreach (DataGridViewRow gridRow in _grid.Rows) gridRow.Selected = selectedIDs.Contains(Convert.ToInt64(gridRow.Cells[0].Value));
            _grid.ScrollTo(offset); // the refresh scrolled to the current cell
        }

        /// <summary>New: the creation dialog, shown unless the plugin already showed, disposed or returned none.</summary>
        public void NewInstance()
        {
            Form dialog = _plugin.Provider.GetStrategyCreationDialog(_plugin.Provider.StrategyInfo);
            ShowDialog(dialog);
            RefreshGrid();
        }

        /// <summary>New (host): the host's own creation, for strategies whose plugin has no creation dialog: an
        /// instance with the catalogue's default parameters, the first assigned client, and the selected
        /// instrument for every IV object.</summary>
        public void HostNewInstance()
        {
            if (!(_instruments.SelectedItem is InstrumentItem item)) { MessageBox.Show("Select an instrument"); return; }
            StrategyInfo strategy = _plugin.Provider.StrategyInfo;
            string client = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients.FirstOrDefault();
            var ivMap = strategy.IVObjects.Select(iv => new System.Collections.Generic.KeyValuePair<CYTEVIO.Base.Common.IVObject, long>(iv.Clone(), item.Instrument.InstrumentID)).ToArray();
            string name = $"{strategy.Name}:{item.Instrument.DisplayName}:{client}:{_plugin.Store.GetStrategyInstanceCount() + 1}";
            if (!_plugin.Store.CreateStrategyInstance(name, strategy.ConstantID, client, ivMap, strategy.StrategyParameters, out string error)) MessageBox.Show(error);
            Enabled = true; // Mono leaves the owner disabled when a modal dialog disposes itself (ChangePara, ChangeParameter)
            RefreshGrid();
        }

        /// <summary>Change: the parameter dialog of the selected instance.</summary>
        public void ChangeInstance()
        {
            StrategyInstanceInfo info = Selected;
            if (info == null) { MessageBox.Show("Select an instance"); return; }
            Form dialog = _plugin.Provider.GetStrategyParameterChangeDialog(info, _plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID));
            ShowDialog(dialog);
            RefreshGrid();
        }

        /// <summary>Shows a plugin's dialog unless it already showed or disposed it; a dialog the shell showed
        /// before and the plugin kept and hands again is shown again.</summary>
        private void ShowDialog(Form dialog)
        {
            if (dialog != null && !dialog.IsDisposed)
            {
                if (!dialog.IsHandleCreated) _shownDialogs.Add(dialog);
                if (_shownDialogs.Contains(dialog) && !dialog.Visible)
                {
                    // Mono shows a dialog disabled when the plugin showed it modeless before (InstExecutionX1's
                    // signal double-click): once it is up, the shell enables it, as the host shows it.
                    BeginInvoke(new Action(() => dialog.Enabled = true));
                    // The plugin's other windows (a signal watch) are usable again once the dialog ends by hiding itself.
                    Form[] others = Application.OpenForms.Cast<Form>().Where(f => f != this && f != dialog && f.Enabled).ToArray();
                    dialog.ShowDialog(this);
                    foreach (Form other in others) other.Enabled = true;
                }
            }
            EnableAfterDialog();
        }

        /// <summary>When a plugin disposes its modal dialog from inside it, or ends it by hiding it, Mono leaves the
        /// shell disabled and the dialog on its stack of modal windows (which blocks the shell's input): drop such
        /// entries, enable the shell.</summary>
        private void EnableAfterDialog()
        {
            var modal = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11")?.GetField("ModalWindows", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)?.GetValue(null) as System.Collections.Stack;
            if (modal == null) return;
            object[] live = modal.ToArray().Where(handle => Control.FromHandle((IntPtr)handle) != null).Reverse().ToArray();
            modal.Clear();
            foreach (object handle in live) modal.Push(handle);
            Enabled = true;
            Activate();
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

        /// <summary>The plugin's touchline commands on the instrument list: a context menu (right-click selects
        /// the instrument under the mouse) showing each command's key, and the keys themselves.</summary>
        private void AddTouchlineCommands()
        {
            string[] commands = _plugin.Provider.TouchlineContextCommands ?? new string[0];
            if (commands.Length == 0) return;
            var menu = new ContextMenuStrip { Name = "touchlineMenu" };
            foreach (string command in commands)
            {
                Keys keys = _plugin.Provider.GetKeysForTouchlineContextCommand(command);
                menu.Items.Add(new ToolStripMenuItem(command, null, (s, e) => RunTouchlineCommand(command))
                    { ShortcutKeyDisplayString = keys == Keys.None ? null : new KeysConverter().ConvertToString(keys) });
            }
            _instruments.ContextMenuStrip = menu;
            _instruments.MouseDown += (s, e) =>
            {
                int index = e.Button == MouseButtons.Right ? _instruments.IndexFromPoint(e.Location) : -1;
                if (index >= 0) _instruments.SelectedIndex = index;
            };
            _instruments.KeyDown += (s, e) =>
            {
                string command = e.KeyData == Keys.None ? null : commands.FirstOrDefault(c => _plugin.Provider.GetKeysForTouchlineContextCommand(c) == e.KeyData);
                if (command == null) return;
                e.Handled = true;
                RunTouchlineCommand(command);
            };
        }

        /// <summary>Runs a touchline command on the selected instrument, as the host's market watch does.</summary>
        public void RunTouchlineCommand(string command)
        {
            if (!(_instruments.SelectedItem is InstrumentItem item)) { MessageBox.Show("Select an instrument"); return; }
            if (!_plugin.Provider.ExecuteTouchlineContextCommand(command, item.Instrument))
                HostEnvironment.Logger.Write("Host", "Touchline command " + command + " not handled");
            Enabled = true;
            RefreshGrid();
        }
    }
}
