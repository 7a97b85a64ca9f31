/*
 * Dialog form that collects an ESB server IP and port. The constructor must run
 * InitializeComponent before touching the textboxes, then replaces the designer's gray example
 * text with any non-blank value saved in StaticValues. Enter and Leave handlers give both
 * textboxes placeholder behaviour, and the checkbox only relabels the IP prompt.
 */
using System;
using System.Windows.Forms;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Client.ClientCore;
using CYTEVIO.Blitz.Client.Interface;

namespace SmartExecutorUI
{
    public partial class MessagePopUp : Form
    {
        private MainUIClass mainUI = null;

        public MessagePopUp()
        {
            
            InitializeComponent();
            // Trimming means a saved value of only spaces counts as blank, so the example text
            // stays.
            if(!StaticValues.ip.Trim().Equals(""))
            {
                textIPaddress.Text = StaticValues.ip;
            }
            if(!StaticValues.port.Trim().Equals(""))
            {
                textPort.Text = StaticValues.port;
            }
        }

        internal void Init(MainUIClass mainUIClass)
        {
            mainUI = mainUIClass;

        }

        private void isOTI_CheckedChanged(object sender, EventArgs e)
        {
            if (isOTI.Checked)
            {
                labelIP.Text = "Enter Public IP: ";
            }
            else
            {
                labelIP.Text = "Enter Server IP:";
            }
        }

        private void textIPaddress_Enter(object sender, EventArgs e)
        {
            // Any text containing "e.g", not just the exact example, is treated as the placeholder
            // and cleared.
            if (textIPaddress.Text.Contains("e.g"))
            {
                textIPaddress.Text = "";
                textIPaddress.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void textIPaddress_Leave(object sender, EventArgs e)
        {

            // A blank or whitespace-only entry restores the gray example, so the next Enter clears
            // it again.
            if(textIPaddress.Text.Trim().Equals(""))
            {
                textIPaddress.Text = "e.g. 192.168.55.10";
                textIPaddress.ForeColor = System.Drawing.Color.Gray;
            }
        }



        private void textIPaddress_TextChanged(object sender, EventArgs e)
        {
           
        }

        private void textPort_TextChanged(object sender, EventArgs e)
        {

        }

        private void textPort_Enter(object sender, EventArgs e)
        {
            if (textPort.Text.Contains("e.g"))
            {
                textPort.Text = "";
                textPort.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void textPort_Leave(object sender, EventArgs e)
        {

            if (textPort.Text.Trim().Equals(""))
            {
                textPort.Text = "e.g. 9100";
                textPort.ForeColor = System.Drawing.Color.Gray;
            }
        }
    }
}
