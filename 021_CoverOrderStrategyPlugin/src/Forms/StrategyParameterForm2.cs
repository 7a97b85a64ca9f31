/*
 * Shows a smaller dialog that edits only the stop loss and trailing values of a cover-order
 * strategy instance. Init must run first: it stores the instance and its collection and fills the
 * two boxes from the parameters named StopLoss and Trailing. On Submit, both values must parse to
 * numbers above zero. They are then written into clones of all the instance's parameters and saved
 * through the collection, after which the instance's CHANGE_PARAMETERS action command runs. The
 * form disposes itself only after a save with no error message.
 */
using QX.Base.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using CoverOrderStrategyPlugin.Constants;

namespace CoverOrderStrategyPlugin.Forms
{
    public class StrategyParameterForm2 : Form
    {
        private Button buttonSubmit;
        private TextBox textBoxStopLoss;
        private TextBox textBoxTrailing;
        private Label labelStopLoss;
        private Label labelTrailing;

        /// <summary>
        /// Set by Init and read by buttonSubmit_Click, so Init must run before Submit is clicked.
        /// </summary>
        private StrategyInstanceInfo _strategyInstanceInfo = null;

        private IStrategyInstanceCollection _strategyInstanceCollection = null;

        private IContainer components = null;


        /// <summary>
        /// Constructor 
        /// </summary>
        public StrategyParameterForm2()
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

            for (int i = 0; i < strategy.Length; i++)
            {
                // Other parameter names are skipped; a box whose parameter is absent stays empty
                // and is rejected on Submit.
                switch (strategy[i].Name)
                {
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
        /// OnClick event for Submit Button.
        /// </summary>
        private void buttonSubmit_Click(object sender, EventArgs e)
        {
            double stopLoss = 0;

            // Empty or unparsable text leaves 0, which the <= 0 check rejects together with
            // negative values.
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

            // Every parameter is sent back: each is a Clone() of the original, and only StopLoss
            // and Trailing receive new values, so the others keep their cloned values.
            var aStrategyObjs = new StrategyParameterInfo[_strategyInstanceInfo.StrategyParameters.Length];

            for (int i = 0; i < _strategyInstanceInfo.StrategyParameters.Length; i++)
            {
                StrategyParameterInfo strategyParam = _strategyInstanceInfo.StrategyParameters[i].Clone();

                aStrategyObjs[i] = strategyParam;

                switch (strategyParam.Name)
                {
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
            // picks up the new values. A reported error is shown and keeps the form open.
            _strategyInstanceCollection.ChangeStrategyInstanceParameter(_strategyInstanceInfo.StrategyInstanceID, aStrategyObjs, ref errorMsg);

            if (!string.IsNullOrEmpty(errorMsg))
            {
                MessageBox.Show(errorMsg);
                return;
            }

            ActionCommandInfo[] aActionCommandInfoArray =
                _strategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(_strategyInstanceInfo.StrategyInstanceID).ActionCommandInfoArray;

            // Only the first command with the CHANGE_PARAMETERS StaticID runs; if there is none,
            // nothing runs after the save.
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

            // Skipped on any earlier return, so validation or save errors leave the form open.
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
        /// Designer layout for the two boxes, their labels and the Submit button, whose Click is
        /// wired to buttonSubmit_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategyParameterForm2));
            this.buttonSubmit = new Button();
            this.textBoxStopLoss = new TextBox();
            this.textBoxTrailing = new TextBox();
            this.labelStopLoss = new Label();
            this.labelTrailing = new Label();
            this.SuspendLayout();
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonSubmit.Location = new Point(179, 25);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.Size = new Size(69, 21);
            this.buttonSubmit.TabIndex = 3;
            this.buttonSubmit.Text = "Submit";
            this.buttonSubmit.UseVisualStyleBackColor = true;
            this.buttonSubmit.Click += new EventHandler(this.buttonSubmit_Click);
            // 
            // textBoxStopLoss
            // 
            this.textBoxStopLoss.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxStopLoss.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxStopLoss.Location = new Point(10, 25);
            this.textBoxStopLoss.Name = "textBoxStopLoss";
            this.textBoxStopLoss.Size = new Size(69, 21);
            this.textBoxStopLoss.TabIndex = 1;
            // 
            // textBoxTrailing
            // 
            this.textBoxTrailing.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxTrailing.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTrailing.Location = new Point(91, 25);
            this.textBoxTrailing.Name = "textBoxTrailing";
            this.textBoxTrailing.Size = new Size(70, 21);
            this.textBoxTrailing.TabIndex = 2;
            // 
            // labelStopLoss
            // 
            this.labelStopLoss.AutoSize = true;
            this.labelStopLoss.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelStopLoss.Location = new Point(9, 10);
            this.labelStopLoss.Name = "labelStopLoss";
            this.labelStopLoss.Size = new Size(54, 13);
            this.labelStopLoss.TabIndex = 29;
            this.labelStopLoss.Text = "Stop Loss";
            // 
            // labelTrailing
            // 
            this.labelTrailing.AutoSize = true;
            this.labelTrailing.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelTrailing.Location = new Point(87, 10);
            this.labelTrailing.Name = "labelTrailing";
            this.labelTrailing.Size = new Size(41, 13);
            this.labelTrailing.TabIndex = 27;
            this.labelTrailing.Text = "Trailing";
            // 
            // StrategyParameterForm2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Silver;
            this.ClientSize = new Size(272, 59);
            this.Controls.Add(this.buttonSubmit);
            this.Controls.Add(this.textBoxStopLoss);
            this.Controls.Add(this.textBoxTrailing);
            this.Controls.Add(this.labelStopLoss);
            this.Controls.Add(this.labelTrailing);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "StrategyParameterForm2";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Cover Order";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
