/*
 * Shows seven named parameters of one strategy instance in numeric spinners and sends the edited
 * values back. The constructor reads each value by name from
 * StrategyInstanceInfo.StrategyParameters and converts it to decimal. Init must then supply the
 * instance collection before Change is pressed. On Change, buttonChange_Click saves the current
 * values, generatePerameterArray writes the spinner values into the parameter objects, and the
 * whole array goes to ChangeStrategyInstanceParameter. A non-empty status message puts the saved
 * values back and is shown to the user; otherwise the form is disposed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;

namespace MultiLegStrategy.Forms
{
    public class ChangePera : Form
    {
        private CustomizationProvider _cProvider;
        /// <summary>
        /// Set by the constructor and replaced by Init. The spinners are filled from the
        /// constructor's instance, while Change reads and writes whichever instance is held at that
        /// moment.
        /// </summary>
        private CYTEVIO.Blitz.Core.StrategyInstanceInfo strategyInstanceInfo;
        /// <summary>
        /// Assigned only in Init, so Init must run before Change is clicked; until then it is null
        /// and the send call throws NullReferenceException.
        /// </summary>
        private CYTEVIO.Blitz.ClientRepository.IStrategyInstanceCollection strategyInstanceCollection;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.NumericUpDown numericUpDownExitDiff;
        public System.Windows.Forms.NumericUpDown numericUpDownEntryDiff;
        public System.Windows.Forms.NumericUpDown numericUpDownStartPrice;
        private System.Windows.Forms.Label lbl_Lot;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.NumericUpDown numericUpDownMaxProfit;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown numericUpDownMaxLoss;
        private System.Windows.Forms.Label label15;
        public System.Windows.Forms.NumericUpDown numericUpDownMaxLevel;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.NumericUpDown numericUpDownExitLevel;


        public ChangePera(CustomizationProvider _cProvider, StrategyInstanceInfo strategyInstanceInfo)
        {
            this._cProvider = _cProvider;
            this.strategyInstanceInfo = strategyInstanceInfo;
            InitializeComponent();
            // Find matches the exact name; if no parameter has it, Find returns null and reading
            // Value throws. The NumericUpDown Value setter throws ArgumentOutOfRangeException when
            // the converted number is outside that control's Minimum and Maximum, for example a
            // negative EntryDiff, whose minimum is positive.
            this.numericUpDownStartPrice.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartPrice").Value);
            this.numericUpDownEntryDiff.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryDiff").Value);
            this.numericUpDownExitDiff.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExitDiff").Value);
            this.numericUpDownMaxProfit.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxProfit").Value);
            this.numericUpDownMaxLoss.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxLoss").Value);
            this.numericUpDownMaxLevel.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxEntryLevel").Value);
            this.numericUpDownExitLevel.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExitLevel").Value);

        }

        private void ChangePera_Load(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            string statusMessage;
            StrategyParameterInfo[] mlsPera = generatePerameterArray();
            strategyInstanceCollection.ChangeStrategyInstanceParameter(strategyInstanceInfo.StrategyInstanceID, mlsPera, out statusMessage);
            this.Dispose();
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void textBoxDQP_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ToList copies only references, so each assignment changes the parameter objects held by
        /// strategyInstanceInfo itself. Its StrategyParameters array is then returned with the new
        /// values already in it; buttonChange_Click puts the previous values back when the send
        /// reports a message.
        /// </summary>
        private StrategyParameterInfo[] generatePerameterArray()
        {
            // A name missing from the list makes Find return null and throws here. Earlier lines
            // have already changed their parameters by then, nothing has been sent, and the
            // restore in buttonChange_Click does not run.
            this.strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartPrice").Value = this.numericUpDownStartPrice.Value;
            this.strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExitDiff").Value = this.numericUpDownExitDiff.Value;
            this.strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryDiff").Value = this.numericUpDownEntryDiff.Value;
			this.strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxProfit").Value = this.numericUpDownMaxProfit.Value;
            this.strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxLoss").Value = this.numericUpDownMaxLoss.Value;
            this.strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxEntryLevel").Value = this.numericUpDownMaxLevel.Value;
            this.strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExitLevel").Value = this.numericUpDownExitLevel.Value;

			return strategyInstanceInfo.StrategyParameters;
		}

        public void Init(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceCollection strategyInstanceCollection)
        {
            // The spinners are not reloaded from the instance passed here, so they keep the values
            // read in the constructor.
            this.strategyInstanceInfo = strategyInstanceInfo;
            this.strategyInstanceCollection = strategyInstanceCollection;
        }

        private void ChangePera_Load_1(object sender, EventArgs e)
        {

        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            string statusMessage;
            // Saves values by array position, not by name, so the restore loop relies on
            // StrategyParameters keeping the same order and length. Every parameter is saved,
            // including those the form does not edit.
            var previousValues = strategyInstanceInfo.StrategyParameters.Select(p => p.Value).ToArray();
            StrategyParameterInfo[] mlsPera = generatePerameterArray();
            // statusMessage is the only result checked: null or empty counts as success.
            strategyInstanceCollection.ChangeStrategyInstanceParameter(strategyInstanceInfo.StrategyInstanceID, mlsPera, out statusMessage);
            if (!string.IsNullOrEmpty(statusMessage))
            {
                // Writes each saved value back to the same index. For example, if index 0 held
                // StartPrice 100 and the form set 105, index 0 returns to 100. The form stays open
                // so the numbers can be corrected and sent again.
                for (int i = 0; i < previousValues.Length; i++)
                    strategyInstanceInfo.StrategyParameters[i].Value = previousValues[i];
                MessageBox.Show(this, statusMessage, "ChangeParameter");
                return;
            }
            // Closes the dialog right after a send that reports no message.
            this.Dispose();
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the seven spinners and buttonChange in groupBox1 inside panel1, each spinner
        /// showing two decimal places. Each spinner's Minimum and Maximum decide which values the
        /// constructor can load without throwing. Only buttonChange's Click handler wired here has
        /// a body.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonChange = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.numericUpDownMaxLevel = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDownMaxProfit = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownMaxLoss = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownExitDiff = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownEntryDiff = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownStartPrice = new System.Windows.Forms.NumericUpDown();
            this.lbl_Lot = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownExitLevel = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxProfit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new System.Drawing.Point(559, 82);
            this.buttonChange.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(59, 22);
            this.buttonChange.TabIndex = 6;
            this.buttonChange.Text = "Change";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericUpDownExitLevel);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.numericUpDownMaxLevel);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.numericUpDownMaxProfit);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericUpDownMaxLoss);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numericUpDownExitDiff);
            this.groupBox1.Controls.Add(this.numericUpDownEntryDiff);
            this.groupBox1.Controls.Add(this.numericUpDownStartPrice);
            this.groupBox1.Controls.Add(this.lbl_Lot);
            this.groupBox1.Controls.Add(this.buttonChange);
            this.groupBox1.Location = new System.Drawing.Point(3, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(638, 109);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Strategy Parameter";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(452, 30);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 13);
            this.label15.TabIndex = 1017;
            this.label15.Text = "MaxEntryLevel";
            // 
            // numericUpDownMaxLevel
            // 
            this.numericUpDownMaxLevel.BackColor = System.Drawing.Color.White;
            this.numericUpDownMaxLevel.DecimalPlaces = 2;
            this.numericUpDownMaxLevel.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownMaxLevel.Location = new System.Drawing.Point(452, 47);
            this.numericUpDownMaxLevel.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownMaxLevel.Minimum = new decimal(new int[] {
            99999999,
            0,
            0,
            -2147483648});
            this.numericUpDownMaxLevel.Name = "numericUpDownMaxLevel";
            this.numericUpDownMaxLevel.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownMaxLevel.TabIndex = 1016;
            this.numericUpDownMaxLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(290, 31);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(51, 13);
            this.label14.TabIndex = 1015;
            this.label14.Text = "MaxProfit";
            // 
            // numericUpDownMaxProfit
            // 
            this.numericUpDownMaxProfit.BackColor = System.Drawing.Color.White;
            this.numericUpDownMaxProfit.DecimalPlaces = 2;
            this.numericUpDownMaxProfit.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownMaxProfit.Location = new System.Drawing.Point(279, 48);
            this.numericUpDownMaxProfit.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownMaxProfit.Name = "numericUpDownMaxProfit";
            this.numericUpDownMaxProfit.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownMaxProfit.TabIndex = 4;
            this.numericUpDownMaxProfit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownMaxProfit.Value = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(368, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 1014;
            this.label2.Text = "MaxLoss";
            // 
            // numericUpDownMaxLoss
            // 
            this.numericUpDownMaxLoss.BackColor = System.Drawing.Color.White;
            this.numericUpDownMaxLoss.DecimalPlaces = 2;
            this.numericUpDownMaxLoss.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownMaxLoss.Location = new System.Drawing.Point(370, 48);
            this.numericUpDownMaxLoss.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownMaxLoss.Name = "numericUpDownMaxLoss";
            this.numericUpDownMaxLoss.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownMaxLoss.TabIndex = 5;
            this.numericUpDownMaxLoss.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownMaxLoss.Value = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(199, 29);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 1011;
            this.label7.Text = "Exit Diff";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(101, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 1010;
            this.label3.Text = "Entry Diff";
            // 
            // numericUpDownExitDiff
            // 
            this.numericUpDownExitDiff.BackColor = System.Drawing.Color.White;
            this.numericUpDownExitDiff.DecimalPlaces = 2;
            this.numericUpDownExitDiff.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownExitDiff.Location = new System.Drawing.Point(194, 48);
            this.numericUpDownExitDiff.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownExitDiff.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownExitDiff.Name = "numericUpDownExitDiff";
            this.numericUpDownExitDiff.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownExitDiff.TabIndex = 3;
            this.numericUpDownExitDiff.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownExitDiff.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            // 
            // numericUpDownEntryDiff
            // 
            this.numericUpDownEntryDiff.BackColor = System.Drawing.Color.White;
            this.numericUpDownEntryDiff.DecimalPlaces = 2;
            this.numericUpDownEntryDiff.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownEntryDiff.Location = new System.Drawing.Point(102, 46);
            this.numericUpDownEntryDiff.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numericUpDownEntryDiff.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownEntryDiff.Name = "numericUpDownEntryDiff";
            this.numericUpDownEntryDiff.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownEntryDiff.TabIndex = 2;
            this.numericUpDownEntryDiff.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownEntryDiff.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            // 
            // numericUpDownStartPrice
            // 
            this.numericUpDownStartPrice.BackColor = System.Drawing.Color.White;
            this.numericUpDownStartPrice.DecimalPlaces = 2;
            this.numericUpDownStartPrice.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownStartPrice.Location = new System.Drawing.Point(18, 47);
            this.numericUpDownStartPrice.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownStartPrice.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.numericUpDownStartPrice.Name = "numericUpDownStartPrice";
            this.numericUpDownStartPrice.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownStartPrice.TabIndex = 1;
            this.numericUpDownStartPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownStartPrice.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            // 
            // lbl_Lot
            // 
            this.lbl_Lot.AutoSize = true;
            this.lbl_Lot.ForeColor = System.Drawing.Color.Black;
            this.lbl_Lot.Location = new System.Drawing.Point(16, 29);
            this.lbl_Lot.Name = "lbl_Lot";
            this.lbl_Lot.Size = new System.Drawing.Size(56, 13);
            this.lbl_Lot.TabIndex = 1009;
            this.lbl_Lot.Text = "Start Price";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(1, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(648, 117);
            this.panel1.TabIndex = 106;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(535, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 1019;
            this.label1.Text = "ExitLevel";
            // 
            // numericUpDownExitLevel
            // 
            this.numericUpDownExitLevel.BackColor = System.Drawing.Color.White;
            this.numericUpDownExitLevel.DecimalPlaces = 2;
            this.numericUpDownExitLevel.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownExitLevel.Location = new System.Drawing.Point(535, 47);
            this.numericUpDownExitLevel.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownExitLevel.Minimum = new decimal(new int[] {
            99999999,
            0,
            0,
            -2147483648});
            this.numericUpDownExitLevel.Name = "numericUpDownExitLevel";
            this.numericUpDownExitLevel.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownExitLevel.TabIndex = 1018;
            this.numericUpDownExitLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            // 
            // ChangePera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(644, 132);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "ChangePera";
            this.Text = "ChangeParameter";
            this.Load += new System.EventHandler(this.ChangePera_Load_1);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxProfit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitLevel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
