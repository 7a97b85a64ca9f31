/*
 * Shows a form that loads six named parameters of one strategy instance into numeric fields, lets
 * the user edit them, and submits them. The constructor reads StartPrice, EntryDiff, ExitDiff,
 * MaxProfit, MaxLoss and ExitLevel from the instance's StrategyParameters, and Init supplies the
 * collection used to submit. On Change, generatePerameterArray writes the field values back into
 * those same parameter objects, and the whole array goes to ChangeStrategyInstanceParameter. Any
 * returned message is then shown and the form disposes itself. Init must run before Change is
 * clicked, because only Init assigns the collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;

namespace MultiLegStrategy.Forms
{
    /// <summary>
    /// Form bound to one StrategyInstanceInfo; its numeric controls are public, so callers can read
    /// or set them directly.
    /// </summary>
    public class ChangePera : System.Windows.Forms.Form
    {
        #region Designer Generated Code.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless designer components were added, and this check keeps
            // Dispose from failing in that case.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonChange = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.numericUpDownExitLevel = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDownMaxProfit = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownMaxLoss = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownTrailSL = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownEntryDiff = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownStartPrice = new System.Windows.Forms.NumericUpDown();
            this.lbl_Lot = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxProfit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrailSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new System.Drawing.Point(843, 139);
            this.buttonChange.Margin = new System.Windows.Forms.Padding(4);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(108, 41);
            this.buttonChange.TabIndex = 7;
            this.buttonChange.Text = "Change";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.numericUpDownExitLevel);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.numericUpDownMaxProfit);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericUpDownMaxLoss);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numericUpDownTrailSL);
            this.groupBox1.Controls.Add(this.numericUpDownEntryDiff);
            this.groupBox1.Controls.Add(this.numericUpDownStartPrice);
            this.groupBox1.Controls.Add(this.lbl_Lot);
            this.groupBox1.Controls.Add(this.buttonChange);
            this.groupBox1.Location = new System.Drawing.Point(6, 11);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox1.Size = new System.Drawing.Size(996, 201);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Strategy Parameter";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(838, 56);
            this.label16.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(91, 25);
            this.label16.TabIndex = 1019;
            this.label16.Text = "ExitLevel";
            // 
            // numericUpDownExitLevel
            // 
            this.numericUpDownExitLevel.BackColor = System.Drawing.Color.White;
            this.numericUpDownExitLevel.DecimalPlaces = 2;
            this.numericUpDownExitLevel.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownExitLevel.Location = new System.Drawing.Point(832, 89);
            this.numericUpDownExitLevel.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownExitLevel.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownExitLevel.Minimum = new decimal(new int[] {
            99999999,
            0,
            0,
            -2147483648});
            this.numericUpDownExitLevel.Name = "numericUpDownExitLevel";
            this.numericUpDownExitLevel.Size = new System.Drawing.Size(139, 29);
            this.numericUpDownExitLevel.TabIndex = 6;
            this.numericUpDownExitLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownExitLevel.Enter += new System.EventHandler(this.numericUpDownExitLevel_Enter);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(532, 57);
            this.label14.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(94, 25);
            this.label14.TabIndex = 1015;
            this.label14.Text = "MaxProfit";
            // 
            // numericUpDownMaxProfit
            // 
            this.numericUpDownMaxProfit.BackColor = System.Drawing.Color.White;
            this.numericUpDownMaxProfit.DecimalPlaces = 2;
            this.numericUpDownMaxProfit.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownMaxProfit.Location = new System.Drawing.Point(512, 89);
            this.numericUpDownMaxProfit.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownMaxProfit.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownMaxProfit.Name = "numericUpDownMaxProfit";
            this.numericUpDownMaxProfit.Size = new System.Drawing.Size(139, 29);
            this.numericUpDownMaxProfit.TabIndex = 4;
            this.numericUpDownMaxProfit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownMaxProfit.Value = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            this.numericUpDownMaxProfit.Enter += new System.EventHandler(this.numericUpDownMaxProfit_Enter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(682, 58);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 25);
            this.label2.TabIndex = 1014;
            this.label2.Text = "MaxLoss";
            // 
            // numericUpDownMaxLoss
            // 
            this.numericUpDownMaxLoss.BackColor = System.Drawing.Color.White;
            this.numericUpDownMaxLoss.DecimalPlaces = 2;
            this.numericUpDownMaxLoss.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownMaxLoss.Location = new System.Drawing.Point(678, 89);
            this.numericUpDownMaxLoss.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownMaxLoss.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownMaxLoss.Name = "numericUpDownMaxLoss";
            this.numericUpDownMaxLoss.Size = new System.Drawing.Size(139, 29);
            this.numericUpDownMaxLoss.TabIndex = 5;
            this.numericUpDownMaxLoss.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownMaxLoss.Value = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            this.numericUpDownMaxLoss.Enter += new System.EventHandler(this.numericUpDownMaxLoss_Enter);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(365, 54);
            this.label7.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(133, 25);
            this.label7.TabIndex = 1011;
            this.label7.Text = "TrailStopLoss";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(185, 54);
            this.label3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 25);
            this.label3.TabIndex = 1010;
            this.label3.Text = "Entry Diff";
            // 
            // numericUpDownTrailSL
            // 
            this.numericUpDownTrailSL.BackColor = System.Drawing.Color.White;
            this.numericUpDownTrailSL.DecimalPlaces = 2;
            this.numericUpDownTrailSL.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownTrailSL.Location = new System.Drawing.Point(356, 89);
            this.numericUpDownTrailSL.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownTrailSL.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownTrailSL.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownTrailSL.Name = "numericUpDownTrailSL";
            this.numericUpDownTrailSL.Size = new System.Drawing.Size(139, 29);
            this.numericUpDownTrailSL.TabIndex = 3;
            this.numericUpDownTrailSL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownTrailSL.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownTrailSL.Enter += new System.EventHandler(this.numericUpDownTrailSL_Enter);
            // 
            // numericUpDownEntryDiff
            // 
            this.numericUpDownEntryDiff.BackColor = System.Drawing.Color.White;
            this.numericUpDownEntryDiff.DecimalPlaces = 2;
            this.numericUpDownEntryDiff.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownEntryDiff.Location = new System.Drawing.Point(190, 89);
            this.numericUpDownEntryDiff.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownEntryDiff.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numericUpDownEntryDiff.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownEntryDiff.Name = "numericUpDownEntryDiff";
            this.numericUpDownEntryDiff.Size = new System.Drawing.Size(139, 29);
            this.numericUpDownEntryDiff.TabIndex = 2;
            this.numericUpDownEntryDiff.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownEntryDiff.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownEntryDiff.Enter += new System.EventHandler(this.numericUpDownEntryDiff_Enter);
            // 
            // numericUpDownStartPrice
            // 
            this.numericUpDownStartPrice.BackColor = System.Drawing.Color.White;
            this.numericUpDownStartPrice.DecimalPlaces = 2;
            this.numericUpDownStartPrice.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownStartPrice.Location = new System.Drawing.Point(34, 89);
            this.numericUpDownStartPrice.Margin = new System.Windows.Forms.Padding(6);
            this.numericUpDownStartPrice.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numericUpDownStartPrice.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.numericUpDownStartPrice.Name = "numericUpDownStartPrice";
            this.numericUpDownStartPrice.Size = new System.Drawing.Size(128, 29);
            this.numericUpDownStartPrice.TabIndex = 1;
            this.numericUpDownStartPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownStartPrice.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownStartPrice.Enter += new System.EventHandler(this.numericUpDownStartPrice_Enter);
            // 
            // lbl_Lot
            // 
            this.lbl_Lot.AutoSize = true;
            this.lbl_Lot.ForeColor = System.Drawing.Color.Black;
            this.lbl_Lot.Location = new System.Drawing.Point(29, 58);
            this.lbl_Lot.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lbl_Lot.Name = "lbl_Lot";
            this.lbl_Lot.Size = new System.Drawing.Size(149, 25);
            this.lbl_Lot.TabIndex = 1009;
            this.lbl_Lot.Text = "UnderlyingPrice";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(2, 6);
            this.panel1.Margin = new System.Windows.Forms.Padding(6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1008, 213);
            this.panel1.TabIndex = 106;
            // 
            // ChangePera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(1014, 244);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ChangePera";
            this.Text = "ChangeParameter";
            this.Load += new System.EventHandler(this.ChangePera_Load_1);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxProfit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrailSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private CustomizationProvider _cProvider;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.NumericUpDown numericUpDownTrailSL;
        public System.Windows.Forms.NumericUpDown numericUpDownEntryDiff;
        public System.Windows.Forms.NumericUpDown numericUpDownStartPrice;
        private Label lbl_Lot;
        /// <summary>
        /// The instance being edited. The constructor sets it and Init can replace it, and on
        /// Change its StrategyParameters entries are modified in place.
        /// </summary>
        private CYTEVIO.Blitz.Core.StrategyInstanceInfo strategyInstanceInfo;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.NumericUpDown numericUpDownMaxProfit;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown numericUpDownMaxLoss;
        /// <summary>
        /// Only Init assigns this, so buttonChange_Click depends on Init having run first.
        /// </summary>
        private CYTEVIO.Blitz.ClientRepository.IStrategyInstanceCollection strategyInstanceCollection;
        private Label label16;
        public NumericUpDown numericUpDownExitLevel;
        private System.ComponentModel.IContainer components = null;

        public ChangePera(CustomizationProvider _cProvider,
                                StrategyInstanceInfo strategyInstanceInfo)
        {
            this._cProvider = _cProvider;
            this.strategyInstanceInfo = strategyInstanceInfo;
            // This must run before the assignments below, because it creates the NumericUpDown
            // controls they write to.
            InitializeComponent();

            // Each parameter is found by exact Name. If the name is missing, Find returns null and
            // the .Value access throws. A converted value outside a control's Minimum or Maximum
            // makes the Value setter throw ArgumentOutOfRangeException.
            numericUpDownStartPrice.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().
                Find(iterator => iterator.Name == "StartPrice").Value);


            numericUpDownEntryDiff.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().
                Find(iterator => iterator.Name == "EntryDiff").Value);

            // The TrailStopLoss field is bound to the parameter named ExitDiff, and
            // generatePerameterArray writes it back under that same name.
            numericUpDownTrailSL.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().
                    Find(iterator => iterator.Name == "ExitDiff").Value);

            numericUpDownMaxProfit.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().
                    Find(iterator => iterator.Name == "MaxProfit").Value);

            numericUpDownMaxLoss.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().
                    Find(iterator => iterator.Name == "MaxLoss").Value);

            numericUpDownExitLevel.Value = Convert.ToDecimal(strategyInstanceInfo.StrategyParameters.ToList().
                    Find(iterator => iterator.Name == "ExitLevel").Value); 

        }

        private void ChangePera_Load(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            string message;
            StrategyParameterInfo[] _StrategyParameter = generatePerameterArray();
            this.strategyInstanceCollection.ChangeStrategyInstanceParameter(this.strategyInstanceInfo.StrategyInstanceID,
                                                _StrategyParameter, out message);

            this.Dispose();
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void textBoxDQP_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ToList copies only references, and these member assignments compile only if
        /// StrategyParameterInfo is a class. Each Value set here therefore changes the entry inside
        /// strategyInstanceInfo.StrategyParameters. That same array is returned, so any other
        /// parameters it holds are sent unchanged.
        /// </summary>
        private StrategyParameterInfo[] generatePerameterArray()
        {


            strategyInstanceInfo.StrategyParameters.ToList().
                        Find(iterator => iterator.Name == "StartPrice").Value = numericUpDownStartPrice.Value;
            strategyInstanceInfo.StrategyParameters.ToList().
                Find(iterator => iterator.Name == "ExitDiff").Value = numericUpDownTrailSL.Value;

            strategyInstanceInfo.StrategyParameters.ToList().
                        Find(iterator => iterator.Name == "EntryDiff").Value = numericUpDownEntryDiff.Value;

            strategyInstanceInfo.StrategyParameters.ToList().
                Find(iterator => iterator.Name == "MaxProfit").Value = numericUpDownMaxProfit.Value;

            strategyInstanceInfo.StrategyParameters.ToList().
                        Find(iterator => iterator.Name == "MaxLoss").Value = numericUpDownMaxLoss.Value;
            strategyInstanceInfo.StrategyParameters.ToList().
                Find(iterator => iterator.Name == "ExitLevel").Value = numericUpDownExitLevel.Value;

            return strategyInstanceInfo.StrategyParameters;
        }

        /// <summary>
        /// Init may swap in a different instance than the constructor's, but the fields already
        /// hold the constructor instance's values, so those values are what get written into this
        /// one.
        /// </summary>
        public void Init(
            StrategyInstanceInfo strategyInstanceInfo,
            IStrategyInstanceCollection strategyInstanceCollection)
        {
            this.strategyInstanceInfo = strategyInstanceInfo;
            this.strategyInstanceCollection = strategyInstanceCollection;
        }

        private void ChangePera_Load_1(object sender, EventArgs e)
        {

        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            string message;
            StrategyParameterInfo[] _StrategyParameter = generatePerameterArray();
            this.strategyInstanceCollection.ChangeStrategyInstanceParameter(this.strategyInstanceInfo.StrategyInstanceID,
                                                _StrategyParameter, out message);

            // ChangeStrategyInstanceParameter reports through the out message, and a null or empty
            // message means nothing is shown.
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(this, message, this.Text);
            }

            // The form is disposed whether or not a message appeared, so it closes after each
            // Change that completes without an exception.
            this.Dispose();
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Selecting all the text on entry lets a typed number replace the whole value instead of
        /// being inserted into it. The five handlers below do the same for their own fields.
        /// </summary>
        private void numericUpDownExitLevel_Enter(object sender, EventArgs e)
        {
            numericUpDownExitLevel.Select(0, numericUpDownExitLevel.Text.Length);
        }

        private void numericUpDownMaxProfit_Enter(object sender, EventArgs e)
        {
            numericUpDownMaxProfit.Select(0, numericUpDownMaxProfit.Text.Length);
        }

        private void numericUpDownMaxLoss_Enter(object sender, EventArgs e)
        {
            numericUpDownMaxLoss.Select(0, numericUpDownMaxLoss.Text.Length);
        }

        private void numericUpDownTrailSL_Enter(object sender, EventArgs e)
        {
            numericUpDownTrailSL.Select(0, numericUpDownTrailSL.Text.Length);
        }

        private void numericUpDownEntryDiff_Enter(object sender, EventArgs e)
        {
            numericUpDownEntryDiff.Select(0, numericUpDownEntryDiff.Text.Length);
        }

        private void numericUpDownStartPrice_Enter(object sender, EventArgs e)
        {
            numericUpDownStartPrice.Select(0, numericUpDownStartPrice.Text.Length);
        }
    }
}
