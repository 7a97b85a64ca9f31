namespace CYTEVIO.Blitz.Strategy.Plugins.CashFuturesX1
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
            btnCreate = new System.Windows.Forms.Button();
            txtInstanceName = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            lblError = new System.Windows.Forms.Label();
            cbxInstrument = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            label6 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            cbxClientID = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            ((System.ComponentModel.ISupportInitialize)cbxInstrument).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbxClientID).BeginInit();
            SuspendLayout();
            // 
            // btnCreate
            // 
            btnCreate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCreate.Location = new System.Drawing.Point(271, 74);
            btnCreate.Name = "btnCreate";
            btnCreate.Size = new System.Drawing.Size(52, 22);
            btnCreate.TabIndex = 3;
            btnCreate.Text = "&Create";
            btnCreate.UseVisualStyleBackColor = true;
            btnCreate.Click += OnButtonCreateClicked;
            // 
            // txtInstanceName
            // 
            txtInstanceName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtInstanceName.Location = new System.Drawing.Point(87, 74);
            txtInstanceName.Name = "txtInstanceName";
            txtInstanceName.Size = new System.Drawing.Size(174, 22);
            txtInstanceName.TabIndex = 2;
            // 
            // label3
            // 
            label3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 77);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(42, 13);
            label3.TabIndex = 9;
            label3.Text = "Name :";
            // 
            // lblError
            // 
            lblError.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblError.ForeColor = System.Drawing.Color.Red;
            lblError.Location = new System.Drawing.Point(0, 99);
            lblError.Name = "lblError";
            lblError.Size = new System.Drawing.Size(331, 23);
            lblError.TabIndex = 10;
            lblError.Text = "<Error Text>";
            lblError.Visible = false;
            // 
            // cbxInstrument
            // 
            cbxInstrument.AllowNewText = false;
            cbxInstrument.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cbxInstrument.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            cbxInstrument.BeforeTouchSize = new System.Drawing.Size(236, 21);
            cbxInstrument.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cbxInstrument.Location = new System.Drawing.Point(87, 12);
            cbxInstrument.Name = "cbxInstrument";
            cbxInstrument.Office2007ColorTheme = Syncfusion.Windows.Forms.Office2007Theme.Custom;
            cbxInstrument.Size = new System.Drawing.Size(236, 21);
            cbxInstrument.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            cbxInstrument.TabIndex = 0;
            cbxInstrument.SelectedIndexChanged += OnInstrumentSelectedIndexChanged;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(12, 16);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(69, 13);
            label6.TabIndex = 14;
            label6.Text = "Instrument :";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 48);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(57, 13);
            label1.TabIndex = 15;
            label1.Text = "Client ID :";
            // 
            // cbxClientID
            // 
            cbxClientID.BeforeTouchSize = new System.Drawing.Size(128, 21);
            cbxClientID.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cbxClientID.Location = new System.Drawing.Point(87, 44);
            cbxClientID.Name = "cbxClientID";
            cbxClientID.Size = new System.Drawing.Size(128, 21);
            cbxClientID.TabIndex = 16;
            cbxClientID.SelectedIndexChanged += cbxClientID_SelectedIndexChanged;
            // 
            // StrategyCreationForm
            // 
            AcceptButton = btnCreate;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(331, 122);
            Controls.Add(cbxClientID);
            Controls.Add(label1);
            Controls.Add(cbxInstrument);
            Controls.Add(label6);
            Controls.Add(lblError);
            Controls.Add(label3);
            Controls.Add(txtInstanceName);
            Controls.Add(btnCreate);
            Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StrategyCreationForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Instance Creation";
            ((System.ComponentModel.ISupportInitialize)cbxInstrument).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbxClientID).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.TextBox txtInstanceName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblError;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxInstrument;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxClientID;
    }
}
