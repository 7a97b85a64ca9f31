namespace TTInstPlugin.Forms
{
    partial class ChangePara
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
            this.textExitDiff = new System.Windows.Forms.NumericUpDown();
            this.textEntryDiff = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.Entry = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.numericUpDownChangeStart = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownLot = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLotMp = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.numericUpDownHigherLimit = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.textExitDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEntryDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownChangeStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLotMp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHigherLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new System.Drawing.Point(602, 168);
            this.buttonChange.Margin = new System.Windows.Forms.Padding(4);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(103, 56);
            this.buttonChange.TabIndex = 7;
            this.buttonChange.Text = "Change";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // textExitDiff
            // 
            this.textExitDiff.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textExitDiff.DecimalPlaces = 2;
            this.textExitDiff.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.textExitDiff.Location = new System.Drawing.Point(444, 93);
            this.textExitDiff.Margin = new System.Windows.Forms.Padding(6);
            this.textExitDiff.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.textExitDiff.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.textExitDiff.Name = "textExitDiff";
            this.textExitDiff.Size = new System.Drawing.Size(120, 29);
            this.textExitDiff.TabIndex = 4;
            // 
            // textEntryDiff
            // 
            this.textEntryDiff.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textEntryDiff.DecimalPlaces = 2;
            this.textEntryDiff.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.textEntryDiff.Location = new System.Drawing.Point(296, 93);
            this.textEntryDiff.Margin = new System.Windows.Forms.Padding(6);
            this.textEntryDiff.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.textEntryDiff.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.textEntryDiff.Name = "textEntryDiff";
            this.textEntryDiff.Size = new System.Drawing.Size(121, 29);
            this.textEntryDiff.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(440, 42);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 25);
            this.label1.TabIndex = 67;
            this.label1.Text = "StopLoss";
            // 
            // Entry
            // 
            this.Entry.AutoSize = true;
            this.Entry.Location = new System.Drawing.Point(292, 42);
            this.Entry.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Entry.Name = "Entry";
            this.Entry.Size = new System.Drawing.Size(85, 25);
            this.Entry.TabIndex = 66;
            this.Entry.Text = "EntryDiff";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(18, 42);
            this.label12.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(101, 25);
            this.label12.TabIndex = 77;
            this.label12.Text = "EntryPrice";
            // 
            // numericUpDownChangeStart
            // 
            this.numericUpDownChangeStart.BackColor = System.Drawing.Color.WhiteSmoke;
            this.numericUpDownChangeStart.DecimalPlaces = 2;
            this.numericUpDownChangeStart.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownChangeStart.Location = new System.Drawing.Point(18, 93);
            this.numericUpDownChangeStart.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownChangeStart.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownChangeStart.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.numericUpDownChangeStart.Name = "numericUpDownChangeStart";
            this.numericUpDownChangeStart.Size = new System.Drawing.Size(121, 29);
            this.numericUpDownChangeStart.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(146, 42);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 25);
            this.label2.TabIndex = 79;
            this.label2.Text = "Lot";
            // 
            // numericUpDownLot
            // 
            this.numericUpDownLot.BackColor = System.Drawing.Color.WhiteSmoke;
            this.numericUpDownLot.Location = new System.Drawing.Point(150, 93);
            this.numericUpDownLot.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownLot.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownLot.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.numericUpDownLot.Name = "numericUpDownLot";
            this.numericUpDownLot.Size = new System.Drawing.Size(121, 29);
            this.numericUpDownLot.TabIndex = 2;
            // 
            // numericUpDownLotMp
            // 
            this.numericUpDownLotMp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.numericUpDownLotMp.Location = new System.Drawing.Point(588, 93);
            this.numericUpDownLotMp.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownLotMp.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownLotMp.Name = "numericUpDownLotMp";
            this.numericUpDownLotMp.Size = new System.Drawing.Size(132, 29);
            this.numericUpDownLotMp.TabIndex = 5;
            this.numericUpDownLotMp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownLotMp.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(584, 42);
            this.label21.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(121, 25);
            this.label21.TabIndex = 1006;
            this.label21.Text = "Lot Multiplier";
            // 
            // numericUpDownHigherLimit
            // 
            this.numericUpDownHigherLimit.BackColor = System.Drawing.Color.WhiteSmoke;
            this.numericUpDownHigherLimit.DecimalPlaces = 2;
            this.numericUpDownHigherLimit.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownHigherLimit.Location = new System.Drawing.Point(27, 182);
            this.numericUpDownHigherLimit.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownHigherLimit.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownHigherLimit.Name = "numericUpDownHigherLimit";
            this.numericUpDownHigherLimit.Size = new System.Drawing.Size(132, 29);
            this.numericUpDownHigherLimit.TabIndex = 6;
            this.numericUpDownHigherLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownHigherLimit.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(18, 148);
            this.label22.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(141, 25);
            this.label22.TabIndex = 1010;
            this.label22.Text = "HigherLimit(%)";
            // 
            // ChangePara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 256);
            this.Controls.Add(this.numericUpDownHigherLimit);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.numericUpDownLotMp);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.numericUpDownLot);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDownChangeStart);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.buttonChange);
            this.Controls.Add(this.textExitDiff);
            this.Controls.Add(this.textEntryDiff);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Entry);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ChangePara";
            this.Text = "ChangeParameter";
            ((System.ComponentModel.ISupportInitialize)(this.textExitDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEntryDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownChangeStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLotMp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHigherLimit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.NumericUpDown textExitDiff;
        public System.Windows.Forms.NumericUpDown textEntryDiff;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label Entry;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.NumericUpDown numericUpDownChangeStart;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown numericUpDownLot;
        public System.Windows.Forms.NumericUpDown numericUpDownLotMp;
        private System.Windows.Forms.Label label21;
        public System.Windows.Forms.NumericUpDown numericUpDownHigherLimit;
        private System.Windows.Forms.Label label22;
    }
}
