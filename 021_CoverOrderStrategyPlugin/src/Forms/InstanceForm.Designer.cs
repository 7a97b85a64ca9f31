namespace CoverOrderStrategyPlugin.Forms
{
    partial class InstanceForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstanceForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxStrikePrice = new System.Windows.Forms.ComboBox();
            this.comboBoxExpiry = new System.Windows.Forms.ComboBox();
            this.comboBoxSegment = new System.Windows.Forms.ComboBox();
            this.labelStrikePrice = new System.Windows.Forms.Label();
            this.comboBoxSymbol = new System.Windows.Forms.ComboBox();
            this.labelOptionType = new System.Windows.Forms.Label();
            this.comboBoxOptionType = new System.Windows.Forms.ComboBox();
            this.labelPrice = new System.Windows.Forms.Label();
            this.labelQty = new System.Windows.Forms.Label();
            this.labelExchange = new System.Windows.Forms.Label();
            this.comboBoxExchange = new System.Windows.Forms.ComboBox();
            this.labelExiry = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxProductType = new System.Windows.Forms.ComboBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.textBoxQty = new System.Windows.Forms.TextBox();
            this.textBoxTriggerPrice = new System.Windows.Forms.TextBox();
            this.textBoxStopLoss = new System.Windows.Forms.TextBox();
            this.textBoxTrailing = new System.Windows.Forms.TextBox();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelStopLoss = new System.Windows.Forms.Label();
            this.labelTrailing = new System.Windows.Forms.Label();
            this.labelOrderType = new System.Windows.Forms.Label();
            this.comboBoxOrderType = new System.Windows.Forms.ComboBox();
            this.cBxClient = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxSide = new System.Windows.Forms.ComboBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtLTP = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPortfolio = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxStrikePrice);
            this.groupBox1.Controls.Add(this.comboBoxExpiry);
            this.groupBox1.Controls.Add(this.comboBoxSegment);
            this.groupBox1.Controls.Add(this.labelStrikePrice);
            this.groupBox1.Controls.Add(this.comboBoxSymbol);
            this.groupBox1.Controls.Add(this.labelOptionType);
            this.groupBox1.Controls.Add(this.comboBoxOptionType);
            this.groupBox1.Controls.Add(this.labelPrice);
            this.groupBox1.Controls.Add(this.labelQty);
            this.groupBox1.Controls.Add(this.labelExchange);
            this.groupBox1.Controls.Add(this.comboBoxExchange);
            this.groupBox1.Controls.Add(this.labelExiry);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(10, 58);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox1.Size = new System.Drawing.Size(807, 102);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Symbol";
            // 
            // comboBoxStrikePrice
            // 
            this.comboBoxStrikePrice.FormattingEnabled = true;
            this.comboBoxStrikePrice.Location = new System.Drawing.Point(666, 52);
            this.comboBoxStrikePrice.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxStrikePrice.Name = "comboBoxStrikePrice";
            this.comboBoxStrikePrice.Size = new System.Drawing.Size(106, 28);
            this.comboBoxStrikePrice.TabIndex = 7;
            this.comboBoxStrikePrice.Visible = false;
            this.comboBoxStrikePrice.SelectedIndexChanged += new System.EventHandler(this.comboBoxStrikePrice_SelectedIndexChanged);
            // 
            // comboBoxExpiry
            // 
            this.comboBoxExpiry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExpiry.FormattingEnabled = true;
            this.comboBoxExpiry.Location = new System.Drawing.Point(395, 52);
            this.comboBoxExpiry.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxExpiry.Name = "comboBoxExpiry";
            this.comboBoxExpiry.Size = new System.Drawing.Size(135, 28);
            this.comboBoxExpiry.TabIndex = 5;
            this.comboBoxExpiry.Visible = false;
            this.comboBoxExpiry.SelectedIndexChanged += new System.EventHandler(this.comboBoxExpiry_SelectedIndexChanged);
            // 
            // comboBoxSegment
            // 
            this.comboBoxSegment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSegment.FormattingEnabled = true;
            this.comboBoxSegment.Location = new System.Drawing.Point(136, 52);
            this.comboBoxSegment.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxSegment.Name = "comboBoxSegment";
            this.comboBoxSegment.Size = new System.Drawing.Size(88, 28);
            this.comboBoxSegment.TabIndex = 3;
            this.comboBoxSegment.SelectedIndexChanged += new System.EventHandler(this.comboBoxSegment_SelectedIndexChanged);
            // 
            // labelStrikePrice
            // 
            this.labelStrikePrice.AutoSize = true;
            this.labelStrikePrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStrikePrice.Location = new System.Drawing.Point(661, 27);
            this.labelStrikePrice.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelStrikePrice.Name = "labelStrikePrice";
            this.labelStrikePrice.Size = new System.Drawing.Size(96, 20);
            this.labelStrikePrice.TabIndex = 71;
            this.labelStrikePrice.Text = "Strike Price";
            this.labelStrikePrice.Visible = false;
            // 
            // comboBoxSymbol
            // 
            this.comboBoxSymbol.FormattingEnabled = true;
            this.comboBoxSymbol.Location = new System.Drawing.Point(244, 52);
            this.comboBoxSymbol.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxSymbol.Name = "comboBoxSymbol";
            this.comboBoxSymbol.Size = new System.Drawing.Size(135, 28);
            this.comboBoxSymbol.TabIndex = 4;
            this.comboBoxSymbol.SelectedIndexChanged += new System.EventHandler(this.comboBoxSymbol_SelectedIndexChanged);
            // 
            // labelOptionType
            // 
            this.labelOptionType.AutoSize = true;
            this.labelOptionType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOptionType.Location = new System.Drawing.Point(540, 27);
            this.labelOptionType.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelOptionType.Name = "labelOptionType";
            this.labelOptionType.Size = new System.Drawing.Size(99, 20);
            this.labelOptionType.TabIndex = 72;
            this.labelOptionType.Text = "Option Type";
            this.labelOptionType.Visible = false;
            // 
            // comboBoxOptionType
            // 
            this.comboBoxOptionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOptionType.FormattingEnabled = true;
            this.comboBoxOptionType.Location = new System.Drawing.Point(545, 52);
            this.comboBoxOptionType.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxOptionType.Name = "comboBoxOptionType";
            this.comboBoxOptionType.Size = new System.Drawing.Size(106, 28);
            this.comboBoxOptionType.TabIndex = 6;
            this.comboBoxOptionType.Visible = false;
            this.comboBoxOptionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxOptionType_SelectedIndexChanged);
            // 
            // labelPrice
            // 
            this.labelPrice.AutoSize = true;
            this.labelPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPrice.Location = new System.Drawing.Point(132, 27);
            this.labelPrice.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new System.Drawing.Size(75, 20);
            this.labelPrice.TabIndex = 75;
            this.labelPrice.Text = "Segment";
            // 
            // labelQty
            // 
            this.labelQty.AutoSize = true;
            this.labelQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQty.Location = new System.Drawing.Point(240, 27);
            this.labelQty.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelQty.Name = "labelQty";
            this.labelQty.Size = new System.Drawing.Size(64, 20);
            this.labelQty.TabIndex = 74;
            this.labelQty.Text = "Symbol";
            // 
            // labelExchange
            // 
            this.labelExchange.AutoSize = true;
            this.labelExchange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExchange.Location = new System.Drawing.Point(19, 27);
            this.labelExchange.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelExchange.Name = "labelExchange";
            this.labelExchange.Size = new System.Drawing.Size(82, 20);
            this.labelExchange.TabIndex = 70;
            this.labelExchange.Text = "Exchange";
            // 
            // comboBoxExchange
            // 
            this.comboBoxExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExchange.FormattingEnabled = true;
            this.comboBoxExchange.Items.AddRange(new object[] {
            "NSECM",
            "NSECD",
            "NSEFO",
            "MCXFO",
            "NCDEX",
            "BSECM",
            "BSECD",
            "BSEFO"});
            this.comboBoxExchange.Location = new System.Drawing.Point(24, 52);
            this.comboBoxExchange.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxExchange.Name = "comboBoxExchange";
            this.comboBoxExchange.Size = new System.Drawing.Size(95, 28);
            this.comboBoxExchange.TabIndex = 2;
            this.comboBoxExchange.SelectedIndexChanged += new System.EventHandler(this.comboBoxExchange_SelectedIndexChanged);
            // 
            // labelExiry
            // 
            this.labelExiry.AutoSize = true;
            this.labelExiry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExiry.Location = new System.Drawing.Point(390, 27);
            this.labelExiry.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelExiry.Name = "labelExiry";
            this.labelExiry.Size = new System.Drawing.Size(55, 20);
            this.labelExiry.TabIndex = 73;
            this.labelExiry.Text = "Expiry";
            this.labelExiry.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.comboBoxProductType);
            this.groupBox2.Controls.Add(this.buttonAdd);
            this.groupBox2.Controls.Add(this.textBoxQty);
            this.groupBox2.Controls.Add(this.textBoxTriggerPrice);
            this.groupBox2.Controls.Add(this.textBoxStopLoss);
            this.groupBox2.Controls.Add(this.textBoxTrailing);
            this.groupBox2.Controls.Add(this.textBoxPrice);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.labelStopLoss);
            this.groupBox2.Controls.Add(this.labelTrailing);
            this.groupBox2.Controls.Add(this.labelOrderType);
            this.groupBox2.Controls.Add(this.comboBoxOrderType);
            this.groupBox2.Controls.Add(this.cBxClient);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.comboBoxSide);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(12, 168);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox2.Size = new System.Drawing.Size(805, 182);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Strategy";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(244, 32);
            this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(108, 20);
            this.label6.TabIndex = 97;
            this.label6.Text = "Product Type";
            // 
            // comboBoxProductType
            // 
            this.comboBoxProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProductType.FormattingEnabled = true;
            this.comboBoxProductType.Items.AddRange(new object[] {
            "NRML",
            "MIS",
            "CNC"});
            this.comboBoxProductType.Location = new System.Drawing.Point(249, 57);
            this.comboBoxProductType.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxProductType.Name = "comboBoxProductType";
            this.comboBoxProductType.Size = new System.Drawing.Size(120, 28);
            this.comboBoxProductType.TabIndex = 11;
            // 
            // buttonAdd
            // 
            this.buttonAdd.AutoSize = true;
            this.buttonAdd.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.Location = new System.Drawing.Point(678, 127);
            this.buttonAdd.Margin = new System.Windows.Forms.Padding(5);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(113, 42);
            this.buttonAdd.TabIndex = 20;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click_1);
            // 
            // textBoxQty
            // 
            this.textBoxQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxQty.Location = new System.Drawing.Point(393, 58);
            this.textBoxQty.Margin = new System.Windows.Forms.Padding(5);
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new System.Drawing.Size(92, 28);
            this.textBoxQty.TabIndex = 12;
            this.textBoxQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxTriggerPrice
            // 
            this.textBoxTriggerPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTriggerPrice.Enabled = false;
            this.textBoxTriggerPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTriggerPrice.Location = new System.Drawing.Point(625, 58);
            this.textBoxTriggerPrice.Margin = new System.Windows.Forms.Padding(5);
            this.textBoxTriggerPrice.Name = "textBoxTriggerPrice";
            this.textBoxTriggerPrice.Size = new System.Drawing.Size(119, 28);
            this.textBoxTriggerPrice.TabIndex = 14;
            this.textBoxTriggerPrice.Text = "0";
            this.textBoxTriggerPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxStopLoss
            // 
            this.textBoxStopLoss.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxStopLoss.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxStopLoss.Location = new System.Drawing.Point(225, 132);
            this.textBoxStopLoss.Margin = new System.Windows.Forms.Padding(5);
            this.textBoxStopLoss.Name = "textBoxStopLoss";
            this.textBoxStopLoss.Size = new System.Drawing.Size(110, 28);
            this.textBoxStopLoss.TabIndex = 17;
            this.textBoxStopLoss.Text = "0";
            this.textBoxStopLoss.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxTrailing
            // 
            this.textBoxTrailing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTrailing.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTrailing.Location = new System.Drawing.Point(352, 132);
            this.textBoxTrailing.Margin = new System.Windows.Forms.Padding(5);
            this.textBoxTrailing.Name = "textBoxTrailing";
            this.textBoxTrailing.Size = new System.Drawing.Size(100, 28);
            this.textBoxTrailing.TabIndex = 18;
            this.textBoxTrailing.Text = "0";
            this.textBoxTrailing.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxPrice.Enabled = false;
            this.textBoxPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPrice.Location = new System.Drawing.Point(504, 58);
            this.textBoxPrice.Margin = new System.Windows.Forms.Padding(5);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.Size = new System.Drawing.Size(102, 28);
            this.textBoxPrice.TabIndex = 13;
            this.textBoxPrice.Text = "0";
            this.textBoxPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(499, 33);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 20);
            this.label3.TabIndex = 95;
            this.label3.Text = "Price";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(388, 32);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 20);
            this.label4.TabIndex = 94;
            this.label4.Text = "Lot";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(620, 32);
            this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(106, 20);
            this.label5.TabIndex = 93;
            this.label5.Text = "Trigger Price";
            // 
            // labelStopLoss
            // 
            this.labelStopLoss.AutoSize = true;
            this.labelStopLoss.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStopLoss.Location = new System.Drawing.Point(222, 107);
            this.labelStopLoss.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelStopLoss.Name = "labelStopLoss";
            this.labelStopLoss.Size = new System.Drawing.Size(85, 20);
            this.labelStopLoss.TabIndex = 91;
            this.labelStopLoss.Text = "Stop Loss";
            // 
            // labelTrailing
            // 
            this.labelTrailing.AutoSize = true;
            this.labelTrailing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTrailing.Location = new System.Drawing.Point(347, 107);
            this.labelTrailing.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTrailing.Name = "labelTrailing";
            this.labelTrailing.Size = new System.Drawing.Size(64, 20);
            this.labelTrailing.TabIndex = 90;
            this.labelTrailing.Text = "Trailing";
            // 
            // labelOrderType
            // 
            this.labelOrderType.AutoSize = true;
            this.labelOrderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOrderType.Location = new System.Drawing.Point(121, 32);
            this.labelOrderType.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelOrderType.Name = "labelOrderType";
            this.labelOrderType.Size = new System.Drawing.Size(93, 20);
            this.labelOrderType.TabIndex = 89;
            this.labelOrderType.Text = "Order Type";
            // 
            // comboBoxOrderType
            // 
            this.comboBoxOrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOrderType.FormattingEnabled = true;
            this.comboBoxOrderType.Location = new System.Drawing.Point(126, 57);
            this.comboBoxOrderType.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxOrderType.Name = "comboBoxOrderType";
            this.comboBoxOrderType.Size = new System.Drawing.Size(103, 28);
            this.comboBoxOrderType.TabIndex = 10;
            this.comboBoxOrderType.SelectedIndexChanged += new System.EventHandler(this.comboBoxOrderType_SelectedIndexChanged);
            this.comboBoxOrderType.Enter += new System.EventHandler(this.comboBoxOrderType_Enter);
            // 
            // cBxClient
            // 
            this.cBxClient.Location = new System.Drawing.Point(471, 132);
            this.cBxClient.Margin = new System.Windows.Forms.Padding(5);
            this.cBxClient.Name = "cBxClient";
            this.cBxClient.Size = new System.Drawing.Size(148, 28);
            this.cBxClient.TabIndex = 19;
            this.cBxClient.TextChanged += new System.EventHandler(this.textBoxClientID_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(467, 107);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 20);
            this.label2.TabIndex = 79;
            this.label2.Text = "Client ID";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(19, 32);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 20);
            this.label1.TabIndex = 77;
            this.label1.Text = "Side";
            // 
            // comboBoxSide
            // 
            this.comboBoxSide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSide.FormattingEnabled = true;
            this.comboBoxSide.Items.AddRange(new object[] {
            "BUY",
            "SELL"});
            this.comboBoxSide.Location = new System.Drawing.Point(24, 57);
            this.comboBoxSide.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxSide.Name = "comboBoxSide";
            this.comboBoxSide.Size = new System.Drawing.Size(81, 28);
            this.comboBoxSide.TabIndex = 9;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoCheck = false;
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton2.Location = new System.Drawing.Point(108, 127);
            this.radioButton2.Margin = new System.Windows.Forms.Padding(5);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(99, 24);
            this.radioButton2.TabIndex = 16;
            this.radioButton2.Text = "Absolute";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoCheck = false;
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton1.Location = new System.Drawing.Point(30, 127);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(5);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(66, 24);
            this.radioButton1.TabIndex = 15;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "ATP";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.txtLTP);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.txtPortfolio);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(842, 371);
            this.panel1.TabIndex = 53;
            // 
            // txtLTP
            // 
            this.txtLTP.AutoSize = true;
            this.txtLTP.Location = new System.Drawing.Point(712, 22);
            this.txtLTP.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.txtLTP.Name = "txtLTP";
            this.txtLTP.Size = new System.Drawing.Size(18, 20);
            this.txtLTP.TabIndex = 57;
            this.txtLTP.Text = "0";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(631, 27);
            this.label10.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 20);
            this.label10.TabIndex = 56;
            this.label10.Text = "LTP:";
            // 
            // txtPortfolio
            // 
            this.txtPortfolio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPortfolio.Location = new System.Drawing.Point(441, 18);
            this.txtPortfolio.Margin = new System.Windows.Forms.Padding(5);
            this.txtPortfolio.Name = "txtPortfolio";
            this.txtPortfolio.Size = new System.Drawing.Size(140, 26);
            this.txtPortfolio.TabIndex = 0;
            this.txtPortfolio.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(314, 27);
            this.label9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(117, 20);
            this.label9.TabIndex = 55;
            this.label9.Text = "Portfolio Name:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.ForeColor = System.Drawing.Color.Blue;
            this.label8.Location = new System.Drawing.Point(127, 27);
            this.label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 22);
            this.label8.TabIndex = 54;
            this.label8.Text = "Cover Order Strategy";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(26, 28);
            this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(91, 20);
            this.label7.TabIndex = 53;
            this.label7.Text = "Algo Name:";
            // 
            // InstanceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(852, 378);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.Name = "InstanceForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Cover Order";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBoxStrikePrice;
        private System.Windows.Forms.ComboBox comboBoxOptionType;
        private System.Windows.Forms.ComboBox comboBoxExpiry;
        private System.Windows.Forms.ComboBox comboBoxSymbol;
        private System.Windows.Forms.ComboBox comboBoxSegment;
        private System.Windows.Forms.Label labelPrice;
        private System.Windows.Forms.Label labelQty;
        private System.Windows.Forms.Label labelExiry;
        private System.Windows.Forms.Label labelOptionType;
        private System.Windows.Forms.Label labelStrikePrice;
        private System.Windows.Forms.Label labelExchange;
        private System.Windows.Forms.ComboBox comboBoxExchange;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxSide;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cBxClient;
        private System.Windows.Forms.TextBox textBoxQty;
        private System.Windows.Forms.TextBox textBoxTriggerPrice;
        private System.Windows.Forms.TextBox textBoxStopLoss;
        private System.Windows.Forms.TextBox textBoxTrailing;
        private System.Windows.Forms.TextBox textBoxPrice;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelStopLoss;
        private System.Windows.Forms.Label labelTrailing;
        private System.Windows.Forms.Label labelOrderType;
        private System.Windows.Forms.ComboBox comboBoxOrderType;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPortfolio;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label txtLTP;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxProductType;
    }
}
