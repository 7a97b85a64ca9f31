namespace OtcStrategy.Forms
{
    partial class OTCUI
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OTCUI));
            this.lblEntrySide = new System.Windows.Forms.Label();
            this.totalQtytxt = new System.Windows.Forms.TextBox();
            this.sideCombo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.sliceQtytxt = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.timeOuttxt = new System.Windows.Forms.TextBox();
            this.placeOrderBtn = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxSegment = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxExchange = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxSymbol = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxExpiry = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxOptionType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxStrikePrice = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tickSizeTxt = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.upperLimit = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.lowerLimit = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblClientID = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLTP = new System.Windows.Forms.TextBox();
            this.comboBoxClient = new System.Windows.Forms.ComboBox();
            this.comboBoxProdT = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEntrySide
            // 
            this.lblEntrySide.AutoSize = true;
            this.lblEntrySide.Location = new System.Drawing.Point(11, 25);
            this.lblEntrySide.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblEntrySide.Name = "lblEntrySide";
            this.lblEntrySide.Size = new System.Drawing.Size(102, 25);
            this.lblEntrySide.TabIndex = 36;
            this.lblEntrySide.Text = "Entry Side";
            this.lblEntrySide.Click += new System.EventHandler(this.label1_Click);
            // 
            // totalQtytxt
            // 
            this.totalQtytxt.Location = new System.Drawing.Point(130, 33);
            this.totalQtytxt.Margin = new System.Windows.Forms.Padding(6);
            this.totalQtytxt.Name = "totalQtytxt";
            this.totalQtytxt.Size = new System.Drawing.Size(162, 29);
            this.totalQtytxt.TabIndex = 10;
            this.totalQtytxt.TextChanged += new System.EventHandler(this.totalQtytxt_TextChanged);
            // 
            // sideCombo
            // 
            this.sideCombo.AccessibleDescription = "sideCombo";
            this.sideCombo.AccessibleName = "sideComboBox";
            this.sideCombo.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.sideCombo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.sideCombo.FormattingEnabled = true;
            this.sideCombo.Items.AddRange(new object[] {
            "BUY",
            "SELL"});
            this.sideCombo.Location = new System.Drawing.Point(123, 22);
            this.sideCombo.Margin = new System.Windows.Forms.Padding(6);
            this.sideCombo.Name = "sideCombo";
            this.sideCombo.Size = new System.Drawing.Size(162, 32);
            this.sideCombo.TabIndex = 1;
            this.sideCombo.Text = "Select Side ...";
            this.sideCombo.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(318, 35);
            this.label3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 25);
            this.label3.TabIndex = 38;
            this.label3.Text = "Slice Qty";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // sliceQtytxt
            // 
            this.sliceQtytxt.Location = new System.Drawing.Point(415, 33);
            this.sliceQtytxt.Margin = new System.Windows.Forms.Padding(6);
            this.sliceQtytxt.Name = "sliceQtytxt";
            this.sliceQtytxt.Size = new System.Drawing.Size(162, 29);
            this.sliceQtytxt.TabIndex = 11;
            this.sliceQtytxt.TextChanged += new System.EventHandler(this.sliceQtytxt_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(588, 36);
            this.label4.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(93, 25);
            this.label4.TabIndex = 39;
            this.label4.Text = "Time Out";
            // 
            // timeOuttxt
            // 
            this.timeOuttxt.Location = new System.Drawing.Point(690, 34);
            this.timeOuttxt.Margin = new System.Windows.Forms.Padding(6);
            this.timeOuttxt.Name = "timeOuttxt";
            this.timeOuttxt.Size = new System.Drawing.Size(162, 29);
            this.timeOuttxt.TabIndex = 12;
            this.timeOuttxt.TextChanged += new System.EventHandler(this.timeOuttxt_TextChanged);
            // 
            // placeOrderBtn
            // 
            this.placeOrderBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.placeOrderBtn.Location = new System.Drawing.Point(1288, 54);
            this.placeOrderBtn.Margin = new System.Windows.Forms.Padding(6);
            this.placeOrderBtn.Name = "placeOrderBtn";
            this.placeOrderBtn.Size = new System.Drawing.Size(165, 46);
            this.placeOrderBtn.TabIndex = 16;
            this.placeOrderBtn.Text = "Run";
            this.placeOrderBtn.UseVisualStyleBackColor = true;
            this.placeOrderBtn.Click += new System.EventHandler(this.placeOrderBtn_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(263, 31);
            this.label5.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(91, 25);
            this.label5.TabIndex = 31;
            this.label5.Text = "Segment";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // comboBoxSegment
            // 
            this.comboBoxSegment.FormattingEnabled = true;
            this.comboBoxSegment.Location = new System.Drawing.Point(356, 27);
            this.comboBoxSegment.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxSegment.Name = "comboBoxSegment";
            this.comboBoxSegment.Size = new System.Drawing.Size(92, 32);
            this.comboBoxSegment.TabIndex = 5;
            this.comboBoxSegment.SelectedIndexChanged += new System.EventHandler(this.segmentCombo_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 32);
            this.label6.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 25);
            this.label6.TabIndex = 30;
            this.label6.Text = "Exchange";
            // 
            // comboBoxExchange
            // 
            this.comboBoxExchange.FormattingEnabled = true;
            this.comboBoxExchange.Items.AddRange(new object[] {
            "NSECM",
            "NSEFO"});
            this.comboBoxExchange.Location = new System.Drawing.Point(120, 28);
            this.comboBoxExchange.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxExchange.Name = "comboBoxExchange";
            this.comboBoxExchange.Size = new System.Drawing.Size(131, 32);
            this.comboBoxExchange.TabIndex = 4;
            this.comboBoxExchange.SelectedIndexChanged += new System.EventHandler(this.comboBoxExchange_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(460, 29);
            this.label7.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 25);
            this.label7.TabIndex = 32;
            this.label7.Text = "Symbol";
            // 
            // comboBoxSymbol
            // 
            this.comboBoxSymbol.FormattingEnabled = true;
            this.comboBoxSymbol.Location = new System.Drawing.Point(547, 27);
            this.comboBoxSymbol.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxSymbol.Name = "comboBoxSymbol";
            this.comboBoxSymbol.Size = new System.Drawing.Size(187, 32);
            this.comboBoxSymbol.TabIndex = 6;
            this.comboBoxSymbol.SelectedIndexChanged += new System.EventHandler(this.comboBoxSymbol_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(749, 29);
            this.label8.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 25);
            this.label8.TabIndex = 33;
            this.label8.Text = "Expiry Date";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // comboBoxExpiry
            // 
            this.comboBoxExpiry.FormattingEnabled = true;
            this.comboBoxExpiry.Location = new System.Drawing.Point(872, 27);
            this.comboBoxExpiry.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxExpiry.Name = "comboBoxExpiry";
            this.comboBoxExpiry.Size = new System.Drawing.Size(165, 32);
            this.comboBoxExpiry.TabIndex = 7;
            this.comboBoxExpiry.SelectedIndexChanged += new System.EventHandler(this.comboBoxExpiry_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(1049, 30);
            this.label9.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 25);
            this.label9.TabIndex = 34;
            this.label9.Text = "Option Type";
            // 
            // comboBoxOptionType
            // 
            this.comboBoxOptionType.FormattingEnabled = true;
            this.comboBoxOptionType.Location = new System.Drawing.Point(1178, 27);
            this.comboBoxOptionType.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxOptionType.Name = "comboBoxOptionType";
            this.comboBoxOptionType.Size = new System.Drawing.Size(78, 32);
            this.comboBoxOptionType.TabIndex = 8;
            this.comboBoxOptionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxOptionType_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(1266, 31);
            this.label10.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(111, 25);
            this.label10.TabIndex = 35;
            this.label10.Text = "Strike Price";
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // comboBoxStrikePrice
            // 
            this.comboBoxStrikePrice.FormattingEnabled = true;
            this.comboBoxStrikePrice.Location = new System.Drawing.Point(1385, 28);
            this.comboBoxStrikePrice.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxStrikePrice.Name = "comboBoxStrikePrice";
            this.comboBoxStrikePrice.Size = new System.Drawing.Size(162, 32);
            this.comboBoxStrikePrice.TabIndex = 9;
            this.comboBoxStrikePrice.SelectedIndexChanged += new System.EventHandler(this.comboBoxStrikePrice_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(865, 33);
            this.label11.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(114, 25);
            this.label11.TabIndex = 40;
            this.label11.Text = "BiddingTick";
            // 
            // tickSizeTxt
            // 
            this.tickSizeTxt.Location = new System.Drawing.Point(990, 30);
            this.tickSizeTxt.Margin = new System.Windows.Forms.Padding(6);
            this.tickSizeTxt.Name = "tickSizeTxt";
            this.tickSizeTxt.Size = new System.Drawing.Size(162, 29);
            this.tickSizeTxt.TabIndex = 13;
            this.tickSizeTxt.TextChanged += new System.EventHandler(this.tickSizeTxt_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 78);
            this.label12.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(110, 25);
            this.label12.TabIndex = 41;
            this.label12.Text = "Upper Limit";
            // 
            // upperLimit
            // 
            this.upperLimit.Location = new System.Drawing.Point(130, 74);
            this.upperLimit.Margin = new System.Windows.Forms.Padding(6);
            this.upperLimit.Name = "upperLimit";
            this.upperLimit.Size = new System.Drawing.Size(162, 29);
            this.upperLimit.TabIndex = 14;
            this.upperLimit.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(299, 75);
            this.label13.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(110, 25);
            this.label13.TabIndex = 42;
            this.label13.Text = "Lower Limit";
            // 
            // lowerLimit
            // 
            this.lowerLimit.Location = new System.Drawing.Point(415, 72);
            this.lowerLimit.Margin = new System.Windows.Forms.Padding(6);
            this.lowerLimit.Name = "lowerLimit";
            this.lowerLimit.Size = new System.Drawing.Size(162, 29);
            this.lowerLimit.TabIndex = 15;
            this.lowerLimit.TextChanged += new System.EventHandler(this.lowerLimit_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 33);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 25);
            this.label2.TabIndex = 37;
            this.label2.Text = "Total Qty";
            // 
            // lblClientID
            // 
            this.lblClientID.AutoSize = true;
            this.lblClientID.Location = new System.Drawing.Point(630, 24);
            this.lblClientID.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblClientID.Name = "lblClientID";
            this.lblClientID.Size = new System.Drawing.Size(87, 25);
            this.lblClientID.TabIndex = 43;
            this.lblClientID.Text = "ClientID:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(928, 20);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 25);
            this.label1.TabIndex = 44;
            this.label1.Text = "Current LTP:";
            // 
            // txtLTP
            // 
            this.txtLTP.BackColor = System.Drawing.Color.Black;
            this.txtLTP.ForeColor = System.Drawing.Color.Yellow;
            this.txtLTP.Location = new System.Drawing.Point(1083, 20);
            this.txtLTP.Margin = new System.Windows.Forms.Padding(6);
            this.txtLTP.Name = "txtLTP";
            this.txtLTP.Size = new System.Drawing.Size(160, 29);
            this.txtLTP.TabIndex = 45;
            this.txtLTP.Text = "0";
            this.txtLTP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // comboBoxClient
            // 
            this.comboBoxClient.FormattingEnabled = true;
            this.comboBoxClient.Location = new System.Drawing.Point(726, 20);
            this.comboBoxClient.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxClient.Name = "comboBoxClient";
            this.comboBoxClient.Size = new System.Drawing.Size(162, 32);
            this.comboBoxClient.TabIndex = 3;
            // 
            // comboBoxProdT
            // 
            this.comboBoxProdT.FormattingEnabled = true;
            this.comboBoxProdT.Items.AddRange(new object[] {
            "NRML",
            "MIS"});
            this.comboBoxProdT.Location = new System.Drawing.Point(431, 22);
            this.comboBoxProdT.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxProdT.Name = "comboBoxProdT";
            this.comboBoxProdT.Size = new System.Drawing.Size(187, 32);
            this.comboBoxProdT.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(300, 25);
            this.label14.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(124, 25);
            this.label14.TabIndex = 48;
            this.label14.Text = "ProductType";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.comboBoxSegment);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.comboBoxExchange);
            this.panel1.Controls.Add(this.comboBoxSymbol);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.comboBoxExpiry);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.comboBoxOptionType);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.comboBoxStrikePrice);
            this.panel1.Location = new System.Drawing.Point(12, 93);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1561, 86);
            this.panel1.TabIndex = 49;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(53, 80);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(121, 25);
            this.label15.TabIndex = 0;
            this.label15.Text = "Scrip Details";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.totalQtytxt);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.sliceQtytxt);
            this.panel2.Controls.Add(this.timeOuttxt);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.tickSizeTxt);
            this.panel2.Controls.Add(this.lowerLimit);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.placeOrderBtn);
            this.panel2.Controls.Add(this.upperLimit);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Location = new System.Drawing.Point(11, 204);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1562, 131);
            this.panel2.TabIndex = 50;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(100, 192);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(174, 25);
            this.label16.TabIndex = 51;
            this.label16.Text = "Execution Settings";
            // 
            // OTCUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1603, 376);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.comboBoxProdT);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.comboBoxClient);
            this.Controls.Add(this.txtLTP);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblClientID);
            this.Controls.Add(this.sideCombo);
            this.Controls.Add(this.lblEntrySide);
            this.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "OTCUI";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Order Slicer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InitializeForm_FormClosing);
            this.Load += new System.EventHandler(this.OTCUI_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblEntrySide;
        private System.Windows.Forms.TextBox totalQtytxt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox sliceQtytxt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox timeOuttxt;
        private System.Windows.Forms.Button placeOrderBtn;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxSegment;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxExchange;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxSymbol;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxExpiry;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxOptionType;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxStrikePrice;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tickSizeTxt;
        public System.Windows.Forms.ComboBox sideCombo;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox upperLimit;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox lowerLimit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblClientID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLTP;
        private System.Windows.Forms.ComboBox comboBoxClient;
        private System.Windows.Forms.ComboBox comboBoxProdT;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label16;
    }
}
