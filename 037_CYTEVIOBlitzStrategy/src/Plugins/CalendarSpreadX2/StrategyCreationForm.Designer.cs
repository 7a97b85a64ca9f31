namespace CYTEVIO.Blitz.Strategy.Plugins.CalendarSpreadX2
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
            this.label2 = new System.Windows.Forms.Label();
            this.cbxNear = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxFar = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxClientID = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.label5 = new System.Windows.Forms.Label();
            this.txtInstanceName = new System.Windows.Forms.TextBox();
            this.btnCreate = new System.Windows.Forms.Button();
            this.lblError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxNear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxClientID)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Symbol :";
            // 
            // cbxSymbol
            // 
            this.cbxSymbol.AllowNewText = false;
            this.cbxSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxSymbol.BeforeTouchSize = new System.Drawing.Size(236, 21);
            this.cbxSymbol.Location = new System.Drawing.Point(87, 12);
            this.cbxSymbol.Name = "cbxSymbol";
            this.cbxSymbol.Size = new System.Drawing.Size(236, 21);
            this.cbxSymbol.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.cbxSymbol.TabIndex = 0;
            this.cbxSymbol.SelectedIndexChanged += new System.EventHandler(this.OnSymbolSelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Near :";
            // 
            // cbxNear
            // 
            this.cbxNear.AllowNewText = false;
            this.cbxNear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxNear.BeforeTouchSize = new System.Drawing.Size(236, 21);
            this.cbxNear.Location = new System.Drawing.Point(87, 40);
            this.cbxNear.Name = "cbxNear";
            this.cbxNear.Size = new System.Drawing.Size(236, 21);
            this.cbxNear.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.cbxNear.TabIndex = 1;
            this.cbxNear.SelectedIndexChanged += new System.EventHandler(this.OnNearSelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Far :";
            // 
            // cbxFar
            // 
            this.cbxFar.AllowNewText = false;
            this.cbxFar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxFar.BeforeTouchSize = new System.Drawing.Size(236, 21);
            this.cbxFar.Location = new System.Drawing.Point(87, 68);
            this.cbxFar.Name = "cbxFar";
            this.cbxFar.Size = new System.Drawing.Size(236, 21);
            this.cbxFar.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.cbxFar.TabIndex = 2;
            this.cbxFar.SelectedIndexChanged += new System.EventHandler(this.OnLegOrClientChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Client ID :";
            // 
            // cbxClientID
            // 
            this.cbxClientID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxClientID.BeforeTouchSize = new System.Drawing.Size(236, 21);
            this.cbxClientID.Location = new System.Drawing.Point(87, 96);
            this.cbxClientID.Name = "cbxClientID";
            this.cbxClientID.Size = new System.Drawing.Size(236, 21);
            this.cbxClientID.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.cbxClientID.TabIndex = 3;
            this.cbxClientID.SelectedIndexChanged += new System.EventHandler(this.OnLegOrClientChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Name :";
            // 
            // txtInstanceName
            // 
            this.txtInstanceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInstanceName.Location = new System.Drawing.Point(87, 125);
            this.txtInstanceName.Name = "txtInstanceName";
            this.txtInstanceName.Size = new System.Drawing.Size(236, 22);
            this.txtInstanceName.TabIndex = 4;
            // 
            // btnCreate
            // 
            this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreate.Location = new System.Drawing.Point(271, 155);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(52, 22);
            this.btnCreate.TabIndex = 5;
            this.btnCreate.Text = "&Create";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.OnButtonCreateClicked);
            // 
            // lblError
            // 
            this.lblError.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(0, 183);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(335, 36);
            this.lblError.TabIndex = 15;
            this.lblError.Text = "<Error Text>";
            this.lblError.Visible = false;
            // 
            // StrategyCreationForm
            // 
            this.AcceptButton = this.btnCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 219);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxSymbol);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbxNear);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbxFar);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbxClientID);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtInstanceName);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.lblError);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StrategyCreationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Instance Creation";
            ((System.ComponentModel.ISupportInitialize)(this.cbxSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxNear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxClientID)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxSymbol;
        private System.Windows.Forms.Label label2;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxNear;
        private System.Windows.Forms.Label label3;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxFar;
        private System.Windows.Forms.Label label4;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbxClientID;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtInstanceName;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Label lblError;
    }
}
