using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CallExecutorStrategyPlugin.Forms
{
    /// <summary>
    /// The day's setup, shown modally by Initialize: cut-off and end times, square-off or stop at the
    /// end time, the call file and the client file. A time left empty leaves the provider's time null,
    /// which aborts the setup.
    /// </summary>
    public partial class InitializeForm : Form
    {
        public InitializeForm(CustomizationProvider customizationProvider)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            chkSquareOff.Checked = CustomizationProvider.SquareOff;
        }

        private void btnCallFile_Click(object sender, EventArgs e) => Browse(txtCallFile);

        private void btnClientFile_Click(object sender, EventArgs e) => Browse(txtClientFile);

        private static void Browse(TextBox target)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "CSV files|*.csv;*.txt|All files|*.*" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    target.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Hands the values to the provider and closes. Initialize creates the instances once this
        /// dialog returns and arms the timer that starts them before the cut-off time.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            List<string> callLines, clientLines;
            if (!IsTime(txtCutOffTime.Text, "Cut-Off") || !IsTime(txtEndTime.Text, "End")
                || !ReadLines(txtCallFile.Text, out callLines) || !ReadLines(txtClientFile.Text, out clientLines))
                return;

            if (txtCutOffTime.Text.Trim().Length > 0)
                CustomizationProvider.CutOffTime = txtCutOffTime.Text.Trim();
            if (txtEndTime.Text.Trim().Length > 0)
                CustomizationProvider.EndTime = txtEndTime.Text.Trim();
            CustomizationProvider.SquareOff = chkSquareOff.Checked;
            // The first line of the call file names the columns.
            CustomizationProvider.SymbolListFromFile = callLines?.Skip(1).Where(line => line.Trim().Length > 0).ToList();

            if (clientLines != null)
            {
                // Client file lines are "ClientID,Multiplier"; a line without a numeric multiplier
                // (the header) is skipped.
                CustomizationProvider._clientLot.Clear();
                foreach (string[] fields in clientLines.Select(line => line.Split(',')))
                {
                    if (fields.Length >= 2 && double.TryParse(fields[1].Trim(), out double multiplier))
                        CustomizationProvider._clientLot[fields[0].Trim()] = fields[1].Trim();
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private static bool IsTime(string text, string name)
        {
            if (text.Trim().Length == 0 || DateTime.TryParseExact(text.Trim(), "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time))
                return true;
            MessageBox.Show(string.Format("Enter the {0} Time as HH:mm", name));
            return false;
        }

        /// <summary>
        /// No path gives no lines; a path that cannot be read is reported and keeps the form open.
        /// </summary>
        private static bool ReadLines(string path, out List<string> lines)
        {
            lines = null;
            if (path.Trim().Length == 0)
                return true;
            try
            {
                lines = File.ReadAllLines(path.Trim()).ToList();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to read " + path + ": " + ex.Message);
                return false;
            }
        }
    }
}
