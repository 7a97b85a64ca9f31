/*
 * Sends a single manual signal (LE, LX, SE or SX, with a lot of at least 1) for one strategy
 * instance through MainUIClass.sendManualSignal. Int must run before Send is clicked, because the
 * click handler reads the three fields Int stores. If the send succeeds, the click disposes the
 * ChangePara dialog that was passed to Int and then closes this form. If it fails, an error box
 * appears and both dialogs stay open for another try.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;

namespace SmartExecutorUI
{
    /// <summary>
    /// Sends one manual signal to a single instance, opened from its ChangePara dialog.
    /// </summary>
    public class ManualOrder : Form
    {
        StrategyInstanceInfo _strategyInstanceInfo = null;

        IStrategyInstanceCollection _strategyInstanceCollection = null;

        ChangePara _changePara = null;

        private Label labelInstance;
        private Label label1;
        private ComboBox comboBoxSignal;
        private Label label2;
        private NumericUpDown numericUpDownLot;
        private Button buttonSend;
        private IContainer components = null;

        public ManualOrder()
        {
            InitializeComponent();
            // Selects LE, the first item; the list is drop-down only, so without this the signal
            // text would start empty.
            comboBoxSignal.SelectedIndex = 0;
        }

        /// <summary>
        /// Call before Show: Send reads the instance, the collection and the dialog set here.
        /// </summary>
        internal void Int(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceCollection strategyInstanceCollection, ChangePara changePara)
        {
            _strategyInstanceInfo = strategyInstanceInfo;
            _strategyInstanceCollection = strategyInstanceCollection;
            _changePara = changePara;
            labelInstance.Text = strategyInstanceInfo.InstanceName;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Closes the ChangePara dialog too: its Save would reset the manual entry just sent.
        /// </summary>
        private void buttonSend_Click(object sender, EventArgs e)
        {
            // The lot is sent as the decimal's string, so 3 becomes "3"; Minimum 1 keeps it from
            // going below 1.
            if (!MainUIClass.sendManualSignal(_strategyInstanceCollection, _strategyInstanceInfo, comboBoxSignal.Text, numericUpDownLot.Value.ToString()))
            {
                MessageBox.Show("Manual order not sent to " + _strategyInstanceInfo.InstanceName, "Manual Order", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // This is reached only after a successful send, so a failed send never closes
            // ChangePara.
            _changePara.Dispose();
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelInstance = new Label();
            this.label1 = new Label();
            this.comboBoxSignal = new ComboBox();
            this.label2 = new Label();
            this.numericUpDownLot = new NumericUpDown();
            this.buttonSend = new Button();
            ((ISupportInitialize)this.numericUpDownLot).BeginInit();
            this.SuspendLayout();
            // 
            // labelInstance
            // 
            this.labelInstance.AutoSize = true;
            this.labelInstance.Location = new Point(12, 9);
            this.labelInstance.Name = "labelInstance";
            this.labelInstance.Size = new Size(0, 13);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 40);
            this.label1.Name = "label1";
            this.label1.Text = "Signal";
            // 
            // comboBoxSignal
            // 
            this.comboBoxSignal.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSignal.Items.AddRange(new object[] { "LE", "LX", "SE", "SX" });
            this.comboBoxSignal.Location = new Point(60, 37);
            this.comboBoxSignal.Name = "comboBoxSignal";
            this.comboBoxSignal.Size = new Size(60, 21);
            this.comboBoxSignal.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(130, 40);
            this.label2.Name = "label2";
            this.label2.Text = "Lot";
            // 
            // numericUpDownLot
            // 
            this.numericUpDownLot.Location = new Point(160, 38);
            this.numericUpDownLot.Minimum = 1;
            this.numericUpDownLot.Name = "numericUpDownLot";
            this.numericUpDownLot.Size = new Size(60, 20);
            this.numericUpDownLot.TabIndex = 2;
            this.numericUpDownLot.Value = 1;
            // 
            // buttonSend
            // 
            this.buttonSend.Location = new Point(235, 35);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new Size(75, 25);
            this.buttonSend.TabIndex = 3;
            this.buttonSend.Text = "Send";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new EventHandler(this.buttonSend_Click);
            // 
            // ManualOrder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(325, 72);
            this.Controls.Add(this.labelInstance);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxSignal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDownLot);
            this.Controls.Add(this.buttonSend);
            this.Name = "ManualOrder";
            this.Text = "Manual Order";
            ((ISupportInitialize)this.numericUpDownLot).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
