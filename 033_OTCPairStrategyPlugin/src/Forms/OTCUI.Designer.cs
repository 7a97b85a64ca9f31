namespace OTCPairStrategyPlugin.Forms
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.placeOrderBtn = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tradeSegment = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tradeExchange = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tradeSymbol = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tradeExpiry = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tradeOptionType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tradeStrikePrice = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.upperLimit = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.lowerLimit = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblClientID = new System.Windows.Forms.Label();
            this.txtLTP = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.useIndexCheck = new System.Windows.Forms.CheckBox();
            this.lblLtpPair = new System.Windows.Forms.Label();
            this.underLineGroupBox = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.underExchange = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.underSegment = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.underSymbol = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.underExpiry = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.underOptionType = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.underStrikePrice = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbxClientID = new System.Windows.Forms.ComboBox();
            this.comboBoxProductType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tickSizeTxt = new System.Windows.Forms.NumericUpDown();
            this.timeOuttxt = new System.Windows.Forms.NumericUpDown();
            this.tradingGroupBox = new System.Windows.Forms.GroupBox();
            this.txt_portfolio = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.underLineGroupBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tickSizeTxt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeOuttxt)).BeginInit();
            this.tradingGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEntrySide
            // 
            this.lblEntrySide.AutoSize = true;
            this.lblEntrySide.ForeColor = System.Drawing.Color.Black;
            this.lblEntrySide.Location = new System.Drawing.Point(24, 25);
            this.lblEntrySide.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblEntrySide.Name = "lblEntrySide";
            this.lblEntrySide.Size = new System.Drawing.Size(82, 20);
            this.lblEntrySide.TabIndex = 36;
            this.lblEntrySide.Text = "Entry Side";
            this.lblEntrySide.Click += new System.EventHandler(this.label1_Click);
            // 
            // totalQtytxt
            // 
            this.totalQtytxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.totalQtytxt.Location = new System.Drawing.Point(161, 52);
            this.totalQtytxt.Margin = new System.Windows.Forms.Padding(5);
            this.totalQtytxt.Name = "totalQtytxt";
            this.totalQtytxt.Size = new System.Drawing.Size(111, 26);
            this.totalQtytxt.TabIndex = 18;
            this.totalQtytxt.Text = "1";
            this.totalQtytxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.totalQtytxt.TextChanged += new System.EventHandler(this.totalQtytxt_TextChanged);
            // 
            // sideCombo
            // 
            this.sideCombo.AccessibleDescription = "sideCombo";
            this.sideCombo.AccessibleName = "sideComboBox";
            this.sideCombo.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.sideCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sideCombo.FormattingEnabled = true;
            this.sideCombo.Items.AddRange(new object[] {
            "BUY",
            "SELL"});
            this.sideCombo.Location = new System.Drawing.Point(28, 48);
            this.sideCombo.Margin = new System.Windows.Forms.Padding(5);
            this.sideCombo.Name = "sideCombo";
            this.sideCombo.Size = new System.Drawing.Size(115, 28);
            this.sideCombo.TabIndex = 17;
            this.sideCombo.Text = "Select Side ...";
            this.sideCombo.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(288, 25);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 20);
            this.label3.TabIndex = 38;
            this.label3.Text = "Slice Qty";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // sliceQtytxt
            // 
            this.sliceQtytxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sliceQtytxt.Location = new System.Drawing.Point(293, 52);
            this.sliceQtytxt.Margin = new System.Windows.Forms.Padding(5);
            this.sliceQtytxt.Name = "sliceQtytxt";
            this.sliceQtytxt.Size = new System.Drawing.Size(111, 26);
            this.sliceQtytxt.TabIndex = 19;
            this.sliceQtytxt.Text = "1";
            this.sliceQtytxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.sliceQtytxt.TextChanged += new System.EventHandler(this.sliceQtytxt_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(413, 25);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(115, 20);
            this.label4.TabIndex = 39;
            this.label4.Text = "Time Out (Sec)";
            // 
            // placeOrderBtn
            // 
            this.placeOrderBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.placeOrderBtn.Location = new System.Drawing.Point(684, 122);
            this.placeOrderBtn.Margin = new System.Windows.Forms.Padding(5);
            this.placeOrderBtn.Name = "placeOrderBtn";
            this.placeOrderBtn.Size = new System.Drawing.Size(113, 33);
            this.placeOrderBtn.TabIndex = 26;
            this.placeOrderBtn.Text = "Load";
            this.placeOrderBtn.UseVisualStyleBackColor = true;
            this.placeOrderBtn.Click += new System.EventHandler(this.placeOrderBtn_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(141, 25);
            this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 20);
            this.label5.TabIndex = 31;
            this.label5.Text = "Segment";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // tradeSegment
            // 
            this.tradeSegment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tradeSegment.FormattingEnabled = true;
            this.tradeSegment.Location = new System.Drawing.Point(145, 48);
            this.tradeSegment.Margin = new System.Windows.Forms.Padding(5);
            this.tradeSegment.Name = "tradeSegment";
            this.tradeSegment.Size = new System.Drawing.Size(107, 28);
            this.tradeSegment.TabIndex = 11;
            this.tradeSegment.SelectedIndexChanged += new System.EventHandler(this.tradeSegmentCombo_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(24, 25);
            this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 20);
            this.label6.TabIndex = 30;
            this.label6.Text = "Exchange";
            // 
            // tradeExchange
            // 
            this.tradeExchange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tradeExchange.FormattingEnabled = true;
            this.tradeExchange.Items.AddRange(new object[] {
            "NSECM",
            "NSECD",
            "NSEFO",
            "MCXFO",
            "NCDEX",
            "BSECM",
            "BSECD",
            "BSEFO"});
            this.tradeExchange.Location = new System.Drawing.Point(28, 48);
            this.tradeExchange.Margin = new System.Windows.Forms.Padding(5);
            this.tradeExchange.Name = "tradeExchange";
            this.tradeExchange.Size = new System.Drawing.Size(97, 28);
            this.tradeExchange.TabIndex = 10;
            this.tradeExchange.SelectedIndexChanged += new System.EventHandler(this.tradeExchange_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(264, 25);
            this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 20);
            this.label7.TabIndex = 32;
            this.label7.Text = "Symbol";
            // 
            // tradeSymbol
            // 
            this.tradeSymbol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tradeSymbol.FormattingEnabled = true;
            this.tradeSymbol.Location = new System.Drawing.Point(264, 48);
            this.tradeSymbol.Margin = new System.Windows.Forms.Padding(5);
            this.tradeSymbol.Name = "tradeSymbol";
            this.tradeSymbol.Size = new System.Drawing.Size(154, 28);
            this.tradeSymbol.TabIndex = 12;
            this.tradeSymbol.SelectedIndexChanged += new System.EventHandler(this.tradeSymbol_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(429, 25);
            this.label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 20);
            this.label8.TabIndex = 33;
            this.label8.Text = "Expiry Date";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // tradeExpiry
            // 
            this.tradeExpiry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tradeExpiry.FormattingEnabled = true;
            this.tradeExpiry.Location = new System.Drawing.Point(433, 48);
            this.tradeExpiry.Margin = new System.Windows.Forms.Padding(5);
            this.tradeExpiry.Name = "tradeExpiry";
            this.tradeExpiry.Size = new System.Drawing.Size(133, 28);
            this.tradeExpiry.TabIndex = 13;
            this.tradeExpiry.SelectedIndexChanged += new System.EventHandler(this.tradeExpiry_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(577, 25);
            this.label9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(94, 20);
            this.label9.TabIndex = 34;
            this.label9.Text = "Option Type";
            // 
            // tradeOptionType
            // 
            this.tradeOptionType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tradeOptionType.FormattingEnabled = true;
            this.tradeOptionType.Location = new System.Drawing.Point(582, 48);
            this.tradeOptionType.Margin = new System.Windows.Forms.Padding(5);
            this.tradeOptionType.Name = "tradeOptionType";
            this.tradeOptionType.Size = new System.Drawing.Size(91, 28);
            this.tradeOptionType.TabIndex = 14;
            this.tradeOptionType.SelectedIndexChanged += new System.EventHandler(this.tradeOptionType_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(684, 25);
            this.label10.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 20);
            this.label10.TabIndex = 35;
            this.label10.Text = "Strike Price";
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // tradeStrikePrice
            // 
            this.tradeStrikePrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tradeStrikePrice.FormattingEnabled = true;
            this.tradeStrikePrice.Location = new System.Drawing.Point(689, 48);
            this.tradeStrikePrice.Margin = new System.Windows.Forms.Padding(5);
            this.tradeStrikePrice.Name = "tradeStrikePrice";
            this.tradeStrikePrice.Size = new System.Drawing.Size(118, 28);
            this.tradeStrikePrice.TabIndex = 15;
            this.tradeStrikePrice.SelectedIndexChanged += new System.EventHandler(this.tradeStrikePrice_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(28, 100);
            this.label11.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(94, 20);
            this.label11.TabIndex = 40;
            this.label11.Text = "Bidding Tick";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(685, 25);
            this.label12.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(90, 20);
            this.label12.TabIndex = 41;
            this.label12.Text = "Upper Limit";
            // 
            // upperLimit
            // 
            this.upperLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.upperLimit.Location = new System.Drawing.Point(684, 52);
            this.upperLimit.Margin = new System.Windows.Forms.Padding(5);
            this.upperLimit.Name = "upperLimit";
            this.upperLimit.Size = new System.Drawing.Size(111, 26);
            this.upperLimit.TabIndex = 22;
            this.upperLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.upperLimit.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(546, 27);
            this.label13.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(89, 20);
            this.label13.TabIndex = 42;
            this.label13.Text = "Lower Limit";
            // 
            // lowerLimit
            // 
            this.lowerLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lowerLimit.Location = new System.Drawing.Point(550, 52);
            this.lowerLimit.Margin = new System.Windows.Forms.Padding(5);
            this.lowerLimit.Name = "lowerLimit";
            this.lowerLimit.Size = new System.Drawing.Size(111, 26);
            this.lowerLimit.TabIndex = 21;
            this.lowerLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.lowerLimit.TextChanged += new System.EventHandler(this.lowerLimit_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(161, 25);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 20);
            this.label2.TabIndex = 37;
            this.label2.Text = "Total Qty";
            // 
            // lblClientID
            // 
            this.lblClientID.AutoSize = true;
            this.lblClientID.ForeColor = System.Drawing.Color.Black;
            this.lblClientID.Location = new System.Drawing.Point(161, 100);
            this.lblClientID.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblClientID.Name = "lblClientID";
            this.lblClientID.Size = new System.Drawing.Size(70, 20);
            this.lblClientID.TabIndex = 43;
            this.lblClientID.Text = "ClientID:";
            // 
            // txtLTP
            // 
            this.txtLTP.BackColor = System.Drawing.Color.Black;
            this.txtLTP.ForeColor = System.Drawing.Color.Yellow;
            this.txtLTP.Location = new System.Drawing.Point(738, 18);
            this.txtLTP.Margin = new System.Windows.Forms.Padding(5);
            this.txtLTP.Name = "txtLTP";
            this.txtLTP.Size = new System.Drawing.Size(99, 26);
            this.txtLTP.TabIndex = 45;
            this.txtLTP.Text = "0";
            this.txtLTP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.useIndexCheck);
            this.panel1.Controls.Add(this.lblLtpPair);
            this.panel1.Controls.Add(this.underLineGroupBox);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.tradingGroupBox);
            this.panel1.Controls.Add(this.txtLTP);
            this.panel1.Controls.Add(this.txt_portfolio);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Location = new System.Drawing.Point(5, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(858, 492);
            this.panel1.TabIndex = 46;
            // 
            // useIndexCheck
            // 
            this.useIndexCheck.AutoSize = true;
            this.useIndexCheck.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.useIndexCheck.Location = new System.Drawing.Point(477, 22);
            this.useIndexCheck.Name = "useIndexCheck";
            this.useIndexCheck.Size = new System.Drawing.Size(107, 24);
            this.useIndexCheck.TabIndex = 2;
            this.useIndexCheck.Text = "Use Index";
            this.useIndexCheck.UseVisualStyleBackColor = true;
            this.useIndexCheck.CheckedChanged += new System.EventHandler(this.useIndexCheck_CheckedChanged);
            // 
            // lblLtpPair
            // 
            this.lblLtpPair.AutoSize = true;
            this.lblLtpPair.ForeColor = System.Drawing.Color.Black;
            this.lblLtpPair.Location = new System.Drawing.Point(620, 22);
            this.lblLtpPair.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblLtpPair.Name = "lblLtpPair";
            this.lblLtpPair.Size = new System.Drawing.Size(108, 20);
            this.lblLtpPair.TabIndex = 48;
            this.lblLtpPair.Text = "LTP (Trading):";
            this.lblLtpPair.Click += new System.EventHandler(this.lblLtpPair_Click);
            // 
            // underLineGroupBox
            // 
            this.underLineGroupBox.Controls.Add(this.label17);
            this.underLineGroupBox.Controls.Add(this.underExchange);
            this.underLineGroupBox.Controls.Add(this.label18);
            this.underLineGroupBox.Controls.Add(this.underSegment);
            this.underLineGroupBox.Controls.Add(this.label19);
            this.underLineGroupBox.Controls.Add(this.underSymbol);
            this.underLineGroupBox.Controls.Add(this.label20);
            this.underLineGroupBox.Controls.Add(this.underExpiry);
            this.underLineGroupBox.Controls.Add(this.label21);
            this.underLineGroupBox.Controls.Add(this.underOptionType);
            this.underLineGroupBox.Controls.Add(this.label22);
            this.underLineGroupBox.Controls.Add(this.underStrikePrice);
            this.underLineGroupBox.Location = new System.Drawing.Point(10, 60);
            this.underLineGroupBox.Margin = new System.Windows.Forms.Padding(5);
            this.underLineGroupBox.Name = "underLineGroupBox";
            this.underLineGroupBox.Padding = new System.Windows.Forms.Padding(5);
            this.underLineGroupBox.Size = new System.Drawing.Size(831, 108);
            this.underLineGroupBox.TabIndex = 2;
            this.underLineGroupBox.TabStop = false;
            this.underLineGroupBox.Text = "UnderLine Symbol";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(23, 25);
            this.label17.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(80, 20);
            this.label17.TabIndex = 30;
            this.label17.Text = "Exchange";
            // 
            // underExchange
            // 
            this.underExchange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.underExchange.FormattingEnabled = true;
            this.underExchange.Items.AddRange(new object[] {
            "NSECM",
            "NSECD",
            "NSEFO",
            "MCXFO",
            "NCDEX",
            "BSECD",
            "BSECM",
            "BSEFO"});
            this.underExchange.Location = new System.Drawing.Point(28, 48);
            this.underExchange.Margin = new System.Windows.Forms.Padding(5);
            this.underExchange.Name = "underExchange";
            this.underExchange.Size = new System.Drawing.Size(97, 28);
            this.underExchange.TabIndex = 3;
            this.underExchange.SelectedIndexChanged += new System.EventHandler(this.underExchange_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(141, 25);
            this.label18.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(74, 20);
            this.label18.TabIndex = 31;
            this.label18.Text = "Segment";
            // 
            // underSegment
            // 
            this.underSegment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.underSegment.FormattingEnabled = true;
            this.underSegment.Location = new System.Drawing.Point(145, 48);
            this.underSegment.Margin = new System.Windows.Forms.Padding(5);
            this.underSegment.Name = "underSegment";
            this.underSegment.Size = new System.Drawing.Size(107, 28);
            this.underSegment.TabIndex = 4;
            this.underSegment.SelectedIndexChanged += new System.EventHandler(this.underPairSegment_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(264, 25);
            this.label19.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(61, 20);
            this.label19.TabIndex = 32;
            this.label19.Text = "Symbol";
            // 
            // underSymbol
            // 
            this.underSymbol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.underSymbol.FormattingEnabled = true;
            this.underSymbol.Location = new System.Drawing.Point(264, 48);
            this.underSymbol.Margin = new System.Windows.Forms.Padding(5);
            this.underSymbol.Name = "underSymbol";
            this.underSymbol.Size = new System.Drawing.Size(154, 28);
            this.underSymbol.TabIndex = 5;
            this.underSymbol.SelectedIndexChanged += new System.EventHandler(this.underSymbol_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(429, 25);
            this.label20.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(90, 20);
            this.label20.TabIndex = 33;
            this.label20.Text = "Expiry Date";
            // 
            // underExpiry
            // 
            this.underExpiry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.underExpiry.FormattingEnabled = true;
            this.underExpiry.Location = new System.Drawing.Point(433, 48);
            this.underExpiry.Margin = new System.Windows.Forms.Padding(5);
            this.underExpiry.Name = "underExpiry";
            this.underExpiry.Size = new System.Drawing.Size(133, 28);
            this.underExpiry.TabIndex = 6;
            this.underExpiry.SelectedIndexChanged += new System.EventHandler(this.underExp_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(577, 25);
            this.label21.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(94, 20);
            this.label21.TabIndex = 34;
            this.label21.Text = "Option Type";
            // 
            // underOptionType
            // 
            this.underOptionType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.underOptionType.FormattingEnabled = true;
            this.underOptionType.Location = new System.Drawing.Point(582, 48);
            this.underOptionType.Margin = new System.Windows.Forms.Padding(5);
            this.underOptionType.Name = "underOptionType";
            this.underOptionType.Size = new System.Drawing.Size(91, 28);
            this.underOptionType.TabIndex = 7;
            this.underOptionType.SelectedIndexChanged += new System.EventHandler(this.underOptionType_SelectedIndexChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(684, 25);
            this.label22.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(89, 20);
            this.label22.TabIndex = 35;
            this.label22.Text = "Strike Price";
            // 
            // underStrikePrice
            // 
            this.underStrikePrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.underStrikePrice.FormattingEnabled = true;
            this.underStrikePrice.Location = new System.Drawing.Point(689, 48);
            this.underStrikePrice.Margin = new System.Windows.Forms.Padding(5);
            this.underStrikePrice.Name = "underStrikePrice";
            this.underStrikePrice.Size = new System.Drawing.Size(118, 28);
            this.underStrikePrice.TabIndex = 8;
            this.underStrikePrice.SelectedIndexChanged += new System.EventHandler(this.underStrikePrice_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbxClientID);
            this.groupBox2.Controls.Add(this.comboBoxProductType);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.tickSizeTxt);
            this.groupBox2.Controls.Add(this.timeOuttxt);
            this.groupBox2.Controls.Add(this.lblEntrySide);
            this.groupBox2.Controls.Add(this.placeOrderBtn);
            this.groupBox2.Controls.Add(this.upperLimit);
            this.groupBox2.Controls.Add(this.lowerLimit);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.lblClientID);
            this.groupBox2.Controls.Add(this.sideCombo);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.totalQtytxt);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.sliceQtytxt);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(10, 292);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox2.Size = new System.Drawing.Size(829, 182);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Strategy Parameter";
            // 
            // cbxClientID
            // 
            this.cbxClientID.FormattingEnabled = true;
            this.cbxClientID.Location = new System.Drawing.Point(161, 127);
            this.cbxClientID.Margin = new System.Windows.Forms.Padding(5);
            this.cbxClientID.Name = "cbxClientID";
            this.cbxClientID.Size = new System.Drawing.Size(97, 28);
            this.cbxClientID.TabIndex = 24;
            this.cbxClientID.SelectedIndexChanged += new System.EventHandler(this.cbxClientID_SelectedIndexChanged);
            // 
            // comboBoxProductType
            // 
            this.comboBoxProductType.FormattingEnabled = true;
            this.comboBoxProductType.Items.AddRange(new object[] {
            "NRML",
            "MIS",
            "CNC"});
            this.comboBoxProductType.Location = new System.Drawing.Point(286, 127);
            this.comboBoxProductType.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxProductType.Name = "comboBoxProductType";
            this.comboBoxProductType.Size = new System.Drawing.Size(106, 28);
            this.comboBoxProductType.TabIndex = 25;
            this.comboBoxProductType.Text = "NRML";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(288, 100);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 20);
            this.label1.TabIndex = 46;
            this.label1.Text = "Product Type";
            // 
            // tickSizeTxt
            // 
            this.tickSizeTxt.Location = new System.Drawing.Point(18, 129);
            this.tickSizeTxt.Margin = new System.Windows.Forms.Padding(5);
            this.tickSizeTxt.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tickSizeTxt.Name = "tickSizeTxt";
            this.tickSizeTxt.Size = new System.Drawing.Size(125, 26);
            this.tickSizeTxt.TabIndex = 23;
            this.tickSizeTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tickSizeTxt.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.tickSizeTxt.Enter += new System.EventHandler(this.tickSizeTxt_Enter);
            // 
            // timeOuttxt
            // 
            this.timeOuttxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.timeOuttxt.Location = new System.Drawing.Point(417, 52);
            this.timeOuttxt.Margin = new System.Windows.Forms.Padding(5);
            this.timeOuttxt.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.timeOuttxt.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.timeOuttxt.Name = "timeOuttxt";
            this.timeOuttxt.Size = new System.Drawing.Size(113, 26);
            this.timeOuttxt.TabIndex = 20;
            this.timeOuttxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.timeOuttxt.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.timeOuttxt.Enter += new System.EventHandler(this.timeOuttxt_Enter);
            // 
            // tradingGroupBox
            // 
            this.tradingGroupBox.Controls.Add(this.label6);
            this.tradingGroupBox.Controls.Add(this.tradeExchange);
            this.tradingGroupBox.Controls.Add(this.label5);
            this.tradingGroupBox.Controls.Add(this.tradeSegment);
            this.tradingGroupBox.Controls.Add(this.label7);
            this.tradingGroupBox.Controls.Add(this.tradeSymbol);
            this.tradingGroupBox.Controls.Add(this.label8);
            this.tradingGroupBox.Controls.Add(this.tradeExpiry);
            this.tradingGroupBox.Controls.Add(this.label9);
            this.tradingGroupBox.Controls.Add(this.tradeOptionType);
            this.tradingGroupBox.Controls.Add(this.label10);
            this.tradingGroupBox.Controls.Add(this.tradeStrikePrice);
            this.tradingGroupBox.Location = new System.Drawing.Point(12, 178);
            this.tradingGroupBox.Margin = new System.Windows.Forms.Padding(5);
            this.tradingGroupBox.Name = "tradingGroupBox";
            this.tradingGroupBox.Padding = new System.Windows.Forms.Padding(5);
            this.tradingGroupBox.Size = new System.Drawing.Size(829, 105);
            this.tradingGroupBox.TabIndex = 9;
            this.tradingGroupBox.TabStop = false;
            this.tradingGroupBox.Text = "Trading Symbol";
            // 
            // txt_portfolio
            // 
            this.txt_portfolio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_portfolio.Location = new System.Drawing.Point(318, 20);
            this.txt_portfolio.Margin = new System.Windows.Forms.Padding(5);
            this.txt_portfolio.Name = "txt_portfolio";
            this.txt_portfolio.Size = new System.Drawing.Size(129, 26);
            this.txt_portfolio.TabIndex = 1;
            this.txt_portfolio.Text = " ";
            this.txt_portfolio.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(251, 25);
            this.label16.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(71, 20);
            this.label16.TabIndex = 2;
            this.label16.Text = "Portfolio:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label15.ForeColor = System.Drawing.Color.Blue;
            this.label15.Location = new System.Drawing.Point(111, 22);
            this.label15.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(128, 22);
            this.label15.TabIndex = 111;
            this.label15.Text = "Order Slicer Plus";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(10, 25);
            this.label14.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(91, 20);
            this.label14.TabIndex = 112;
            this.label14.Text = "Algo Name:";
            // 
            // OTCUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(864, 500);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "OTCUI";
            this.Text = "Northwind Trading Desk";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OTCUI_FormClosing);
            this.Load += new System.EventHandler(this.OTCUI_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.underLineGroupBox.ResumeLayout(false);
            this.underLineGroupBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tickSizeTxt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeOuttxt)).EndInit();
            this.tradingGroupBox.ResumeLayout(false);
            this.tradingGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
