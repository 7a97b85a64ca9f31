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
            this.Entry = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textEntryLevel = new System.Windows.Forms.NumericUpDown();
            this.textProfitLevel = new System.Windows.Forms.NumericUpDown();
            this.textSLlevel = new System.Windows.Forms.NumericUpDown();
            this.buttonChange = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDownRounds = new System.Windows.Forms.NumericUpDown();
            this.NumberOfRound= new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.textEntryLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textProfitLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSLlevel)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRounds)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Entry
            // 
            this.Entry.AutoSize = true;
            this.Entry.Location = new System.Drawing.Point(21, 33);
            this.Entry.Name = "Entry";
            this.Entry.Size = new System.Drawing.Size(75, 17);
            this.Entry.TabIndex = 50;
            this.Entry.Text = "EntryLevel";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(141, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 17);
            this.label1.TabIndex = 51;
            this.label1.Text = "ProfitLevel";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(265, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 17);
            this.label2.TabIndex = 54;
            this.label2.Text = "StopLossLevel";
         
            // 
            // textEntryLevel
            // 
            this.textEntryLevel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textEntryLevel.DecimalPlaces = 2;
            this.textEntryLevel.Increment = new decimal(new int[] {
        5,
        0,
        0,
        131072});
            this.textEntryLevel.Location = new System.Drawing.Point(25, 68);
            this.textEntryLevel.Margin = new System.Windows.Forms.Padding(4);
            this.textEntryLevel.Maximum = new decimal(new int[] {
        99999999,
        0,
        0,
        0});
            this.textEntryLevel.Minimum = new decimal(new int[] {
        9999999,
        0,
        0,
        -2147483648});
            this.textEntryLevel.Name = "textEntryLevel";
            this.textEntryLevel.Size = new System.Drawing.Size(88, 22);
            this.textEntryLevel.TabIndex = 1;
            this.textEntryLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textEntryLevel.Enter += new System.EventHandler(this.textEntryLevel_Enter);
            // 
            // textProfitLevel
            // 
            this.textProfitLevel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textProfitLevel.DecimalPlaces = 2;
            this.textProfitLevel.Increment = new decimal(new int[] {
        5,
        0,
        0,
        131072});
            this.textProfitLevel.Location = new System.Drawing.Point(145, 66);
            this.textProfitLevel.Margin = new System.Windows.Forms.Padding(4);
            this.textProfitLevel.Maximum = new decimal(new int[] {
        9999999,
        0,
        0,
        0});
            this.textProfitLevel.Minimum = new decimal(new int[] {
        9999999,
        0,
        0,
        -2147483648});
            this.textProfitLevel.Name = "textProfitLevel";
            this.textProfitLevel.Size = new System.Drawing.Size(87, 22);
            this.textProfitLevel.TabIndex = 2;
            this.textProfitLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textProfitLevel.Enter += new System.EventHandler(this.textProfitLevel_Enter);
            // 
            // numericUpDownRounds
            // 
            this.numericUpDownRounds.BackColor = System.Drawing.Color.WhiteSmoke;
            this.numericUpDownRounds.Location = new System.Drawing.Point(499, 64);
            this.numericUpDownRounds.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownRounds.Maximum = new decimal(new int[] {
        2000,
        0,
        0,
        0});
            this.numericUpDownRounds.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
            this.numericUpDownRounds.Name = "numericUpDownRounds";
            this.numericUpDownRounds.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownRounds.TabIndex = 4;
            this.numericUpDownRounds.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
            // 
            // textSLlevel
            // 
            this.textSLlevel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textSLlevel.DecimalPlaces = 2;
            this.textSLlevel.Increment = new decimal(new int[] {
        5,
        0,
        0,
        131072});
            this.textSLlevel.Location = new System.Drawing.Point(269, 64);
            this.textSLlevel.Margin = new System.Windows.Forms.Padding(4);
            this.textSLlevel.Maximum = new decimal(new int[] {
        99999999,
        0,
        0,
        0});
            this.textSLlevel.Minimum = new decimal(new int[] {
        9999999,
        0,
        0,
        -2147483648});
            this.textSLlevel.Name = "textSLlevel";
            this.textSLlevel.Size = new System.Drawing.Size(99, 22);
            this.textSLlevel.TabIndex = 3;
            this.textSLlevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textSLlevel.Enter += new System.EventHandler(this.textSLlevel_Enter);
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new System.Drawing.Point(597, 66);
            this.buttonChange.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(79, 27);
            this.buttonChange.TabIndex = 5;
            this.buttonChange.Text = "Change";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);

            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDownRounds);
            this.groupBox1.Controls.Add(this.NumberOfRound);
            this.groupBox1.Controls.Add(this.buttonChange);
            this.groupBox1.Controls.Add(this.textSLlevel);
            this.groupBox1.Controls.Add(this.Entry);
            this.groupBox1.Controls.Add(this.textProfitLevel);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textEntryLevel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(685, 124);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Strategy Parameter";
            // 
            // NumberOfRound
            // 

            this.NumberOfRound.AutoSize = true;
            this.NumberOfRound.ForeColor = System.Drawing.Color.Black;
            this.NumberOfRound.Location = new System.Drawing.Point(376, 69);
            this.NumberOfRound.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NumberOfRound.Name = "NumberOfRound";
            this.NumberOfRound.Size = new System.Drawing.Size(115, 17);
            this.NumberOfRound.TabIndex = 1002;
            this.NumberOfRound.Text = "NumberOfRound";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(1, 4);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(691, 142);
            this.panel1.TabIndex = 106;
            // 
            // ChangePera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(695, 148);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "ChangePera";
            this.Text = "ChangeParameter";
            this.Load += new System.EventHandler(this.ChangePera_Load_1);
            ((System.ComponentModel.ISupportInitialize)(this.textEntryLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textProfitLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSLlevel)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRounds)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

     

        #endregion
        private System.Windows.Forms.Label Entry;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown textEntryLevel;
        public System.Windows.Forms.NumericUpDown textProfitLevel;
        public System.Windows.Forms.NumericUpDown textSLlevel;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.NumericUpDown numericUpDownRounds;
        private System.Windows.Forms.Label NumberOfRound;
    }
}
