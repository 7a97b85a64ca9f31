namespace OTCPairStrategyPlugin.Forms
{
    partial class ChangeParameter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeParameter));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxStrategyParameter = new System.Windows.Forms.GroupBox();
            this.numericUpDownEntryUpper = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.numericUpDownEntryLower = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonChange = new System.Windows.Forms.Button();
            this.numericUpDownExitLower = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.numericUpDownExitUpper = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBoxStrategyParameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryUpper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryLower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitLower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitUpper)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBoxStrategyParameter);
            this.panel1.Location = new System.Drawing.Point(0, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(685, 107);
            this.panel1.TabIndex = 0;
            // 
            // groupBoxStrategyParameter
            // 
            this.groupBoxStrategyParameter.BackColor = System.Drawing.Color.Silver;
            this.groupBoxStrategyParameter.Controls.Add(this.numericUpDownEntryUpper);
            this.groupBoxStrategyParameter.Controls.Add(this.label13);
            this.groupBoxStrategyParameter.Controls.Add(this.numericUpDownEntryLower);
            this.groupBoxStrategyParameter.Controls.Add(this.label3);
            this.groupBoxStrategyParameter.Controls.Add(this.buttonChange);
            this.groupBoxStrategyParameter.Controls.Add(this.numericUpDownExitLower);
            this.groupBoxStrategyParameter.Controls.Add(this.label11);
            this.groupBoxStrategyParameter.Controls.Add(this.numericUpDownExitUpper);
            this.groupBoxStrategyParameter.Controls.Add(this.label4);
            this.groupBoxStrategyParameter.Location = new System.Drawing.Point(13, 10);
            this.groupBoxStrategyParameter.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxStrategyParameter.Name = "groupBoxStrategyParameter";
            this.groupBoxStrategyParameter.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxStrategyParameter.Size = new System.Drawing.Size(662, 87);
            this.groupBoxStrategyParameter.TabIndex = 0;
            this.groupBoxStrategyParameter.TabStop = false;
            this.groupBoxStrategyParameter.Text = " Strategy Parameter";
            // 
            // numericUpDownEntryUpper
            // 
            this.numericUpDownEntryUpper.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDownEntryUpper.DecimalPlaces = 2;
            this.numericUpDownEntryUpper.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownEntryUpper.Location = new System.Drawing.Point(142, 47);
            this.numericUpDownEntryUpper.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownEntryUpper.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numericUpDownEntryUpper.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownEntryUpper.Name = "numericUpDownEntryUpper";
            this.numericUpDownEntryUpper.Size = new System.Drawing.Size(100, 22);
            this.numericUpDownEntryUpper.TabIndex = 2;
            this.numericUpDownEntryUpper.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownEntryUpper.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownEntryUpper.Enter += new System.EventHandler(this.numericUpDownEntryUpper_ValueChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(139, 25);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(118, 17);
            this.label13.TabIndex = 70;
            this.label13.Text = "EntryLevel Upper";
            // 
            // numericUpDownEntryLower
            // 
            this.numericUpDownEntryLower.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDownEntryLower.DecimalPlaces = 2;
            this.numericUpDownEntryLower.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownEntryLower.Location = new System.Drawing.Point(11, 47);
            this.numericUpDownEntryLower.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownEntryLower.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numericUpDownEntryLower.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownEntryLower.Name = "numericUpDownEntryLower";
            this.numericUpDownEntryLower.Size = new System.Drawing.Size(100, 22);
            this.numericUpDownEntryLower.TabIndex = 1;
            this.numericUpDownEntryLower.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownEntryLower.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownEntryLower.Enter += new System.EventHandler(this.numericUpDownEntryLower_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(8, 25);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 17);
            this.label3.TabIndex = 68;
            this.label3.Text = "EntryLevel Lower";
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new System.Drawing.Point(528, 33);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(104, 35);
            this.buttonChange.TabIndex = 5;
            this.buttonChange.Text = "Change";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // numericUpDownExitLower
            // 
            this.numericUpDownExitLower.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDownExitLower.DecimalPlaces = 2;
            this.numericUpDownExitLower.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownExitLower.Location = new System.Drawing.Point(391, 46);
            this.numericUpDownExitLower.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownExitLower.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numericUpDownExitLower.Name = "numericUpDownExitLower";
            this.numericUpDownExitLower.Size = new System.Drawing.Size(100, 22);
            this.numericUpDownExitLower.TabIndex = 4;
            this.numericUpDownExitLower.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownExitLower.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownExitLower.Enter += new System.EventHandler(this.numericUpDownExitLower_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(389, 24);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(106, 17);
            this.label11.TabIndex = 64;
            this.label11.Text = "ExitLevel Lower";
            // 
            // numericUpDownExitUpper
            // 
            this.numericUpDownExitUpper.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDownExitUpper.DecimalPlaces = 2;
            this.numericUpDownExitUpper.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownExitUpper.Location = new System.Drawing.Point(267, 47);
            this.numericUpDownExitUpper.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownExitUpper.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numericUpDownExitUpper.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericUpDownExitUpper.Name = "numericUpDownExitUpper";
            this.numericUpDownExitUpper.Size = new System.Drawing.Size(100, 22);
            this.numericUpDownExitUpper.TabIndex = 3;
            this.numericUpDownExitUpper.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownExitUpper.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownExitUpper.Enter += new System.EventHandler(this.numericUpDownExitUpper_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(264, 25);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 17);
            this.label4.TabIndex = 62;
            this.label4.Text = "ExitLevel Upper";
            // 
            // ChangeParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 108);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ChangeParameter";
            this.Text = "Change Parameter";
            this.panel1.ResumeLayout(false);
            this.groupBoxStrategyParameter.ResumeLayout(false);
            this.groupBoxStrategyParameter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryUpper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryLower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitLower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitUpper)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBoxStrategyParameter;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.NumericUpDown numericUpDownExitLower;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numericUpDownExitUpper;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownEntryUpper;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numericUpDownEntryLower;
        private System.Windows.Forms.Label label3;
    }
}
