namespace MultiLegStrategy.Forms
{
    partial class ChangePera
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonChange = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxCyclContinue = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.numericUpDownCycle = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDownMaxProfit = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownMaxLoss = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownTrailSL = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownEntryDiff = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownStartPrice = new System.Windows.Forms.NumericUpDown();
            this.lbl_Lot = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCycle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxProfit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrailSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new System.Drawing.Point(1035, 150);
            this.buttonChange.Margin = new System.Windows.Forms.Padding(4);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(108, 41);
            this.buttonChange.TabIndex = 8;
            this.buttonChange.Text = "Change";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxCyclContinue);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.numericUpDownCycle);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.numericUpDownMaxProfit);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericUpDownMaxLoss);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numericUpDownTrailSL);
            this.groupBox1.Controls.Add(this.numericUpDownEntryDiff);
            this.groupBox1.Controls.Add(this.numericUpDownStartPrice);
            this.groupBox1.Controls.Add(this.lbl_Lot);
            this.groupBox1.Controls.Add(this.buttonChange);
            this.groupBox1.Location = new System.Drawing.Point(6, 11);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox1.Size = new System.Drawing.Size(1170, 201);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Strategy Parameter";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // comboBoxCyclContinue
            // 
            this.comboBoxCyclContinue.BackColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxCyclContinue.FormattingEnabled = true;
            this.comboBoxCyclContinue.Items.AddRange(new object[] {
            "True",
            "False"});
            this.comboBoxCyclContinue.Location = new System.Drawing.Point(996, 87);
            this.comboBoxCyclContinue.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxCyclContinue.Name = "comboBoxCyclContinue";
            this.comboBoxCyclContinue.Size = new System.Drawing.Size(128, 32);
            this.comboBoxCyclContinue.TabIndex = 7;
            this.comboBoxCyclContinue.Text = "False";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(992, 54);
            this.label17.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(141, 25);
            this.label17.TabIndex = 1019;
            this.label17.Text = "CycleContinue";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(840, 57);
            this.label15.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(147, 25);
            this.label15.TabIndex = 1018;
            this.label15.Text = "ProfitAfterCycle";
            // 
            // numericUpDownCycle
            // 
            this.numericUpDownCycle.BackColor = System.Drawing.Color.White;
            this.numericUpDownCycle.Location = new System.Drawing.Point(841, 88);
            this.numericUpDownCycle.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownCycle.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownCycle.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCycle.Name = "numericUpDownCycle";
            this.numericUpDownCycle.Size = new System.Drawing.Size(139, 29);
            this.numericUpDownCycle.TabIndex = 6;
            this.numericUpDownCycle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownCycle.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(532, 57);
            this.label14.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(94, 25);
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
            this.numericUpDownMaxProfit.Location = new System.Drawing.Point(512, 89);
            this.numericUpDownMaxProfit.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownMaxProfit.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownMaxProfit.Name = "numericUpDownMaxProfit";
            this.numericUpDownMaxProfit.Size = new System.Drawing.Size(139, 29);
            this.numericUpDownMaxProfit.TabIndex = 4;
            this.numericUpDownMaxProfit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownMaxProfit.Value = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            this.numericUpDownMaxProfit.Enter += new System.EventHandler(this.numericUpDownMaxProfit_Enter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(675, 57);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 25);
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
            this.numericUpDownMaxLoss.Location = new System.Drawing.Point(678, 89);
            this.numericUpDownMaxLoss.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownMaxLoss.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownMaxLoss.Name = "numericUpDownMaxLoss";
            this.numericUpDownMaxLoss.Size = new System.Drawing.Size(139, 29);
            this.numericUpDownMaxLoss.TabIndex = 5;
            this.numericUpDownMaxLoss.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownMaxLoss.Value = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            this.numericUpDownMaxLoss.Enter += new System.EventHandler(this.numericUpDownMaxLoss_Enter);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(365, 54);
            this.label7.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(133, 25);
            this.label7.TabIndex = 1011;
            this.label7.Text = "TrailStopLoss";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(185, 54);
            this.label3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 25);
            this.label3.TabIndex = 1010;
            this.label3.Text = "Entry Diff";
            // 
            // numericUpDownTrailSL
            // 
            this.numericUpDownTrailSL.BackColor = System.Drawing.Color.White;
            this.numericUpDownTrailSL.DecimalPlaces = 2;
            this.numericUpDownTrailSL.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownTrailSL.Location = new System.Drawing.Point(356, 89);
            this.numericUpDownTrailSL.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownTrailSL.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownTrailSL.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownTrailSL.Name = "numericUpDownTrailSL";
            this.numericUpDownTrailSL.Size = new System.Drawing.Size(139, 29);
            this.numericUpDownTrailSL.TabIndex = 3;
            this.numericUpDownTrailSL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownTrailSL.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownTrailSL.Enter += new System.EventHandler(this.numericUpDownTrailSL_Enter);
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
            this.numericUpDownEntryDiff.Location = new System.Drawing.Point(187, 85);
            this.numericUpDownEntryDiff.Margin = new System.Windows.Forms.Padding(6);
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
            this.numericUpDownEntryDiff.Size = new System.Drawing.Size(139, 29);
            this.numericUpDownEntryDiff.TabIndex = 2;
            this.numericUpDownEntryDiff.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownEntryDiff.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownEntryDiff.Enter += new System.EventHandler(this.numericUpDownEntryDiff_Enter);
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
            this.numericUpDownStartPrice.Location = new System.Drawing.Point(33, 87);
            this.numericUpDownStartPrice.Margin = new System.Windows.Forms.Padding(6);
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
            this.numericUpDownStartPrice.Size = new System.Drawing.Size(128, 29);
            this.numericUpDownStartPrice.TabIndex = 1;
            this.numericUpDownStartPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownStartPrice.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownStartPrice.Enter += new System.EventHandler(this.numericUpDownStartPrice_Enter);
            // 
            // lbl_Lot
            // 
            this.lbl_Lot.AutoSize = true;
            this.lbl_Lot.ForeColor = System.Drawing.Color.Black;
            this.lbl_Lot.Location = new System.Drawing.Point(29, 54);
            this.lbl_Lot.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lbl_Lot.Name = "lbl_Lot";
            this.lbl_Lot.Size = new System.Drawing.Size(102, 25);
            this.lbl_Lot.TabIndex = 1009;
            this.lbl_Lot.Text = "Start Price";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(2, 6);
            this.panel1.Margin = new System.Windows.Forms.Padding(6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1185, 213);
            this.panel1.TabIndex = 106;
            // 
            // ChangePera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(1181, 244);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ChangePera";
            this.Text = "ChangeParameter";
            this.Load += new System.EventHandler(this.ChangePera_Load_1);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCycle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxProfit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrailSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.NumericUpDown numericUpDownTrailSL;
        public System.Windows.Forms.NumericUpDown numericUpDownEntryDiff;
        public System.Windows.Forms.NumericUpDown numericUpDownStartPrice;
        private System.Windows.Forms.Label lbl_Lot;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.NumericUpDown numericUpDownMaxProfit;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown numericUpDownMaxLoss;
        private System.Windows.Forms.ComboBox comboBoxCyclContinue;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label15;
        public System.Windows.Forms.NumericUpDown numericUpDownCycle;
    }
}
