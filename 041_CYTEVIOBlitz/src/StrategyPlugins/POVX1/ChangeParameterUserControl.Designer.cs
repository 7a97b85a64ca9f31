namespace CYTEVIO.Blitz.StrategyPlugins.POVX1
{
    partial class ChangeParameterUserControl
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
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.chkEnableOrderRouting = new System.Windows.Forms.CheckBox();
            this.chkActivateProfiling = new System.Windows.Forms.CheckBox();
            this.cbxTemplate = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label35 = new System.Windows.Forms.Label();
            this.nudSeccondToModifyStage3 = new System.Windows.Forms.NumericUpDown();
            this.label36 = new System.Windows.Forms.Label();
            this.nudModifyCountStage3 = new System.Windows.Forms.NumericUpDown();
            this.nudMarketProtectionStage3 = new System.Windows.Forms.NumericUpDown();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.cbxOrderTypeStage3 = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.cbxPriceTypeStage3 = new System.Windows.Forms.ComboBox();
            this.nudOffsetTickStage3 = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.nudSeccondToModifyStage2 = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.nudModifyCountStage2 = new System.Windows.Forms.NumericUpDown();
            this.nudMarketProtectionStage2 = new System.Windows.Forms.NumericUpDown();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.cbxOrderTypeStage2 = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.cbxPriceTypeStage2 = new System.Windows.Forms.ComboBox();
            this.nudOffsetTickStage2 = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label28 = new System.Windows.Forms.Label();
            this.nudSeccondToModifyStage1 = new System.Windows.Forms.NumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.nudModifyCountStage1 = new System.Windows.Forms.NumericUpDown();
            this.nudMarketProtectionStage1 = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.cbxOrderTypeStage1 = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.cbxPriceTypeStage1 = new System.Windows.Forms.ComboBox();
            this.nudOffsetTickStage1 = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtClientID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.nudSlicedTimeout = new System.Windows.Forms.NumericUpDown();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.label17 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.nudQty = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.nudCeilingPrice = new System.Windows.Forms.NumericUpDown();
            this.lblMid = new System.Windows.Forms.Label();
            this.lblBid = new System.Windows.Forms.Label();
            this.lblAsk = new System.Windows.Forms.Label();
            this.lblLTP = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.nudMaxOpenSliced = new System.Windows.Forms.NumericUpDown();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.grpPOVParameters = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.nudThresholdQty = new System.Windows.Forms.NumericUpDown();
            this.chkIncludeOwnVol = new System.Windows.Forms.CheckBox();
            this.chkIncludeFullDayVol = new System.Windows.Forms.CheckBox();
            this.nudPOV = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.txtOrderSide = new System.Windows.Forms.TextBox();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeccondToModifyStage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModifyCountStage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarketProtectionStage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffsetTickStage3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeccondToModifyStage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModifyCountStage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarketProtectionStage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffsetTickStage2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeccondToModifyStage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModifyCountStage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarketProtectionStage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffsetTickStage1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSlicedTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCeilingPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxOpenSliced)).BeginInit();
            this.grpPOVParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPOV)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(577, 518);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.OnButtonCancelClicked);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(510, 518);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(64, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "&Change Parameter";
            this.btnSave.Click += new System.EventHandler(this.OnbtnChangeParameterClicked);
            // 
            // chkEnableOrderRouting
            // 
            this.chkEnableOrderRouting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEnableOrderRouting.AutoSize = true;
            this.chkEnableOrderRouting.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnableOrderRouting.Location = new System.Drawing.Point(136, 522);
            this.chkEnableOrderRouting.Name = "chkEnableOrderRouting";
            this.chkEnableOrderRouting.Size = new System.Drawing.Size(139, 17);
            this.chkEnableOrderRouting.TabIndex = 7;
            this.chkEnableOrderRouting.Text = "Enable Order Routing";
            this.chkEnableOrderRouting.UseVisualStyleBackColor = true;
            // 
            // chkActivateProfiling
            // 
            this.chkActivateProfiling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkActivateProfiling.AutoSize = true;
            this.chkActivateProfiling.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkActivateProfiling.Location = new System.Drawing.Point(12, 522);
            this.chkActivateProfiling.Name = "chkActivateProfiling";
            this.chkActivateProfiling.Size = new System.Drawing.Size(113, 17);
            this.chkActivateProfiling.TabIndex = 6;
            this.chkActivateProfiling.Text = "Activate Profiling";
            this.chkActivateProfiling.UseVisualStyleBackColor = true;
            // 
            // cbxTemplate
            // 
            this.cbxTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.cbxTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTemplate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxTemplate.ForeColor = System.Drawing.Color.Black;
            this.cbxTemplate.Location = new System.Drawing.Point(74, 227);
            this.cbxTemplate.Name = "cbxTemplate";
            this.cbxTemplate.Size = new System.Drawing.Size(179, 21);
            this.cbxTemplate.TabIndex = 2;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.ForeColor = System.Drawing.Color.Black;
            this.label41.Location = new System.Drawing.Point(9, 230);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(58, 13);
            this.label41.TabIndex = 14;
            this.label41.Text = "Template :";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label35);
            this.groupBox4.Controls.Add(this.nudSeccondToModifyStage3);
            this.groupBox4.Controls.Add(this.label36);
            this.groupBox4.Controls.Add(this.nudModifyCountStage3);
            this.groupBox4.Controls.Add(this.nudMarketProtectionStage3);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.label38);
            this.groupBox4.Controls.Add(this.cbxOrderTypeStage3);
            this.groupBox4.Controls.Add(this.label39);
            this.groupBox4.Controls.Add(this.label40);
            this.groupBox4.Controls.Add(this.cbxPriceTypeStage3);
            this.groupBox4.Controls.Add(this.nudOffsetTickStage3);
            this.groupBox4.Location = new System.Drawing.Point(12, 430);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(639, 79);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Stage 3";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.Location = new System.Drawing.Point(495, 20);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(110, 13);
            this.label35.TabIndex = 61;
            this.label35.Text = "Modify Interval (Sec)";
            // 
            // nudSeccondToModifyStage3
            // 
            this.nudSeccondToModifyStage3.Location = new System.Drawing.Point(498, 36);
            this.nudSeccondToModifyStage3.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSeccondToModifyStage3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSeccondToModifyStage3.Name = "nudSeccondToModifyStage3";
            this.nudSeccondToModifyStage3.Size = new System.Drawing.Size(135, 22);
            this.nudSeccondToModifyStage3.TabIndex = 5;
            this.nudSeccondToModifyStage3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSeccondToModifyStage3.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.ForeColor = System.Drawing.Color.Black;
            this.label36.Location = new System.Drawing.Point(397, 20);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(78, 13);
            this.label36.TabIndex = 59;
            this.label36.Text = "Modify Count";
            // 
            // nudModifyCountStage3
            // 
            this.nudModifyCountStage3.Location = new System.Drawing.Point(400, 36);
            this.nudModifyCountStage3.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.nudModifyCountStage3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudModifyCountStage3.Name = "nudModifyCountStage3";
            this.nudModifyCountStage3.Size = new System.Drawing.Size(90, 22);
            this.nudModifyCountStage3.TabIndex = 4;
            this.nudModifyCountStage3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudModifyCountStage3.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // nudMarketProtectionStage3
            // 
            this.nudMarketProtectionStage3.DecimalPlaces = 2;
            this.nudMarketProtectionStage3.Location = new System.Drawing.Point(278, 36);
            this.nudMarketProtectionStage3.Name = "nudMarketProtectionStage3";
            this.nudMarketProtectionStage3.Size = new System.Drawing.Size(114, 22);
            this.nudMarketProtectionStage3.TabIndex = 3;
            this.nudMarketProtectionStage3.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.ForeColor = System.Drawing.Color.Black;
            this.label37.Location = new System.Drawing.Point(275, 19);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(117, 13);
            this.label37.TabIndex = 57;
            this.label37.Text = "Market Protection (%)";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.ForeColor = System.Drawing.Color.Black;
            this.label38.Location = new System.Drawing.Point(95, 20);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(62, 13);
            this.label38.TabIndex = 55;
            this.label38.Text = "Order Type";
            // 
            // cbxOrderTypeStage3
            // 
            this.cbxOrderTypeStage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.cbxOrderTypeStage3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOrderTypeStage3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxOrderTypeStage3.ForeColor = System.Drawing.Color.Black;
            this.cbxOrderTypeStage3.Location = new System.Drawing.Point(97, 36);
            this.cbxOrderTypeStage3.Name = "cbxOrderTypeStage3";
            this.cbxOrderTypeStage3.Size = new System.Drawing.Size(75, 21);
            this.cbxOrderTypeStage3.TabIndex = 1;
            this.cbxOrderTypeStage3.SelectedValueChanged += new System.EventHandler(this.cbxOrderTypeStage3_ValueMemberChanged);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.ForeColor = System.Drawing.Color.Black;
            this.label39.Location = new System.Drawing.Point(178, 19);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(66, 13);
            this.label39.TabIndex = 53;
            this.label39.Text = "Offset Ticks";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.ForeColor = System.Drawing.Color.Black;
            this.label40.Location = new System.Drawing.Point(11, 20);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(56, 13);
            this.label40.TabIndex = 46;
            this.label40.Text = "Price Type";
            // 
            // cbxPriceTypeStage3
            // 
            this.cbxPriceTypeStage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.cbxPriceTypeStage3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPriceTypeStage3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxPriceTypeStage3.ForeColor = System.Drawing.Color.Black;
            this.cbxPriceTypeStage3.Location = new System.Drawing.Point(14, 36);
            this.cbxPriceTypeStage3.Name = "cbxPriceTypeStage3";
            this.cbxPriceTypeStage3.Size = new System.Drawing.Size(75, 21);
            this.cbxPriceTypeStage3.TabIndex = 0;
            // 
            // nudOffsetTickStage3
            // 
            this.nudOffsetTickStage3.Location = new System.Drawing.Point(180, 36);
            this.nudOffsetTickStage3.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nudOffsetTickStage3.Name = "nudOffsetTickStage3";
            this.nudOffsetTickStage3.Size = new System.Drawing.Size(90, 22);
            this.nudOffsetTickStage3.TabIndex = 2;
            this.nudOffsetTickStage3.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label29);
            this.groupBox3.Controls.Add(this.nudSeccondToModifyStage2);
            this.groupBox3.Controls.Add(this.label30);
            this.groupBox3.Controls.Add(this.nudModifyCountStage2);
            this.groupBox3.Controls.Add(this.nudMarketProtectionStage2);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Controls.Add(this.label32);
            this.groupBox3.Controls.Add(this.cbxOrderTypeStage2);
            this.groupBox3.Controls.Add(this.label33);
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.cbxPriceTypeStage2);
            this.groupBox3.Controls.Add(this.nudOffsetTickStage2);
            this.groupBox3.Location = new System.Drawing.Point(12, 345);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(639, 79);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Stage 2";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.Color.Black;
            this.label29.Location = new System.Drawing.Point(495, 20);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(110, 13);
            this.label29.TabIndex = 61;
            this.label29.Text = "Modify Interval (Sec)";
            // 
            // nudSeccondToModifyStage2
            // 
            this.nudSeccondToModifyStage2.Location = new System.Drawing.Point(498, 36);
            this.nudSeccondToModifyStage2.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSeccondToModifyStage2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSeccondToModifyStage2.Name = "nudSeccondToModifyStage2";
            this.nudSeccondToModifyStage2.Size = new System.Drawing.Size(135, 22);
            this.nudSeccondToModifyStage2.TabIndex = 5;
            this.nudSeccondToModifyStage2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSeccondToModifyStage2.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(397, 20);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(78, 13);
            this.label30.TabIndex = 59;
            this.label30.Text = "Modify Count";
            // 
            // nudModifyCountStage2
            // 
            this.nudModifyCountStage2.Location = new System.Drawing.Point(400, 36);
            this.nudModifyCountStage2.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.nudModifyCountStage2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudModifyCountStage2.Name = "nudModifyCountStage2";
            this.nudModifyCountStage2.Size = new System.Drawing.Size(90, 22);
            this.nudModifyCountStage2.TabIndex = 4;
            this.nudModifyCountStage2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudModifyCountStage2.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // nudMarketProtectionStage2
            // 
            this.nudMarketProtectionStage2.DecimalPlaces = 2;
            this.nudMarketProtectionStage2.Location = new System.Drawing.Point(278, 36);
            this.nudMarketProtectionStage2.Name = "nudMarketProtectionStage2";
            this.nudMarketProtectionStage2.Size = new System.Drawing.Size(114, 22);
            this.nudMarketProtectionStage2.TabIndex = 3;
            this.nudMarketProtectionStage2.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.Location = new System.Drawing.Point(275, 19);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(117, 13);
            this.label31.TabIndex = 57;
            this.label31.Text = "Market Protection (%)";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = System.Drawing.Color.Black;
            this.label32.Location = new System.Drawing.Point(95, 20);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(62, 13);
            this.label32.TabIndex = 55;
            this.label32.Text = "Order Type";
            // 
            // cbxOrderTypeStage2
            // 
            this.cbxOrderTypeStage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.cbxOrderTypeStage2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOrderTypeStage2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxOrderTypeStage2.ForeColor = System.Drawing.Color.Black;
            this.cbxOrderTypeStage2.Location = new System.Drawing.Point(97, 36);
            this.cbxOrderTypeStage2.Name = "cbxOrderTypeStage2";
            this.cbxOrderTypeStage2.Size = new System.Drawing.Size(75, 21);
            this.cbxOrderTypeStage2.TabIndex = 1;
            this.cbxOrderTypeStage2.SelectedValueChanged += new System.EventHandler(this.cbxOrderTypeStage2_ValueMemberChanged);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(178, 19);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(66, 13);
            this.label33.TabIndex = 53;
            this.label33.Text = "Offset Ticks";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.ForeColor = System.Drawing.Color.Black;
            this.label34.Location = new System.Drawing.Point(11, 20);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(56, 13);
            this.label34.TabIndex = 46;
            this.label34.Text = "Price Type";
            // 
            // cbxPriceTypeStage2
            // 
            this.cbxPriceTypeStage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.cbxPriceTypeStage2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPriceTypeStage2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxPriceTypeStage2.ForeColor = System.Drawing.Color.Black;
            this.cbxPriceTypeStage2.Location = new System.Drawing.Point(14, 36);
            this.cbxPriceTypeStage2.Name = "cbxPriceTypeStage2";
            this.cbxPriceTypeStage2.Size = new System.Drawing.Size(75, 21);
            this.cbxPriceTypeStage2.TabIndex = 0;
            // 
            // nudOffsetTickStage2
            // 
            this.nudOffsetTickStage2.Location = new System.Drawing.Point(180, 36);
            this.nudOffsetTickStage2.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nudOffsetTickStage2.Name = "nudOffsetTickStage2";
            this.nudOffsetTickStage2.Size = new System.Drawing.Size(90, 22);
            this.nudOffsetTickStage2.TabIndex = 2;
            this.nudOffsetTickStage2.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Controls.Add(this.nudSeccondToModifyStage1);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.nudModifyCountStage1);
            this.groupBox2.Controls.Add(this.nudMarketProtectionStage1);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.cbxOrderTypeStage1);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.cbxPriceTypeStage1);
            this.groupBox2.Controls.Add(this.nudOffsetTickStage1);
            this.groupBox2.Location = new System.Drawing.Point(12, 260);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(639, 79);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Stage 1";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(495, 20);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(110, 13);
            this.label28.TabIndex = 61;
            this.label28.Text = "Modify Interval (Sec)";
            // 
            // nudSeccondToModifyStage1
            // 
            this.nudSeccondToModifyStage1.Location = new System.Drawing.Point(498, 36);
            this.nudSeccondToModifyStage1.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSeccondToModifyStage1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSeccondToModifyStage1.Name = "nudSeccondToModifyStage1";
            this.nudSeccondToModifyStage1.Size = new System.Drawing.Size(135, 22);
            this.nudSeccondToModifyStage1.TabIndex = 5;
            this.nudSeccondToModifyStage1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSeccondToModifyStage1.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.Color.Black;
            this.label27.Location = new System.Drawing.Point(397, 20);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(78, 13);
            this.label27.TabIndex = 59;
            this.label27.Text = "Modify Count";
            // 
            // nudModifyCountStage1
            // 
            this.nudModifyCountStage1.Location = new System.Drawing.Point(400, 36);
            this.nudModifyCountStage1.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.nudModifyCountStage1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudModifyCountStage1.Name = "nudModifyCountStage1";
            this.nudModifyCountStage1.Size = new System.Drawing.Size(90, 22);
            this.nudModifyCountStage1.TabIndex = 4;
            this.nudModifyCountStage1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudModifyCountStage1.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // nudMarketProtectionStage1
            // 
            this.nudMarketProtectionStage1.DecimalPlaces = 2;
            this.nudMarketProtectionStage1.Location = new System.Drawing.Point(278, 36);
            this.nudMarketProtectionStage1.Name = "nudMarketProtectionStage1";
            this.nudMarketProtectionStage1.Size = new System.Drawing.Size(114, 22);
            this.nudMarketProtectionStage1.TabIndex = 3;
            this.nudMarketProtectionStage1.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(275, 19);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(117, 13);
            this.label26.TabIndex = 57;
            this.label26.Text = "Market Protection (%)";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(95, 20);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(62, 13);
            this.label25.TabIndex = 55;
            this.label25.Text = "Order Type";
            // 
            // cbxOrderTypeStage1
            // 
            this.cbxOrderTypeStage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.cbxOrderTypeStage1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOrderTypeStage1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxOrderTypeStage1.ForeColor = System.Drawing.Color.Black;
            this.cbxOrderTypeStage1.Location = new System.Drawing.Point(97, 36);
            this.cbxOrderTypeStage1.Name = "cbxOrderTypeStage1";
            this.cbxOrderTypeStage1.Size = new System.Drawing.Size(75, 21);
            this.cbxOrderTypeStage1.TabIndex = 1;
            this.cbxOrderTypeStage1.SelectedValueChanged += new System.EventHandler(this.cbxOrderTypeStage1_ValueMemberChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(178, 19);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(66, 13);
            this.label24.TabIndex = 53;
            this.label24.Text = "Offset Ticks";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(11, 20);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(56, 13);
            this.label23.TabIndex = 46;
            this.label23.Text = "Price Type";
            // 
            // cbxPriceTypeStage1
            // 
            this.cbxPriceTypeStage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.cbxPriceTypeStage1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPriceTypeStage1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxPriceTypeStage1.ForeColor = System.Drawing.Color.Black;
            this.cbxPriceTypeStage1.Location = new System.Drawing.Point(14, 36);
            this.cbxPriceTypeStage1.Name = "cbxPriceTypeStage1";
            this.cbxPriceTypeStage1.Size = new System.Drawing.Size(75, 21);
            this.cbxPriceTypeStage1.TabIndex = 0;
            // 
            // nudOffsetTickStage1
            // 
            this.nudOffsetTickStage1.Location = new System.Drawing.Point(180, 36);
            this.nudOffsetTickStage1.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nudOffsetTickStage1.Name = "nudOffsetTickStage1";
            this.nudOffsetTickStage1.Size = new System.Drawing.Size(90, 22);
            this.nudOffsetTickStage1.TabIndex = 2;
            this.nudOffsetTickStage1.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtOrderSide);
            this.groupBox1.Controls.Add(this.txtClientID);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.nudSlicedTimeout);
            this.groupBox1.Controls.Add(this.dtpEndTime);
            this.groupBox1.Controls.Add(this.dtpStartTime);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.nudQty);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.nudCeilingPrice);
            this.groupBox1.Controls.Add(this.lblMid);
            this.groupBox1.Controls.Add(this.lblBid);
            this.groupBox1.Controls.Add(this.lblAsk);
            this.groupBox1.Controls.Add(this.lblLTP);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.nudMaxOpenSliced);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(639, 137);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Entry Order Parameter";
            // 
            // txtClientID
            // 
            this.txtClientID.Enabled = false;
            this.txtClientID.Location = new System.Drawing.Point(429, 90);
            this.txtClientID.Name = "txtClientID";
            this.txtClientID.Size = new System.Drawing.Size(173, 22);
            this.txtClientID.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(426, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 81;
            this.label1.Text = "Selected Client";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(334, 75);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 13);
            this.label11.TabIndex = 80;
            this.label11.Text = "Sliced Time (Sec)";
            // 
            // nudSlicedTimeout
            // 
            this.nudSlicedTimeout.Enabled = false;
            this.nudSlicedTimeout.Location = new System.Drawing.Point(337, 91);
            this.nudSlicedTimeout.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudSlicedTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSlicedTimeout.Name = "nudSlicedTimeout";
            this.nudSlicedTimeout.Size = new System.Drawing.Size(86, 22);
            this.nudSlicedTimeout.TabIndex = 6;
            this.nudSlicedTimeout.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.CustomFormat = "HH:mm:ss";
            this.dtpEndTime.Enabled = false;
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(255, 92);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.ShowUpDown = true;
            this.dtpEndTime.Size = new System.Drawing.Size(76, 22);
            this.dtpEndTime.TabIndex = 5;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "HH:mm:ss";
            this.dtpStartTime.Enabled = false;
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(173, 91);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(76, 22);
            this.dtpStartTime.TabIndex = 4;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(252, 75);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 13);
            this.label17.TabIndex = 79;
            this.label17.Text = "End Time";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(11, 76);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 13);
            this.label15.TabIndex = 78;
            this.label15.Text = "Side";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(76, 75);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 13);
            this.label9.TabIndex = 76;
            this.label9.Text = "Qty (In Lots)";
            // 
            // nudQty
            // 
            this.nudQty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.nudQty.Enabled = false;
            this.nudQty.ForeColor = System.Drawing.Color.Black;
            this.nudQty.Location = new System.Drawing.Point(79, 91);
            this.nudQty.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudQty.Name = "nudQty";
            this.nudQty.Size = new System.Drawing.Size(88, 22);
            this.nudQty.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(170, 75);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(57, 13);
            this.label10.TabIndex = 77;
            this.label10.Text = "Start Time";
            // 
            // nudCeilingPrice
            // 
            this.nudCeilingPrice.DecimalPlaces = 2;
            this.nudCeilingPrice.Location = new System.Drawing.Point(110, 34);
            this.nudCeilingPrice.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudCeilingPrice.Name = "nudCeilingPrice";
            this.nudCeilingPrice.Size = new System.Drawing.Size(114, 22);
            this.nudCeilingPrice.TabIndex = 1;
            this.nudCeilingPrice.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // lblMid
            // 
            this.lblMid.AutoSize = true;
            this.lblMid.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMid.ForeColor = System.Drawing.Color.Black;
            this.lblMid.Location = new System.Drawing.Point(552, 40);
            this.lblMid.Name = "lblMid";
            this.lblMid.Size = new System.Drawing.Size(51, 13);
            this.lblMid.TabIndex = 56;
            this.lblMid.Tag = "Mid : {0}";
            this.lblMid.Text = "Mid : {0}";
            this.lblMid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBid
            // 
            this.lblBid.AutoSize = true;
            this.lblBid.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBid.ForeColor = System.Drawing.Color.Blue;
            this.lblBid.Location = new System.Drawing.Point(232, 40);
            this.lblBid.Name = "lblBid";
            this.lblBid.Size = new System.Drawing.Size(47, 13);
            this.lblBid.TabIndex = 18;
            this.lblBid.Tag = "Bid : {0}";
            this.lblBid.Text = "Bid : {0}";
            this.lblBid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAsk
            // 
            this.lblAsk.AutoSize = true;
            this.lblAsk.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAsk.ForeColor = System.Drawing.Color.Red;
            this.lblAsk.Location = new System.Drawing.Point(339, 40);
            this.lblAsk.Name = "lblAsk";
            this.lblAsk.Size = new System.Drawing.Size(49, 13);
            this.lblAsk.TabIndex = 20;
            this.lblAsk.Tag = "Ask : {0}";
            this.lblAsk.Text = "Ask : {0}";
            this.lblAsk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLTP
            // 
            this.lblLTP.AutoSize = true;
            this.lblLTP.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLTP.ForeColor = System.Drawing.Color.Black;
            this.lblLTP.Location = new System.Drawing.Point(447, 40);
            this.lblLTP.Name = "lblLTP";
            this.lblLTP.Size = new System.Drawing.Size(48, 13);
            this.lblLTP.TabIndex = 23;
            this.lblLTP.Tag = "LTP : {0}";
            this.lblLTP.Text = "LTP : {0}";
            this.lblLTP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(107, 18);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 13);
            this.label13.TabIndex = 53;
            this.label13.Text = "Ceiling Price";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(11, 18);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(93, 13);
            this.label21.TabIndex = 51;
            this.label21.Text = "Max Open Sliced";
            // 
            // nudMaxOpenSliced
            // 
            this.nudMaxOpenSliced.Location = new System.Drawing.Point(14, 34);
            this.nudMaxOpenSliced.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxOpenSliced.Name = "nudMaxOpenSliced";
            this.nudMaxOpenSliced.Size = new System.Drawing.Size(90, 22);
            this.nudMaxOpenSliced.TabIndex = 0;
            this.nudMaxOpenSliced.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudMaxOpenSliced.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // grpPOVParameters
            // 
            this.grpPOVParameters.Controls.Add(this.label2);
            this.grpPOVParameters.Controls.Add(this.nudThresholdQty);
            this.grpPOVParameters.Controls.Add(this.chkIncludeOwnVol);
            this.grpPOVParameters.Controls.Add(this.chkIncludeFullDayVol);
            this.grpPOVParameters.Controls.Add(this.nudPOV);
            this.grpPOVParameters.Controls.Add(this.label12);
            this.grpPOVParameters.Location = new System.Drawing.Point(12, 155);
            this.grpPOVParameters.Name = "grpPOVParameters";
            this.grpPOVParameters.Size = new System.Drawing.Size(639, 57);
            this.grpPOVParameters.TabIndex = 1;
            this.grpPOVParameters.TabStop = false;
            this.grpPOVParameters.Text = "POV Parameters";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(201, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 61;
            this.label2.Text = "Max Per Order Qty :";
            // 
            // nudThresholdQty
            // 
            this.nudThresholdQty.Enabled = false;
            this.nudThresholdQty.Location = new System.Drawing.Point(318, 21);
            this.nudThresholdQty.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudThresholdQty.Name = "nudThresholdQty";
            this.nudThresholdQty.Size = new System.Drawing.Size(114, 22);
            this.nudThresholdQty.TabIndex = 1;
            this.nudThresholdQty.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // chkIncludeOwnVol
            // 
            this.chkIncludeOwnVol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkIncludeOwnVol.AutoSize = true;
            this.chkIncludeOwnVol.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.chkIncludeOwnVol.Location = new System.Drawing.Point(453, 11);
            this.chkIncludeOwnVol.Name = "chkIncludeOwnVol";
            this.chkIncludeOwnVol.Size = new System.Drawing.Size(133, 17);
            this.chkIncludeOwnVol.TabIndex = 2;
            this.chkIncludeOwnVol.Text = "Include Own Volume";
            this.chkIncludeOwnVol.UseVisualStyleBackColor = true;
            // 
            // chkIncludeFullDayVol
            // 
            this.chkIncludeFullDayVol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkIncludeFullDayVol.AutoSize = true;
            this.chkIncludeFullDayVol.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.chkIncludeFullDayVol.Location = new System.Drawing.Point(453, 34);
            this.chkIncludeFullDayVol.Name = "chkIncludeFullDayVol";
            this.chkIncludeFullDayVol.Size = new System.Drawing.Size(149, 17);
            this.chkIncludeFullDayVol.TabIndex = 3;
            this.chkIncludeFullDayVol.Text = "Include Full Day Volume";
            this.chkIncludeFullDayVol.UseVisualStyleBackColor = true;
            // 
            // nudPOV
            // 
            this.nudPOV.DecimalPlaces = 2;
            this.nudPOV.Location = new System.Drawing.Point(77, 24);
            this.nudPOV.Name = "nudPOV";
            this.nudPOV.Size = new System.Drawing.Size(114, 22);
            this.nudPOV.TabIndex = 0;
            this.nudPOV.Enter += new System.EventHandler(this.OnNumericUpDownEnter);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(6, 28);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(69, 13);
            this.label12.TabIndex = 59;
            this.label12.Text = "Volume (%) :";
            // 
            // txtOrderSide
            // 
            this.txtOrderSide.Enabled = false;
            this.txtOrderSide.Location = new System.Drawing.Point(13, 91);
            this.txtOrderSide.Name = "txtOrderSide";
            this.txtOrderSide.Size = new System.Drawing.Size(60, 22);
            this.txtOrderSide.TabIndex = 82;
            // 
            // ChangeParameterUserControl
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(664, 553);
            this.Controls.Add(this.grpPOVParameters);
            this.Controls.Add(this.cbxTemplate);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkEnableOrderRouting);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkActivateProfiling);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeParameterUserControl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Parameter";
            this.Load += new System.EventHandler(this.ChangeParameterUserControl_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeccondToModifyStage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModifyCountStage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarketProtectionStage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffsetTickStage3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeccondToModifyStage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModifyCountStage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarketProtectionStage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffsetTickStage2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeccondToModifyStage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudModifyCountStage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarketProtectionStage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffsetTickStage1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSlicedTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCeilingPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxOpenSliced)).EndInit();
            this.grpPOVParameters.ResumeLayout(false);
            this.grpPOVParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudThresholdQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPOV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox chkActivateProfiling;
        private System.Windows.Forms.CheckBox chkEnableOrderRouting;
        private System.Windows.Forms.ComboBox cbxTemplate;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.NumericUpDown nudSeccondToModifyStage3;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.NumericUpDown nudModifyCountStage3;
        private System.Windows.Forms.NumericUpDown nudMarketProtectionStage3;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cbxOrderTypeStage3;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox cbxPriceTypeStage3;
        private System.Windows.Forms.NumericUpDown nudOffsetTickStage3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.NumericUpDown nudSeccondToModifyStage2;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.NumericUpDown nudModifyCountStage2;
        private System.Windows.Forms.NumericUpDown nudMarketProtectionStage2;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox cbxOrderTypeStage2;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ComboBox cbxPriceTypeStage2;
        private System.Windows.Forms.NumericUpDown nudOffsetTickStage2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown nudSeccondToModifyStage1;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown nudModifyCountStage1;
        private System.Windows.Forms.NumericUpDown nudMarketProtectionStage1;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cbxOrderTypeStage1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cbxPriceTypeStage1;
        private System.Windows.Forms.NumericUpDown nudOffsetTickStage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown nudCeilingPrice;
        private System.Windows.Forms.Label lblMid;
        private System.Windows.Forms.Label lblBid;
        private System.Windows.Forms.Label lblAsk;
        private System.Windows.Forms.Label lblLTP;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown nudMaxOpenSliced;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.GroupBox grpPOVParameters;
        private System.Windows.Forms.CheckBox chkIncludeOwnVol;
        private System.Windows.Forms.CheckBox chkIncludeFullDayVol;
        private System.Windows.Forms.NumericUpDown nudPOV;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtClientID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown nudSlicedTimeout;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown nudQty;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudThresholdQty;
        private System.Windows.Forms.TextBox txtOrderSide;
    }
}
