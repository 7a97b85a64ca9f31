namespace CYTEVIO.Blitz.StrategyPlugins.Option2LegX2
{
    partial class StrategyCreationForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.cbxSymbol = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.labelLeg1 = new System.Windows.Forms.Label();
            this.cbxLeg1 = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.labelSideLeg1 = new System.Windows.Forms.Label();
            this.cbxSideLeg1 = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.labelQtyLeg1 = new System.Windows.Forms.Label();
            this.nudQtyLeg1 = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.lblPriceLeg1 = new System.Windows.Forms.Label();
            this.labelLeg2 = new System.Windows.Forms.Label();
            this.cbxLeg2 = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.labelSideLeg2 = new System.Windows.Forms.Label();
            this.cbxSideLeg2 = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.labelQtyLeg2 = new System.Windows.Forms.Label();
            this.nudQtyLeg2 = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.lblPriceLeg2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxClientID = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.label3 = new System.Windows.Forms.Label();
            this.txtInstanceName = new System.Windows.Forms.TextBox();
            this.btnCreate = new Syncfusion.Windows.Forms.ButtonAdv();
            this.lblError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLeg1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSideLeg1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQtyLeg1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLeg2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSideLeg2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQtyLeg2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxClientID)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.Text = "Symbol :";
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // cbxSymbol
            // 
            this.cbxSymbol.AllowNewText = false;
            this.cbxSymbol.BeforeTouchSize = new System.Drawing.Size(236, 21);
            this.cbxSymbol.Location = new System.Drawing.Point(87, 12);
            this.cbxSymbol.Size = new System.Drawing.Size(236, 21);
            this.cbxSymbol.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.cbxSymbol.Name = "cbxSymbol";
            this.cbxSymbol.TabIndex = 1;
            this.cbxSymbol.SelectedIndexChanged += new System.EventHandler(this.OnSymbolSelectedIndexChanged);
            // 
            // labelLeg1
            // 
            this.labelLeg1.AutoSize = true;
            this.labelLeg1.Location = new System.Drawing.Point(12, 44);
            this.labelLeg1.Size = new System.Drawing.Size(60, 13);
            this.labelLeg1.Text = "Leg 1 :";
            this.labelLeg1.Name = "labelLeg1";
            this.labelLeg1.TabIndex = 2;
            // 
            // cbxLeg1
            // 
            this.cbxLeg1.AllowNewText = false;
            this.cbxLeg1.BeforeTouchSize = new System.Drawing.Size(236, 21);
            this.cbxLeg1.Location = new System.Drawing.Point(87, 40);
            this.cbxLeg1.Size = new System.Drawing.Size(236, 21);
            this.cbxLeg1.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.cbxLeg1.Name = "cbxLeg1";
            this.cbxLeg1.TabIndex = 3;
            this.cbxLeg1.SelectedIndexChanged += new System.EventHandler(this.OnLegOrClientChanged);
            // 
            // labelSideLeg1
            // 
            this.labelSideLeg1.AutoSize = true;
            this.labelSideLeg1.Location = new System.Drawing.Point(12, 72);
            this.labelSideLeg1.Size = new System.Drawing.Size(60, 13);
            this.labelSideLeg1.Text = "Side :";
            this.labelSideLeg1.Name = "labelSideLeg1";
            this.labelSideLeg1.TabIndex = 4;
            // 
            // cbxSideLeg1
            // 
            this.cbxSideLeg1.AllowNewText = false;
            this.cbxSideLeg1.BeforeTouchSize = new System.Drawing.Size(60, 21);
            this.cbxSideLeg1.Location = new System.Drawing.Point(87, 68);
            this.cbxSideLeg1.Size = new System.Drawing.Size(60, 21);
            this.cbxSideLeg1.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.cbxSideLeg1.Name = "cbxSideLeg1";
            this.cbxSideLeg1.TabIndex = 5;
            // 
            // labelQtyLeg1
            // 
            this.labelQtyLeg1.AutoSize = true;
            this.labelQtyLeg1.Location = new System.Drawing.Point(155, 72);
            this.labelQtyLeg1.Size = new System.Drawing.Size(35, 13);
            this.labelQtyLeg1.Text = "Lots :";
            this.labelQtyLeg1.Name = "labelQtyLeg1";
            this.labelQtyLeg1.TabIndex = 6;
            // 
            // nudQtyLeg1
            // 
            this.nudQtyLeg1.BeforeTouchSize = new System.Drawing.Size(55, 22);
            this.nudQtyLeg1.Location = new System.Drawing.Point(192, 68);
            this.nudQtyLeg1.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudQtyLeg1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudQtyLeg1.Size = new System.Drawing.Size(55, 22);
            this.nudQtyLeg1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudQtyLeg1.Name = "nudQtyLeg1";
            this.nudQtyLeg1.TabIndex = 7;
            // 
            // lblPriceLeg1
            // 
            this.lblPriceLeg1.AutoSize = true;
            this.lblPriceLeg1.Location = new System.Drawing.Point(255, 72);
            this.lblPriceLeg1.Size = new System.Drawing.Size(40, 13);
            this.lblPriceLeg1.Text = "-";
            this.lblPriceLeg1.Name = "lblPriceLeg1";
            this.lblPriceLeg1.TabIndex = 8;
            // 
            // labelLeg2
            // 
            this.labelLeg2.AutoSize = true;
            this.labelLeg2.Location = new System.Drawing.Point(12, 100);
            this.labelLeg2.Size = new System.Drawing.Size(60, 13);
            this.labelLeg2.Text = "Leg 2 :";
            this.labelLeg2.Name = "labelLeg2";
            this.labelLeg2.TabIndex = 9;
            // 
            // cbxLeg2
            // 
            this.cbxLeg2.AllowNewText = false;
            this.cbxLeg2.BeforeTouchSize = new System.Drawing.Size(236, 21);
            this.cbxLeg2.Location = new System.Drawing.Point(87, 96);
            this.cbxLeg2.Size = new System.Drawing.Size(236, 21);
            this.cbxLeg2.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.cbxLeg2.Name = "cbxLeg2";
            this.cbxLeg2.TabIndex = 10;
            this.cbxLeg2.SelectedIndexChanged += new System.EventHandler(this.OnLegOrClientChanged);
            // 
            // labelSideLeg2
            // 
            this.labelSideLeg2.AutoSize = true;
            this.labelSideLeg2.Location = new System.Drawing.Point(12, 128);
            this.labelSideLeg2.Size = new System.Drawing.Size(60, 13);
            this.labelSideLeg2.Text = "Side :";
            this.labelSideLeg2.Name = "labelSideLeg2";
            this.labelSideLeg2.TabIndex = 11;
            // 
            // cbxSideLeg2
            // 
            this.cbxSideLeg2.AllowNewText = false;
            this.cbxSideLeg2.BeforeTouchSize = new System.Drawing.Size(60, 21);
            this.cbxSideLeg2.Location = new System.Drawing.Point(87, 124);
            this.cbxSideLeg2.Size = new System.Drawing.Size(60, 21);
            this.cbxSideLeg2.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.cbxSideLeg2.Name = "cbxSideLeg2";
            this.cbxSideLeg2.TabIndex = 12;
            // 
            // labelQtyLeg2
            // 
            this.labelQtyLeg2.AutoSize = true;
            this.labelQtyLeg2.Location = new System.Drawing.Point(155, 128);
            this.labelQtyLeg2.Size = new System.Drawing.Size(35, 13);
            this.labelQtyLeg2.Text = "Lots :";
            this.labelQtyLeg2.Name = "labelQtyLeg2";
            this.labelQtyLeg2.TabIndex = 13;
            // 
            // nudQtyLeg2
            // 
            this.nudQtyLeg2.BeforeTouchSize = new System.Drawing.Size(55, 22);
            this.nudQtyLeg2.Location = new System.Drawing.Point(192, 124);
            this.nudQtyLeg2.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudQtyLeg2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudQtyLeg2.Size = new System.Drawing.Size(55, 22);
            this.nudQtyLeg2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudQtyLeg2.Name = "nudQtyLeg2";
            this.nudQtyLeg2.TabIndex = 14;
            // 
            // lblPriceLeg2
            // 
            this.lblPriceLeg2.AutoSize = true;
            this.lblPriceLeg2.Location = new System.Drawing.Point(255, 128);
            this.lblPriceLeg2.Size = new System.Drawing.Size(40, 13);
            this.lblPriceLeg2.Text = "-";
            this.lblPriceLeg2.Name = "lblPriceLeg2";
            this.lblPriceLeg2.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 156);
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.Text = "Client ID :";
            this.label2.Name = "label2";
            this.label2.TabIndex = 16;
            // 
            // cbxClientID
            // 
            this.cbxClientID.BeforeTouchSize = new System.Drawing.Size(128, 21);
            this.cbxClientID.Location = new System.Drawing.Point(87, 152);
            this.cbxClientID.Size = new System.Drawing.Size(128, 21);
            this.cbxClientID.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.cbxClientID.Name = "cbxClientID";
            this.cbxClientID.TabIndex = 17;
            this.cbxClientID.SelectedIndexChanged += new System.EventHandler(this.OnLegOrClientChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 184);
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.Text = "Name :";
            this.label3.Name = "label3";
            this.label3.TabIndex = 18;
            // 
            // txtInstanceName
            // 
            this.txtInstanceName.Location = new System.Drawing.Point(87, 180);
            this.txtInstanceName.Size = new System.Drawing.Size(236, 22);
            this.txtInstanceName.Name = "txtInstanceName";
            this.txtInstanceName.TabIndex = 19;
            // 
            // btnCreate
            // 
            this.btnCreate.BeforeTouchSize = new System.Drawing.Size(52, 22);
            this.btnCreate.IsBackStageButton = false;
            this.btnCreate.Location = new System.Drawing.Point(271, 210);
            this.btnCreate.Size = new System.Drawing.Size(52, 22);
            this.btnCreate.Text = "&Create";
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.TabIndex = 20;
            this.btnCreate.Click += new System.EventHandler(this.OnButtonCreateClicked);
            // 
            // lblError
            // 
            this.lblError.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(0, 240);
            this.lblError.Size = new System.Drawing.Size(335, 36);
            this.lblError.Text = "<Error Text>";
            this.lblError.Visible = false;
            this.lblError.Name = "lblError";
            this.lblError.TabIndex = 21;
            // 
            // StrategyCreationForm
            // 
            this.AcceptButton = this.btnCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 276);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxSymbol);
            this.Controls.Add(this.labelLeg1);
            this.Controls.Add(this.cbxLeg1);
            this.Controls.Add(this.labelSideLeg1);
            this.Controls.Add(this.cbxSideLeg1);
            this.Controls.Add(this.labelQtyLeg1);
            this.Controls.Add(this.nudQtyLeg1);
            this.Controls.Add(this.lblPriceLeg1);
            this.Controls.Add(this.labelLeg2);
            this.Controls.Add(this.cbxLeg2);
            this.Controls.Add(this.labelSideLeg2);
            this.Controls.Add(this.cbxSideLeg2);
            this.Controls.Add(this.labelQtyLeg2);
            this.Controls.Add(this.nudQtyLeg2);
            this.Controls.Add(this.lblPriceLeg2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbxClientID);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtInstanceName);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.lblError);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StrategyCreationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Instance Creation";
            ((System.ComponentModel.ISupportInitialize)(this.cbxSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLeg1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSideLeg1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQtyLeg1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLeg2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSideLeg2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQtyLeg2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxClientID)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxSymbol;
        private System.Windows.Forms.Label labelLeg1;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxLeg1;
        private System.Windows.Forms.Label labelSideLeg1;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxSideLeg1;
        private System.Windows.Forms.Label labelQtyLeg1;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt nudQtyLeg1;
        private System.Windows.Forms.Label lblPriceLeg1;
        private System.Windows.Forms.Label labelLeg2;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxLeg2;
        private System.Windows.Forms.Label labelSideLeg2;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxSideLeg2;
        private System.Windows.Forms.Label labelQtyLeg2;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt nudQtyLeg2;
        private System.Windows.Forms.Label lblPriceLeg2;
        private System.Windows.Forms.Label label2;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxClientID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInstanceName;
        private Syncfusion.Windows.Forms.ButtonAdv btnCreate;
        private System.Windows.Forms.Label lblError;
    }
}
