namespace MultiLegStrategy
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The creation form's controls: four leg rows (exchange, segment, symbol, expiry, CE/PE, strike,
    /// side, lot) and the strategy parameters below them. Leg 1's cascade is wired by Init; legs 2 to 4
    /// are wired here, to SelectionChangeCommitted as leg 1's, so one pick fills each list once.
    /// </summary>
    partial class MultiLegStrategy
    {
        private static readonly object[] ExchangeItems = { "BSECM", "BSEFO", "NSECM", "NSEFO", "NSECD", "MCXFO" };

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelMain = new Panel();
            this.groupBoxSymbolParameter = new GroupBox();
            this.groupBoxStrategyParameter = new GroupBox();
            this.algoName = new Label();
            this.label11 = new Label();
            this.comboBoxLegSelect = new ComboBox();
            this.Btn_Add = new Button();
            this.SuspendLayout();

            // Leg rows: one column per field, one row per leg.
            this.lbl_Exchange = Header("lbl_Exchange", "Exchange", 0);
            this.lbl_Segment = Header("lbl_Segment", "Segment", 1);
            this.lbl_Symbol = Header("lbl_Symbol", "Symbol", 2);
            this.lbl_ExpDate = Header("lbl_ExpDate", "Expiry", 3);
            this.lbl_OptionType = Header("lbl_OptionType", "CE/PE", 4);
            this.lbl_StrikePrice = Header("lbl_StrikePrice", "Strike", 5);
            this.label12 = Header("label12", "Side", 6);
            this.lbl_Lot = Header("lbl_Lot", "Lot", 7);
            this.label4 = LegLabel("label4", 1);
            this.label8 = LegLabel("label8", 2);
            this.label9 = LegLabel("label9", 3);
            this.label10 = LegLabel("label10", 4);
            this.comboBoxExchange = LegCombo("comboBoxExchange", 1, 0, ExchangeItems, null);
            this.comboBoxSegment = LegCombo("comboBoxSegment", 1, 1, null, null);
            this.comboBoxSymbol = LegCombo("comboBoxSymbol", 1, 2, null, null);
            this.comboBoxExpiry = LegCombo("comboBoxExpiry", 1, 3, null, null);
            this.comboBoxOptionType = LegCombo("comboBoxOptionType", 1, 4, null, null);
            this.comboBoxStrikePrice = LegCombo("comboBoxStrikePrice", 1, 5, null, null);
            this.comboBoxSide = LegCombo("comboBoxSide", 1, 6, new object[] { "Buy", "Sell" }, this.comboBoxSide_SelectedIndexChanged);
            this.numericUpDownLot = LegLot("numericUpDownLot", 1, this.numericUpDownLot_Enter);
            this.comboBoxExchange2 = LegCombo("comboBoxExchange2", 2, 0, ExchangeItems, this.comboBoxExchange2_SelectedIndexChanged);
            this.comboBoxSegment2 = LegCombo("comboBoxSegment2", 2, 1, null, this.comboBoxSegment2_SelectedIndexChanged);
            this.comboBoxSymbol2 = LegCombo("comboBoxSymbol2", 2, 2, null, this.comboBoxSymbol2_SelectedIndexChanged);
            this.comboBoxExpiry2 = LegCombo("comboBoxExpiry2", 2, 3, null, this.comboBoxExpiry2_SelectedIndexChanged);
            this.comboBoxOptionType2 = LegCombo("comboBoxOptionType2", 2, 4, null, this.comboBoxOptionType2_SelectedIndexChanged);
            this.comboBoxStrikePrice2 = LegCombo("comboBoxStrikePrice2", 2, 5, null, this.comboBoxStrikePrice2_SelectedIndexChanged);
            this.comboBoxSide2 = LegCombo("comboBoxSide2", 2, 6, new object[] { "Buy", "Sell" }, null);
            this.numericUpDownLot2 = LegLot("numericUpDownLot2", 2, this.numericUpDownLot2_Enter);
            this.comboBoxExchange3 = LegCombo("comboBoxExchange3", 3, 0, ExchangeItems, this.comboBoxExchange3_SelectedIndexChanged);
            this.comboBoxSegment3 = LegCombo("comboBoxSegment3", 3, 1, null, this.comboBoxSegment3_SelectedIndexChanged);
            this.comboBoxSymbol3 = LegCombo("comboBoxSymbol3", 3, 2, null, this.comboBoxSymbol3_SelectedIndexChanged);
            this.comboBoxExpiry3 = LegCombo("comboBoxExpiry3", 3, 3, null, this.comboBoxExpiry3_SelectedIndexChanged);
            this.comboBoxOptionType3 = LegCombo("comboBoxOptionType3", 3, 4, null, this.comboBoxOptionType3_SelectedIndexChanged);
            this.comboBoxStrikePrice3 = LegCombo("comboBoxStrikePrice3", 3, 5, null, this.comboBoxStrikePrice3_SelectedIndexChanged);
            this.comboBoxSide3 = LegCombo("comboBoxSide3", 3, 6, new object[] { "Buy", "Sell" }, null);
            this.numericUpDownLot3 = LegLot("numericUpDownLot3", 3, this.numericUpDownLot3_Enter);
            this.comboBoxExchange4 = LegCombo("comboBoxExchange4", 4, 0, ExchangeItems, this.comboBoxExchange4_SelectedIndexChanged);
            this.comboBoxSegment4 = LegCombo("comboBoxSegment4", 4, 1, null, this.comboBoxSegment4_SelectedIndexChanged);
            this.comboBoxSymbol4 = LegCombo("comboBoxSymbol4", 4, 2, null, this.comboBoxSymbol4_SelectedIndexChanged);
            this.comboBoxExpiry4 = LegCombo("comboBoxExpiry4", 4, 3, null, this.comboBoxExpiry4_SelectedIndexChanged);
            this.comboBoxOptionType4 = LegCombo("comboBoxOptionType4", 4, 4, null, this.comboBoxOptionType4_SelectedIndexChanged);
            this.comboBoxStrikePrice4 = LegCombo("comboBoxStrikePrice4", 4, 5, null, this.comboBoxStrikePrice4_SelectedIndexChanged);
            this.comboBoxSide4 = LegCombo("comboBoxSide4", 4, 6, new object[] { "Buy", "Sell" }, null);
            this.numericUpDownLot4 = LegLot("numericUpDownLot4", 4, this.numericUpDownLot4_Enter);

            // groupBoxSymbolParameter
            this.groupBoxSymbolParameter.Location = new Point(10, 44);
            this.groupBoxSymbolParameter.Name = "groupBoxSymbolParameter";
            this.groupBoxSymbolParameter.Size = new Size(980, 190);
            this.groupBoxSymbolParameter.Text = "Legs";
            this.groupBoxSymbolParameter.Enter += new EventHandler(this.groupBoxSymbolParameter_Enter);

            // Strategy parameters: label and field pairs on three rows.
            this.lbl_ClientID = ParamLabel("lbl_ClientID", "ClientID", 0, 0);
            this.cbxClientID = new ComboBox();
            Param(this.cbxClientID, "cbxClientID", 0, 0);
            this.cbxClientID.TextChanged += new EventHandler(this.textBoxClientID_TextChanged);
            this.NumberOfRound = ParamLabel("NumberOfRound", "Rounds", 1, 0);
            this.numericUpDownRounds = Number("numericUpDownRounds", 1, 0, 0, 1, 1000, 1, this.numericUpDownRounds_Enter);
            this.checkBoxClientInput = ParamCheck("checkBoxClientInput", "Client CSV", 2, 0);
            this.checkBoxClientInput.CheckedChanged += new EventHandler(this.checkBoxClientInput_CheckedChanged);
            this.buttonClientInput = new Button();
            Param(this.buttonClientInput, "buttonClientInput", 2, 0);
            this.buttonClientInput.Text = "Browse CSV";
            this.buttonClientInput.Visible = false;
            this.buttonClientInput.Click += new EventHandler(this.buttonClientInput_Click);
            this.lbl_portfolio = ParamLabel("lbl_portfolio", "Portfolio", 3, 0);
            this.txt_PortFolio = new TextBox();
            Param(this.txt_PortFolio, "txt_PortFolio", 3, 0);

            this.lbl_ProductType = ParamLabel("lbl_ProductType", "ProductType", 0, 1);
            this.comboBoxProductType = new ComboBox();
            Param(this.comboBoxProductType, "comboBoxProductType", 0, 1);
            this.comboBoxProductType.Items.AddRange(new object[] { "MIS", "NRML" });
            this.comboBoxProductType.SelectedIndex = 1;
            this.comboBoxProductType.SelectedIndexChanged += new EventHandler(this.comboBox2_SelectedIndexChanged);
            this.lbl_StartTime = ParamLabel("lbl_StartTime", "StartTime", 1, 1);
            this.textStartTime = new TextBox();
            Param(this.textStartTime, "textStartTime", 1, 1);
            this.textStartTime.Text = "09:15:00";
            this.lbl_EndTime = ParamLabel("lbl_EndTime", "EndTime", 2, 1);
            this.textEndTime = new TextBox();
            Param(this.textEndTime, "textEndTime", 2, 1);
            this.textEndTime.Text = "15:25:00";
            this.label6 = ParamLabel("label6", "ReEntry", 3, 1);
            this.comboBoxReEntry = new ComboBox();
            Param(this.comboBoxReEntry, "comboBoxReEntry", 3, 1);
            this.comboBoxReEntry.Items.AddRange(new object[] { "Yes", "No" });
            this.comboBoxReEntry.SelectedIndex = 0;
            this.label2 = ParamLabel("label2", "SL Entry", 4, 1);
            this.comboBoxSLEntry = new ComboBox();
            Param(this.comboBoxSLEntry, "comboBoxSLEntry", 4, 1);
            this.comboBoxSLEntry.Items.AddRange(new object[] { "Yes", "No" });
            this.comboBoxSLEntry.SelectedIndex = 1;

            this.label1 = ParamLabel("label1", "Entry Level", 0, 2);
            this.textEntryLevel = Number("textEntryLevel", 0, 2, 2, -99999999, 99999999, 0, this.textEntryLevel_Enter);
            this.checkBoxProfit = ParamCheck("checkBoxProfit", "Profit Level", 1, 2);
            this.checkBoxProfit.CheckedChanged += new EventHandler(this.checkBoxProfit_CheckedChanged);
            this.textProfitLevel = Number("textProfitLevel", 1, 2, 2, -99999999, 99999999, 0, this.textProfitLevel_Enter);
            this.textProfitLevel.Enabled = false;
            this.checkBoxLoss = ParamCheck("checkBoxLoss", "StopLoss", 2, 2);
            this.checkBoxLoss.CheckedChanged += new EventHandler(this.checkBoxLoss_CheckedChanged);
            this.textSLlevel = Number("textSLlevel", 2, 2, 2, -99999999, 99999999, 0, this.textSLlevel_Enter);
            this.textSLlevel.Enabled = false;
            this.label13 = ParamLabel("label13", "Current Value", 3, 2);
            this.textBoxCurrentValue = new TextBox();
            Param(this.textBoxCurrentValue, "textBoxCurrentValue", 3, 2);
            this.textBoxCurrentValue.ReadOnly = true;
            this.buttonGetCurrentValue = AddTo(this.groupBoxStrategyParameter, new Button(), "buttonGetCurrentValue", 10 + 4 * 195, 16 + 2 * 40, 150);
            this.buttonGetCurrentValue.Text = "Get current value";
            this.buttonGetCurrentValue.Click += new EventHandler(this.buttonGetCurrentValue_Click);
            this.label5 = ParamLabel("label5", "(legs' quotes weighted by lots / GCD)", 3, 3);

            // groupBoxStrategyParameter
            this.groupBoxStrategyParameter.Location = new Point(10, 240);
            this.groupBoxStrategyParameter.Name = "groupBoxStrategyParameter";
            this.groupBoxStrategyParameter.Size = new Size(980, 170);
            this.groupBoxStrategyParameter.Text = "Strategy Parameter";
            this.groupBoxStrategyParameter.Enter += new EventHandler(this.groupBoxStrategyParameter_Enter);

            // algoName, leg count and Add
            this.algoName.AutoSize = true;
            this.algoName.Font = new Font(this.Font, FontStyle.Bold);
            this.algoName.Location = new Point(10, 12);
            this.algoName.Name = "algoName";
            this.algoName.Text = "MultiLeg Strategy";
            this.label11.AutoSize = true;
            this.label11.Location = new Point(200, 12);
            this.label11.Name = "label11";
            this.label11.Text = "Legs";
            this.comboBoxLegSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLegSelect.Items.AddRange(new object[] { "1 Leg", "2 Leg", "3 Leg", "4 Leg" });
            this.comboBoxLegSelect.Location = new Point(250, 8);
            this.comboBoxLegSelect.Name = "comboBoxLegSelect";
            this.comboBoxLegSelect.Size = new Size(100, 21);
            this.comboBoxLegSelect.SelectedIndexChanged += new EventHandler(this.comboBoxLegSelect_SelectedIndexChanged);
            this.Btn_Add.Location = new Point(870, 420);
            this.Btn_Add.Name = "Btn_Add";
            this.Btn_Add.Size = new Size(120, 30);
            this.Btn_Add.Text = "Add";
            this.Btn_Add.Click += new EventHandler(this.placeOrderBtn_Click);

            // panelMain
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            this.panelMain.Controls.AddRange(new Control[] { this.algoName, this.label11, this.comboBoxLegSelect, this.groupBoxSymbolParameter, this.groupBoxStrategyParameter, this.Btn_Add });

            // MultiLegStrategy
            this.AcceptButton = this.Btn_Add;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 460);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MultiLegStrategy";
            this.Text = "MultiLeg Strategy";
            this.FormClosing += new FormClosingEventHandler(this.MultiLegStrategy_FormClosing);
            this.ResumeLayout(false);
        }

        private Label Header(string name, string text, int column) =>
            AddTo(this.groupBoxSymbolParameter, new Label { AutoSize = true, Text = text }, name, 70 + column * 112, 20, 105);

        private Label LegLabel(string name, int leg) =>
            AddTo(this.groupBoxSymbolParameter, new Label { AutoSize = true, Text = "Leg " + leg }, name, 10, 16 + leg * 34, 55);

        private ComboBox LegCombo(string name, int leg, int column, object[] items, EventHandler committed)
        {
            var combo = AddTo(this.groupBoxSymbolParameter, new ComboBox(), name, 70 + column * 112, 12 + leg * 34, 105);
            if (items != null) combo.Items.AddRange(items);
            if (committed != null) combo.SelectionChangeCommitted += committed;
            return combo;
        }

        private NumericUpDown LegLot(string name, int leg, EventHandler enter)
        {
            var lot = AddTo(this.groupBoxSymbolParameter, new NumericUpDown { Minimum = 1, Maximum = 100000, Value = 1 }, name, 70 + 7 * 112, 12 + leg * 34, 80);
            lot.Enter += enter;
            return lot;
        }

        private Label ParamLabel(string name, string text, int column, int row) =>
            AddTo(this.groupBoxStrategyParameter, new Label { AutoSize = true, Text = text }, name, 10 + column * 195, 22 + row * 40, 85);

        private CheckBox ParamCheck(string name, string text, int column, int row) =>
            AddTo(this.groupBoxStrategyParameter, new CheckBox { Text = text }, name, 10 + column * 195, 18 + row * 40, 85);

        private void Param(Control control, string name, int column, int row) =>
            AddTo(this.groupBoxStrategyParameter, control, name, 95 + column * 195, 18 + row * 40, 95);

        private NumericUpDown Number(string name, int column, int row, int decimalPlaces, decimal minimum, decimal maximum, decimal value, EventHandler enter)
        {
            var number = new NumericUpDown { DecimalPlaces = decimalPlaces, Minimum = minimum, Maximum = maximum, Value = value, Increment = decimalPlaces > 0 ? 0.05m : 1 };
            Param(number, name, column, row);
            number.Enter += enter;
            return number;
        }

        private T AddTo<T>(Control parent, T control, string name, int x, int y, int width) where T : Control
        {
            control.Name = name;
            control.Location = new Point(x, y);
            control.Width = width;
            parent.Controls.Add(control);
            return control;
        }
    }
}
