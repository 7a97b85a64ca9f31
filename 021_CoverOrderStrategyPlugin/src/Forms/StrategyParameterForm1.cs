/*
 * Shows a dialog for editing a cover-order strategy instance's order type, lot, price, trigger
 * price, stop loss and trailing values. Init must run first: it stores the instance and its
 * collection, fills the controls from the instance's named parameters, and sets which price boxes
 * are enabled through the order-type handler. On Submit, buttonSubmit_Click validates the fields
 * and applies a lot cap based on the instance name. It then writes the values into cloned
 * parameters, saves them through the collection and runs the instance's CHANGE_PARAMETERS action
 * command. The form disposes itself only after a save with no error message; any validation or
 * save error leaves it open.
 */
using QX.Base.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using CoverOrderStrategyPlugin.Constants;

namespace CoverOrderStrategyPlugin.Forms
{
    public class StrategyParameterForm1 : Form
    {
        private Button buttonSubmit;
        private TextBox textBoxQty;
        private TextBox textBoxTriggerPrice;
        private TextBox textBoxStopLoss;
        private TextBox textBoxTrailing;
        private TextBox textBoxPrice;
        private Label labelPrice;
        private Label labelQty;
        private Label labelTriggerPrice;
        private Label labelStopLoss;
        private Label labelTrailing;
        private Label labelOrderType;
        private ComboBox comboBoxOrderType;

        /// <summary>
        /// Instance being edited, set by Init; buttonSubmit_Click reads its parameters, name and
        /// ID, so Init must run before Submit is clicked.
        /// </summary>
        private StrategyInstanceInfo _strategyInstanceInfo = null;

        /// <summary>
        /// Collection that saves the new parameters and runs the action command; also set only by
        /// Init.
        /// </summary>
        private IStrategyInstanceCollection _strategyInstanceCollection = null;

        private IContainer components = null;


        /// <summary>
        /// Constructor 
        /// </summary>
        public StrategyParameterForm1()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Representing Initialize Method
        /// </summary>
        public void Init(StrategyInstanceInfo strategyInfo, IStrategyInstanceCollection strategyInstanceCollection)
        {
            _strategyInstanceInfo = strategyInfo;

            _strategyInstanceCollection = strategyInstanceCollection;



            #region Initialize Components

            this.ShowIcon = false;

            this.StartPosition = FormStartPosition.CenterScreen;

            #endregion


            StrategyParameterInfo[] strategy = _strategyInstanceInfo.StrategyParameters;

            // SelectionChangeCommitted fires for user choices, not for the programmatic
            // SelectedItem assignment below, which is why the OrderTypeObj case calls the handler
            // directly.
            comboBoxOrderType.SelectionChangeCommitted += new EventHandler(comboBoxOrderType_SelectionChangeCommitted);

            for (int i = 0; i < strategy.Length; i++)
            {
                // Matching is by exact parameter name; parameters with other names are ignored,
                // and controls with no matching parameter keep their designer defaults.
                switch (strategy[i].Name)
                {
                    case "OrderTypeObj":
                        // Uppercased so that a stored value such as "Limit" matches the combo item
                        // "LIMIT"; a value matching no item leaves nothing selected, so both price
                        // boxes stay disabled.
                        comboBoxOrderType.SelectedItem = strategy[i].Value.ToString().ToUpper();

                        comboBoxOrderType_SelectionChangeCommitted(null, null);

                        break;
                    case "Quantity":
                        textBoxQty.Text = strategy[i].Value.ToString();
                        break;
                    case "Price":
                        textBoxPrice.Text = strategy[i].Value.ToString();
                        break;
                    case "TriggerPrice":
                        textBoxTriggerPrice.Text = strategy[i].Value.ToString();
                        break;
                    case "StopLoss":
                        textBoxStopLoss.Text = strategy[i].Value.ToString();
                        break;
                    case "Trailing":
                        textBoxTrailing.Text = strategy[i].Value.ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// SelectionChangeCommitted event for Combo box to decide whether to enable OR disable Price and Trigger Price TextBoxes.
        /// </summary>
        private void comboBoxOrderType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // When no item is selected, the boxes keep their current state, which at startup is
            // disabled for both, as set in InitializeComponent.
            if (comboBoxOrderType.SelectedIndex >= 0)
            {
                // The enabled state set here decides which of Price and Trigger Price
                // buttonSubmit_Click validates and sends: LIMIT uses Price only, MARKET uses
                // neither, STOP uses Trigger Price only, and STOPLIMIT uses both.
                switch (comboBoxOrderType.SelectedItem.ToString())
                {
                    case "LIMIT":
                        textBoxTriggerPrice.Enabled = false;
                        textBoxPrice.Enabled = true;
                        break;
                    case "MARKET":
                        textBoxTriggerPrice.Enabled = false;
                        textBoxPrice.Enabled = false;

                        break;
                    case "STOP":
                        textBoxTriggerPrice.Enabled = true;
                        textBoxPrice.Enabled = false;
                        break;
                    case "STOPLIMIT":
                        textBoxTriggerPrice.Enabled = true;
                        textBoxPrice.Enabled = true;
                        break;
                }
            }
        }


        /// <summary>
        /// OnClick event for Submit Button.
        /// </summary>
        private void buttonSubmit_Click(object sender, EventArgs e)
        {
            // Checks run in field order and stop at the first failure, showing one message and
            // leaving the form open.
            if (comboBoxOrderType.SelectedIndex < 0)
            {
                MessageBox.Show("Please Select Valid Order Type");
                return;
            }

            uint qty = 0;

            // A failed parse leaves qty at 0, so empty, non-numeric or negative text (uint rejects
            // the minus sign) is caught by the zero check below.
            uint.TryParse(textBoxQty.Text, out qty);

            if (qty == 0)
            {
                MessageBox.Show("Please Enter Valid Quantity");
                return;
            }

            double stopLoss = 0;

            double.TryParse(textBoxStopLoss.Text, out stopLoss);

            if (stopLoss <= 0)
            {
                MessageBox.Show("Please Enter Valid Stop Loss");
                return;
            }

            double trailing = 0;

            double.TryParse(textBoxTrailing.Text, out trailing);

            if (trailing <= 0)
            {
                MessageBox.Show(@"Please Enter Valid Trailing");
                return;
            }

            double aPrice = 0;

            // A disabled box is neither parsed nor checked, and its value is sent as 0; for
            // MARKET, for example, both Price and TriggerPrice go out as 0.
            if (textBoxPrice.Enabled)
            {
                double.TryParse(textBoxPrice.Text, out aPrice);

                if (aPrice <= 0)
                {
                    MessageBox.Show("Please Enter Valid Price");
                    return;
                }

            }

            double aTriggerPrice = 0;

            if (textBoxTriggerPrice.Enabled)
            {
                double.TryParse(textBoxTriggerPrice.Text, out aTriggerPrice);

                if (aTriggerPrice <= 0)
                {
                    MessageBox.Show("Please Enter Valid Trigger Price");
                    return;
                }

            }

            uint lot = 0;

            // A name containing NIFTY but not BANK allows a lot of at most 100, and one containing
            // BANKNIFTY allows at most 40. For example, "BANKNIFTY" contains both NIFTY and BANK,
            // so it skips the first branch and gets the 40 cap. Other names have no cap.
            if (_strategyInstanceInfo.InstanceName.Contains("NIFTY") && !_strategyInstanceInfo.InstanceName.Contains("BANK"))
            {
                // Parses the same text as qty, so lot equals the quantity already validated.
                uint.TryParse(textBoxQty.Text, out lot);

                if (lot > 100)
                {
                    MessageBox.Show("For Nifty please enter Lot below 100");
                    textBoxQty.Focus();
                    textBoxQty.Select(0, textBoxQty.Text.Length);
                    return;
                }

            }
            else if (_strategyInstanceInfo.InstanceName.Contains("BANKNIFTY"))
            {

                uint.TryParse(textBoxQty.Text, out lot);

                if (lot > 40)
                {
                    MessageBox.Show("For Bank Nifty please enter Lot below 40");
                    textBoxQty.Focus();
                    textBoxQty.Select(0, textBoxQty.Text.Length);
                    return;
                }

            }

            // Every parameter is sent back: each entry is a Clone() of the original, the new
            // values are assigned to these clones, and only the six names below receive them.
            var aStrategyObjs = new StrategyParameterInfo[_strategyInstanceInfo.StrategyParameters.Length];

            for (int i = 0; i < _strategyInstanceInfo.StrategyParameters.Length; i++)
            {
                StrategyParameterInfo strategyParam = _strategyInstanceInfo.StrategyParameters[i].Clone();

                aStrategyObjs[i] = strategyParam;

                switch (strategyParam.Name)
                {
                    case "OrderTypeObj":
                        aStrategyObjs[i].Value = comboBoxOrderType.SelectedItem.ToString();
                        break;
                    case "Quantity":
                        aStrategyObjs[i].Value = (int)qty;
                        break;
                    case "Price":
                        aStrategyObjs[i].Value = aPrice;
                        break;
                    case "TriggerPrice":
                        aStrategyObjs[i].Value = aTriggerPrice;
                        break;
                    case "StopLoss":
                        aStrategyObjs[i].Value = stopLoss;
                        break;

                    case "Trailing":
                        aStrategyObjs[i].Value = trailing;
                        break;

                }
            }

            string errorMsg = null;

            // The parameters are saved before the CHANGE_PARAMETERS command runs, so the strategy
            // reloads the new values. If errorMsg is set, it is shown and the form stays open.
            _strategyInstanceCollection.ChangeStrategyInstanceParameter(_strategyInstanceInfo.StrategyInstanceID, aStrategyObjs, ref errorMsg);

            if (!string.IsNullOrEmpty(errorMsg))
            {
                MessageBox.Show(errorMsg);
                return;
            }


            ActionCommandInfo[] aActionCommandInfoArray =
                _strategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(_strategyInstanceInfo.StrategyInstanceID).ActionCommandInfoArray;

            // Only the first action command whose StaticID is CHANGE_PARAMETERS runs; if there is
            // none, the parameters are saved but no command runs.
            if (aActionCommandInfoArray.Length != 0)
            {
                foreach (ActionCommandInfo aActionCommandInfo in aActionCommandInfoArray)
                {
                    if (aActionCommandInfo.StaticID == ActionCommandGUID.CHANGE_PARAMETERS)
                    {
                        _strategyInstanceCollection.ExecuteActionCommand(_strategyInstanceInfo.StrategyInstanceID, aActionCommandInfo);
                        break;
                    }
                }
            }

            // Reached only after a save with no errorMsg; disposing closes the form.
            this.Dispose();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The order-type list is a DropDownList holding the four names the
        /// selection handler switches on, and the Price and Trigger Price boxes start disabled
        /// until an order type is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategyParameterForm1));
            this.buttonSubmit = new Button();
            this.textBoxQty = new TextBox();
            this.textBoxTriggerPrice = new TextBox();
            this.textBoxStopLoss = new TextBox();
            this.textBoxTrailing = new TextBox();
            this.textBoxPrice = new TextBox();
            this.labelPrice = new Label();
            this.labelQty = new Label();
            this.labelTriggerPrice = new Label();
            this.labelStopLoss = new Label();
            this.labelTrailing = new Label();
            this.labelOrderType = new Label();
            this.comboBoxOrderType = new ComboBox();
            this.SuspendLayout();
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonSubmit.Location = new Point(332, 87);
            this.buttonSubmit.Margin = new Padding(4, 4, 4, 4);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.Size = new Size(89, 27);
            this.buttonSubmit.TabIndex = 7;
            this.buttonSubmit.Text = "Submit";
            this.buttonSubmit.UseVisualStyleBackColor = true;
            this.buttonSubmit.Click += new EventHandler(this.buttonSubmit_Click);
            // 
            // textBoxQty
            // 
            this.textBoxQty.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxQty.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxQty.Location = new Point(133, 28);
            this.textBoxQty.Margin = new Padding(4, 4, 4, 4);
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new Size(82, 24);
            this.textBoxQty.TabIndex = 2;
            // 
            // textBoxTriggerPrice
            // 
            this.textBoxTriggerPrice.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxTriggerPrice.Enabled = false;
            this.textBoxTriggerPrice.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTriggerPrice.Location = new Point(332, 28);
            this.textBoxTriggerPrice.Margin = new Padding(4, 4, 4, 4);
            this.textBoxTriggerPrice.Name = "textBoxTriggerPrice";
            this.textBoxTriggerPrice.Size = new Size(85, 24);
            this.textBoxTriggerPrice.TabIndex = 4;
            // 
            // textBoxStopLoss
            // 
            this.textBoxStopLoss.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxStopLoss.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxStopLoss.Location = new Point(15, 89);
            this.textBoxStopLoss.Margin = new Padding(4, 4, 4, 4);
            this.textBoxStopLoss.Name = "textBoxStopLoss";
            this.textBoxStopLoss.Size = new Size(101, 24);
            this.textBoxStopLoss.TabIndex = 5;
            // 
            // textBoxTrailing
            // 
            this.textBoxTrailing.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxTrailing.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTrailing.Location = new Point(133, 89);
            this.textBoxTrailing.Margin = new Padding(4, 4, 4, 4);
            this.textBoxTrailing.Name = "textBoxTrailing";
            this.textBoxTrailing.Size = new Size(82, 24);
            this.textBoxTrailing.TabIndex = 6;
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxPrice.Enabled = false;
            this.textBoxPrice.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPrice.Location = new Point(233, 28);
            this.textBoxPrice.Margin = new Padding(4, 4, 4, 4);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.Size = new Size(81, 24);
            this.textBoxPrice.TabIndex = 3;
            // 
            // labelPrice
            // 
            this.labelPrice.AutoSize = true;
            this.labelPrice.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelPrice.Location = new Point(231, 10);
            this.labelPrice.Margin = new Padding(4, 0, 4, 0);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new Size(40, 17);
            this.labelPrice.TabIndex = 28;
            this.labelPrice.Text = "Price";
            // 
            // labelQty
            // 
            this.labelQty.AutoSize = true;
            this.labelQty.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelQty.Location = new Point(131, 9);
            this.labelQty.Margin = new Padding(4, 0, 4, 0);
            this.labelQty.Name = "labelQty";
            this.labelQty.Size = new Size(28, 17);
            this.labelQty.TabIndex = 27;
            this.labelQty.Text = "Lot";
            // 
            // labelTriggerPrice
            // 
            this.labelTriggerPrice.AutoSize = true;
            this.labelTriggerPrice.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelTriggerPrice.Location = new Point(328, 10);
            this.labelTriggerPrice.Margin = new Padding(4, 0, 4, 0);
            this.labelTriggerPrice.Name = "labelTriggerPrice";
            this.labelTriggerPrice.Size = new Size(90, 17);
            this.labelTriggerPrice.TabIndex = 26;
            this.labelTriggerPrice.Text = "Trigger Price";
            // 
            // labelStopLoss
            // 
            this.labelStopLoss.AutoSize = true;
            this.labelStopLoss.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelStopLoss.Location = new Point(13, 70);
            this.labelStopLoss.Margin = new Padding(4, 0, 4, 0);
            this.labelStopLoss.Name = "labelStopLoss";
            this.labelStopLoss.Size = new Size(71, 17);
            this.labelStopLoss.TabIndex = 24;
            this.labelStopLoss.Text = "Stop Loss";
            // 
            // labelTrailing
            // 
            this.labelTrailing.AutoSize = true;
            this.labelTrailing.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelTrailing.Location = new Point(128, 70);
            this.labelTrailing.Margin = new Padding(4, 0, 4, 0);
            this.labelTrailing.Name = "labelTrailing";
            this.labelTrailing.Size = new Size(55, 17);
            this.labelTrailing.TabIndex = 22;
            this.labelTrailing.Text = "Trailing";
            // 
            // labelOrderType
            // 
            this.labelOrderType.AutoSize = true;
            this.labelOrderType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelOrderType.Location = new Point(12, 10);
            this.labelOrderType.Margin = new Padding(4, 0, 4, 0);
            this.labelOrderType.Name = "labelOrderType";
            this.labelOrderType.Size = new Size(81, 17);
            this.labelOrderType.TabIndex = 19;
            this.labelOrderType.Text = "Order Type";
            // 
            // comboBoxOrderType
            // 
            this.comboBoxOrderType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOrderType.FormattingEnabled = true;
            this.comboBoxOrderType.Items.AddRange(new object[] {
            "LIMIT",
            "MARKET",
            "STOP",
            "STOPLIMIT"});
            this.comboBoxOrderType.Location = new Point(15, 28);
            this.comboBoxOrderType.Margin = new Padding(4, 4, 4, 4);
            this.comboBoxOrderType.Name = "comboBoxOrderType";
            this.comboBoxOrderType.Size = new Size(100, 24);
            this.comboBoxOrderType.TabIndex = 1;
            // 
            // StrategyParameterForm1
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Silver;
            this.ClientSize = new Size(436, 130);
            this.Controls.Add(this.buttonSubmit);
            this.Controls.Add(this.textBoxQty);
            this.Controls.Add(this.textBoxTriggerPrice);
            this.Controls.Add(this.textBoxStopLoss);
            this.Controls.Add(this.textBoxTrailing);
            this.Controls.Add(this.textBoxPrice);
            this.Controls.Add(this.labelPrice);
            this.Controls.Add(this.labelQty);
            this.Controls.Add(this.labelTriggerPrice);
            this.Controls.Add(this.labelStopLoss);
            this.Controls.Add(this.labelTrailing);
            this.Controls.Add(this.labelOrderType);
            this.Controls.Add(this.comboBoxOrderType);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.Name = "StrategyParameterForm1";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Cover Order";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
