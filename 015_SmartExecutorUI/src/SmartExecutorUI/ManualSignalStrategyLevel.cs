/*
 * Dialog for sending a manual signal. The user picks a symbol, an AFL, an account, a signal (LE,
 * LX, SE or SX) and a lot count. Send passes these as text to
 * MainUIClass.sendManualSignalAcrossInstances and closes the form. The AFL and account lists start
 * with an "All" entry.
 */
using CYTEVIO.Blitz.ClientRepository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SmartExecutorUI
{
    public class ManualSignalStrategyLevel : Form
    {
        MainUIClass customize;

        private ComboBox comboBoxAFL;
        private Label label3;
        private ComboBox comboBoxSymbol;
        private Label label4;
        private ComboBox comboBoxSignal;
        private Label label1;
        private ComboBox comboBoxAccount;
        private Label label2;
        private Button buttonSend;
        private Label label5;
        private NumericUpDown numericUpDownLot;
        private IContainer components = null;

        /// <summary>
        /// Setting SelectedIndex to 0 on the symbol box throws if symbols is empty, so at least one
        /// symbol is required; "All" stays the default AFL and account.
        /// </summary>
        public ManualSignalStrategyLevel(MainUIClass customize, List<string> symbols, List<string> afls, List<string> clients)
        {
            InitializeComponent();
            this.customize = customize;
            foreach (string symbol in symbols) comboBoxSymbol.Items.Add(symbol);
            comboBoxAFL.Items.Add("All");
            foreach (string afl in afls) comboBoxAFL.Items.Add(afl);
            comboBoxAccount.Items.Add("All");
            foreach (string client in clients) comboBoxAccount.Items.Add(client);
            comboBoxSymbol.SelectedIndex = 0;
            comboBoxAFL.SelectedItem = "All";
            comboBoxAccount.SelectedItem = "All";
            comboBoxSignal.SelectedIndex = 0;
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            // Text is sent, so values typed into the editable boxes are passed even if they are
            // not in the list; the lot value is at least 1.
            customize.sendManualSignalAcrossInstances(comboBoxSymbol.Text, comboBoxAFL.Text, comboBoxAccount.Text, comboBoxSignal.Text, numericUpDownLot.Value.ToString());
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

        /// <summary>
        /// Designer layout of one row of labelled inputs, ending with Send.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxAFL = new ComboBox();
            this.label3 = new Label();
            this.comboBoxSymbol = new ComboBox();
            this.label4 = new Label();
            this.comboBoxSignal = new ComboBox();
            this.label1 = new Label();
            this.comboBoxAccount = new ComboBox();
            this.label2 = new Label();
            this.buttonSend = new Button();
            this.label5 = new Label();
            this.numericUpDownLot = new NumericUpDown();
            ((ISupportInitialize)this.numericUpDownLot).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxAFL
            // 
            this.comboBoxAFL.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxAFL.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxAFL.FormattingEnabled = true;
            this.comboBoxAFL.Location = new Point(507, 25);
            this.comboBoxAFL.Name = "comboBoxAFL";
            this.comboBoxAFL.Size = new Size(112, 24);
            this.comboBoxAFL.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(478, 28);
            this.label3.Name = "label3";
            this.label3.Size = new Size(33, 17);
            this.label3.TabIndex = 18;
            this.label3.Text = "AFL";
            // 
            // comboBoxSymbol
            // 
            this.comboBoxSymbol.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxSymbol.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxSymbol.FormattingEnabled = true;
            this.comboBoxSymbol.Location = new Point(72, 25);
            this.comboBoxSymbol.Name = "comboBoxSymbol";
            this.comboBoxSymbol.Size = new Size(400, 24);
            this.comboBoxSymbol.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(13, 27);
            this.label4.Name = "label4";
            this.label4.Size = new Size(54, 17);
            this.label4.TabIndex = 17;
            this.label4.Text = "Symbol";
            // 
            // comboBoxSignal
            // 
            this.comboBoxSignal.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxSignal.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxSignal.FormattingEnabled = true;
            this.comboBoxSignal.Items.AddRange(new object[] { "LE", "LX", "SE", "SX" });
            this.comboBoxSignal.Location = new Point(922, 25);
            this.comboBoxSignal.Name = "comboBoxSignal";
            this.comboBoxSignal.Size = new Size(77, 24);
            this.comboBoxSignal.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(869, 28);
            this.label1.Name = "label1";
            this.label1.Size = new Size(47, 17);
            this.label1.TabIndex = 16;
            this.label1.Text = "Signal";
            // 
            // comboBoxAccount
            // 
            this.comboBoxAccount.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxAccount.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxAccount.FormattingEnabled = true;
            this.comboBoxAccount.Location = new Point(699, 25);
            this.comboBoxAccount.Name = "comboBoxAccount";
            this.comboBoxAccount.Size = new Size(148, 24);
            this.comboBoxAccount.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(634, 28);
            this.label2.Name = "label2";
            this.label2.Size = new Size(59, 17);
            this.label2.TabIndex = 20;
            this.label2.Text = "Account";
            // 
            // buttonSend
            // 
            this.buttonSend.Location = new Point(1159, 25);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new Size(94, 38);
            this.buttonSend.TabIndex = 6;
            this.buttonSend.Text = "Send";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new EventHandler(this.buttonSend_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(1005, 28);
            this.label5.Name = "label5";
            this.label5.Size = new Size(28, 17);
            this.label5.TabIndex = 22;
            this.label5.Text = "Lot";
            // 
            // numericUpDownLot
            // 
            this.numericUpDownLot.Location = new Point(1039, 28);
            this.numericUpDownLot.Minimum = 1;
            this.numericUpDownLot.Name = "numericUpDownLot";
            this.numericUpDownLot.Size = new Size(82, 22);
            this.numericUpDownLot.TabIndex = 5;
            this.numericUpDownLot.Value = 1;
            // 
            // ManualSignalStrategyLevel
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1265, 75);
            this.Controls.Add(this.numericUpDownLot);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.comboBoxAccount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxAFL);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxSymbol);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxSignal);
            this.Controls.Add(this.label1);
            this.Name = "ManualSignalStrategyLevel";
            this.Text = "Manual Signal";
            ((ISupportInitialize)this.numericUpDownLot).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
