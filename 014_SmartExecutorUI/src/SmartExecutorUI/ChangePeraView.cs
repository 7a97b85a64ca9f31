/*
 * Reads the bidding tick, timeout and attempt count as integers plus a final action, stores them
 * in static fields of MainUIClass, then closes the form. If any number fails to parse, it shows a
 * message and the form stays open.
 */
namespace SmartExecutorUI
{
    using System;
    using System.Windows.Forms;

    public partial class ChangePeraView : Form
    {
        private int i;

        public ChangePeraView()
        {
            this.InitializeComponent();
            // With index 0 selected, Submit stores Market unless the user picks Cancel, so the
            // final action is never blank.
            this.comboBoxFinalAction.SelectedIndex = 0;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The field i only takes each parse result. The chain stops at the first failure, and
            // the conversions below run only after all three texts have parsed.
            if (Int32.TryParse(this.textBiddingTick.Text, out this.i) && Int32.TryParse(this.textTimeOut.Text, out this.i) && Int32.TryParse(this.textAttempt.Text, out this.i))
            {
                MainUIClass._biddingTick = Convert.ToInt32(this.textBiddingTick.Text);
                MainUIClass._timeOut = Convert.ToInt32(this.textTimeOut.Text);
                MainUIClass._attempt = Convert.ToInt32(this.textAttempt.Text);
                MainUIClass._finalAction = this.comboBoxFinalAction.Text;
                this.Close();
            }
            else
            {
                MessageBox.Show("Please Provide Parameter Values in Integar only ", "Parameter Validation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
