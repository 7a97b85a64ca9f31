using System;
using System.Windows.Forms;

namespace SolviDex
{
    /// <summary>
    /// Edits the strategy settings MainUIClass keeps in statics. FileBrowser and StrategyParameterView
    /// copy them into every new instance; instances created before keep their values.
    /// </summary>
    public class ChangePara : Form
    {
        private NumericUpDown maxLoss;
        private NumericUpDown triggExDiff;
        private NumericUpDown discardTime;
        private CheckBox replaceToMarket;
        private CheckBox paraInPer;
        private CheckBox entryOnReverse;
        private CheckBox isPositional;
        private CheckBox qtyFromSignal;
        private CheckBox ptFromSignal;
        private CheckBox slFromSignal;
        private Button saveBtn;

        public ChangePara()
        {
            InitializeComponent();
            // The dialog is kept and shown again, so it shows the current values each time.
            this.Shown += (s, e) => LoadValues();
        }

        private void LoadValues()
        {
            maxLoss.Value = (decimal)MainUIClass._maxLoss;
            triggExDiff.Value = (decimal)MainUIClass._triggExDiff;
            discardTime.Value = MainUIClass._discardTimime;
            replaceToMarket.Checked = MainUIClass._RTMOSD;
            paraInPer.Checked = MainUIClass._PIP;
            entryOnReverse.Checked = MainUIClass._EORS;
            isPositional.Checked = MainUIClass._IPositional;
            qtyFromSignal.Checked = MainUIClass._QTYFMSIG;
            ptFromSignal.Checked = MainUIClass._PTFMSIG;
            slFromSignal.Checked = MainUIClass._SLFMSIG;
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            MainUIClass._maxLoss = (double)maxLoss.Value;
            MainUIClass._triggExDiff = (double)triggExDiff.Value;
            MainUIClass._discardTimime = (int)discardTime.Value;
            MainUIClass._RTMOSD = replaceToMarket.Checked;
            MainUIClass._PIP = paraInPer.Checked;
            MainUIClass._EORS = entryOnReverse.Checked;
            MainUIClass._IPositional = isPositional.Checked;
            MainUIClass._QTYFMSIG = qtyFromSignal.Checked;
            MainUIClass._PTFMSIG = ptFromSignal.Checked;
            MainUIClass._SLFMSIG = slFromSignal.Checked;
            this.Close();
        }

        private void InitializeComponent()
        {
            TableLayoutPanel table = FormRows.Table(this, "Parameters");
            maxLoss = FormRows.Number(table, "MaxLoss", 0);
            triggExDiff = FormRows.Number(table, "TriggAndExeDiff", 0);
            discardTime = FormRows.Number(table, "SignalDiscardTime", 0, 0);
            replaceToMarket = FormRows.Add(table, "ReplaceToMarketOnSDT", new CheckBox());
            paraInPer = FormRows.Add(table, "ParaInPer", new CheckBox());
            entryOnReverse = FormRows.Add(table, "EntryOnReverseSignal", new CheckBox());
            isPositional = FormRows.Add(table, "IsPositional", new CheckBox());
            qtyFromSignal = FormRows.Add(table, "QtyFromSignal", new CheckBox());
            ptFromSignal = FormRows.Add(table, "PTFromSignal", new CheckBox());
            slFromSignal = FormRows.Add(table, "SLnTrailFromSignal", new CheckBox());
            saveBtn = FormRows.Button(table, "Save", saveBtn_Click);
        }
    }
}
