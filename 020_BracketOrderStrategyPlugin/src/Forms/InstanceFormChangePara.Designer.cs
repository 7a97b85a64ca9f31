namespace CoverOrderStrategyPlugin.Forms
{
    partial class InstanceFormChangePara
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
            this.comboBoxInstrument = new System.Windows.Forms.ComboBox();
            this.comboBoxUnderlying = new System.Windows.Forms.ComboBox();
            this.comboBoxOrderType = new System.Windows.Forms.ComboBox();
            this.textBoxQty = new System.Windows.Forms.TextBox();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.textBoxTriggerPrice = new System.Windows.Forms.TextBox();
            this.textBoxStopLoss = new System.Windows.Forms.TextBox();
            this.textBoxTrailing = new System.Windows.Forms.TextBox();
            this.buttonChange = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxInstrument
            // 
            this.comboBoxInstrument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInstrument.Location = new System.Drawing.Point(15, 28);
            this.comboBoxInstrument.Name = "comboBoxInstrument";
            this.comboBoxInstrument.Size = new System.Drawing.Size(220, 21);
            this.comboBoxInstrument.TabIndex = 0;
            // 
            // comboBoxUnderlying
            // 
            this.comboBoxUnderlying.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnderlying.Location = new System.Drawing.Point(250, 28);
            this.comboBoxUnderlying.Name = "comboBoxUnderlying";
            this.comboBoxUnderlying.Size = new System.Drawing.Size(150, 21);
            this.comboBoxUnderlying.TabIndex = 1;
            // 
            // comboBoxOrderType
            // 
            this.comboBoxOrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOrderType.Items.AddRange(new object[] {
            "LIMIT",
            "MARKET",
            "STOP",
            "STOPLIMIT"});
            this.comboBoxOrderType.Location = new System.Drawing.Point(15, 80);
            this.comboBoxOrderType.Name = "comboBoxOrderType";
            this.comboBoxOrderType.Size = new System.Drawing.Size(100, 21);
            this.comboBoxOrderType.TabIndex = 2;
            // 
            // textBoxQty
            // 
            this.textBoxQty.Location = new System.Drawing.Point(130, 80);
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new System.Drawing.Size(80, 20);
            this.textBoxQty.TabIndex = 3;
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.Location = new System.Drawing.Point(225, 80);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.Size = new System.Drawing.Size(80, 20);
            this.textBoxPrice.TabIndex = 4;
            // 
            // textBoxTriggerPrice
            // 
            this.textBoxTriggerPrice.Location = new System.Drawing.Point(320, 80);
            this.textBoxTriggerPrice.Name = "textBoxTriggerPrice";
            this.textBoxTriggerPrice.Size = new System.Drawing.Size(80, 20);
            this.textBoxTriggerPrice.TabIndex = 5;
            // 
            // textBoxStopLoss
            // 
            this.textBoxStopLoss.Location = new System.Drawing.Point(15, 132);
            this.textBoxStopLoss.Name = "textBoxStopLoss";
            this.textBoxStopLoss.Size = new System.Drawing.Size(100, 20);
            this.textBoxStopLoss.TabIndex = 6;
            // 
            // textBoxTrailing
            // 
            this.textBoxTrailing.Location = new System.Drawing.Point(130, 132);
            this.textBoxTrailing.Name = "textBoxTrailing";
            this.textBoxTrailing.Size = new System.Drawing.Size(80, 20);
            this.textBoxTrailing.TabIndex = 7;
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new System.Drawing.Point(320, 130);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(80, 25);
            this.buttonChange.TabIndex = 8;
            this.buttonChange.Text = "Change";
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // InstanceFormChangePara
            // 
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(416, 170);
            this.Controls.Add(Caption("Instrument", 15, 10));
            this.Controls.Add(Caption("Underlying", 250, 10));
            this.Controls.Add(Caption("Order Type", 15, 62));
            this.Controls.Add(Caption("Lot", 130, 62));
            this.Controls.Add(Caption("Price", 225, 62));
            this.Controls.Add(Caption("Trigger Price", 320, 62));
            this.Controls.Add(Caption("Stop Loss", 15, 114));
            this.Controls.Add(Caption("Trailing", 130, 114));
            this.Controls.Add(this.comboBoxInstrument);
            this.Controls.Add(this.comboBoxUnderlying);
            this.Controls.Add(this.comboBoxOrderType);
            this.Controls.Add(this.textBoxQty);
            this.Controls.Add(this.textBoxPrice);
            this.Controls.Add(this.textBoxTriggerPrice);
            this.Controls.Add(this.textBoxStopLoss);
            this.Controls.Add(this.textBoxTrailing);
            this.Controls.Add(this.buttonChange);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "InstanceFormChangePara";
            this.Text = "Change Parameters";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static System.Windows.Forms.Label Caption(string text, int x, int y) =>
            new System.Windows.Forms.Label { Text = text, AutoSize = true, Location = new System.Drawing.Point(x, y) };

        #endregion

        private System.Windows.Forms.ComboBox comboBoxInstrument;
        private System.Windows.Forms.ComboBox comboBoxUnderlying;
        private System.Windows.Forms.ComboBox comboBoxOrderType;
        private System.Windows.Forms.TextBox textBoxQty;
        private System.Windows.Forms.TextBox textBoxPrice;
        private System.Windows.Forms.TextBox textBoxTriggerPrice;
        private System.Windows.Forms.TextBox textBoxStopLoss;
        private System.Windows.Forms.TextBox textBoxTrailing;
        private System.Windows.Forms.Button buttonChange;
    }
}
