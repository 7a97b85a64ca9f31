/*
 * Shows a borderless, screen-centred modal dialog with a message and a system icon, and reduces
 * the outcome to Yes or No. Show builds the form and maps the MessageBoxIcon to a SystemIcons
 * image. The two button handlers set DialogResult before closing, and Show then reads that result.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CallExecutorStrategyPlugin
{
    public partial class CustomMessageBox : Form
    {
        public CustomMessageBox()
        {
            InitializeComponent();
        }

        public static DialogResult Show(string message, MessageBoxIcon messageIcon)
        {
            CustomMessageBox msgDialog = new CustomMessageBox() { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen };

            Icon systemIcon = null;

            switch (messageIcon)
            {
                case MessageBoxIcon.Error:
                    systemIcon = SystemIcons.Error;
                    break;
                case MessageBoxIcon.Warning:
                    systemIcon = SystemIcons.Warning;
                    break;
                case MessageBoxIcon.Information:
                    systemIcon = SystemIcons.Information;
                    break;
                case MessageBoxIcon.Question:
                    systemIcon = SystemIcons.Question;
                    break;
            }

            // For None or any other unmatched icon value, systemIcon stays null and the image set
            // on the form's designer picture box is kept.
            msgDialog.pictureBox1.Image = systemIcon != null ? systemIcon.ToBitmap() : msgDialog.pictureBox1.Image;

            msgDialog.label1.Text = message;

            // Any result other than Yes, including the dialog being closed without either button,
            // is reported as No.
            if (msgDialog.ShowDialog() == DialogResult.Yes)
            {
                return DialogResult.Yes;
            }
            return DialogResult.No;
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
