/*
 * Shows and edits three static integers on MainUIClass. InitializeComponent builds labelled text
 * boxes through AddRow, and the Shown handler copies the current values into them. The Submit
 * click writes the statics back only after all three fields parse, then closes the form.
 */
using System;
using System.Windows.Forms;

namespace MiteMex
{
    /// <summary>
    /// Edits MainUIClass's bidding tick, time-out and attempts; the toolbar's ChangePerameter then sets
    /// them on every instance. All three must be whole numbers, or nothing changes.
    /// </summary>
    public class ChangePeraView : Form
    {
        private TextBox textBiddingTick;
        private TextBox textTimeOut;
        private TextBox textAttempt;
        private Button buttonSubmit;

        public ChangePeraView()
        {
            InitializeComponent();
            // The dialog is kept and shown again, so it shows the current values each time.
            this.Shown += (s, e) =>
            {
                textBiddingTick.Text = MainUIClass._biddingTick.ToString();
                textTimeOut.Text = MainUIClass._timeOut.ToString();
                textAttempt.Text = MainUIClass._attempt.ToString();
            };
        }

        private void buttonSubmit_Click(object sender, EventArgs e)
        {
            int biddingTick, timeOut, attempt;
            // With "12", "abc", "3", the second TryParse fails, the third never runs and the
            // message box appears. Negative values parse and are stored as they are.
            if (Int32.TryParse(textBiddingTick.Text, out biddingTick) && Int32.TryParse(textTimeOut.Text, out timeOut) && Int32.TryParse(textAttempt.Text, out attempt))
            {
                MainUIClass._biddingTick = biddingTick;
                MainUIClass._timeOut = timeOut;
                MainUIClass._attempt = attempt;
                this.Close();
            }
            else
            {
                MessageBox.Show("Please Provide Parameter Values in Integar only ", "Parameter Validation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The two-column table fills left to right, so adding the label before the box puts the
        /// label in the first column.
        /// </summary>
        private TextBox AddRow(TableLayoutPanel table, string label)
        {
            var box = new TextBox { Width = 120 };
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// The empty label placed before Submit fills the first column, so the button lines up
        /// under the text boxes.
        /// </summary>
        private void InitializeComponent()
        {
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            this.textBiddingTick = AddRow(table, "BiddingTick");
            this.textTimeOut = AddRow(table, "TimeOut");
            this.textAttempt = AddRow(table, "Attempt");
            this.buttonSubmit = new Button { Name = "buttonSubmit", Text = "Submit" };
            this.buttonSubmit.Click += new EventHandler(this.buttonSubmit_Click);
            table.Controls.Add(new Label());
            table.Controls.Add(this.buttonSubmit);
            this.Controls.Add(table);
            this.Text = "Change Parameters";
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
