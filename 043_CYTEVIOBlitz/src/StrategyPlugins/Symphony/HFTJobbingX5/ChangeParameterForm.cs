/*
 * Edits an instance's parameters as text in a two-column grid and writes them back with their
 * types restored. Init stores the collection that performs the save, and ResetUI points the form
 * at one instance and refills the grid. Save converts each cell to the type of that instance's
 * current value, then hands a complete array of cloned parameters to
 * ChangeStrategyInstanceParameter. Save reads the instance from the field that ResetUI sets, so
 * ResetUI has to run first.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;

namespace CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTJobbingX5
{
    /// <summary>
    /// Shows the parameters of one strategy instance, lets the user edit their values and saves them
    /// with ChangeStrategyInstanceParameter. The provider builds it once, binds it with Init and calls
    /// ResetUI each time it hands the form out for an instance.
    /// </summary>
    internal class ChangeParameterForm : Syncfusion.Windows.Forms.Office2007Form
    {
        ICustomizationHandler _customizationHandler = null;

        IStrategyInstanceCollection _strategyInstanceCollection = null;

        /// <summary>
        /// Set by ResetUI and read by Save; it stays null until ResetUI first runs.
        /// </summary>
        IStrategyInstanceRuntimePropertyInfo _strategyInstanceRuntimePropertyInfo = null;

        DataGridView dgvParameters;
        DataGridViewTextBoxColumn colName;
        DataGridViewTextBoxColumn colValue;
        Button btnSave;
        Button btnCancel;
        Label lblErrorText;

        public ChangeParameterForm()
        {
            InitializeComponent();
        }

        public void Init(ICustomizationHandler customizationHandler, IStrategyInstanceCollection strategyInstanceCollection)
        {
            _customizationHandler = customizationHandler;
            _strategyInstanceCollection = strategyInstanceCollection;
        }

        /// <summary>
        /// Loads the given instance's current parameters, dropping any unsaved edits.
        /// </summary>
        public void ResetUI(IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            _strategyInstanceRuntimePropertyInfo = strategyInstanceRuntimePropertyInfo;
            StrategyInstanceInfo instanceInfo = strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo;
            this.Text = "Change Parameters of [" + instanceInfo.InstanceName + "]";
            lblErrorText.Text = string.Empty;
            dgvParameters.Rows.Clear();
            foreach (StrategyParameterInfo parameterInfo in instanceInfo.StrategyParameters)
                dgvParameters.Rows.Add(parameterInfo.Name, Convert.ToString(parameterInfo.Value, CultureInfo.InvariantCulture));
        }

        private void OnButtonSaveClicked(object sender, EventArgs e)
        {
            StrategyInstanceInfo instanceInfo = _strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo;
            // Values are written onto the objects that Clone returns. A cell that fails to convert
            // therefore leaves the instance's StrategyParameters untouched, and nothing is sent.
            StrategyParameterInfo[] parameters = instanceInfo.StrategyParameters.Select(parameterInfo => parameterInfo.Clone()).ToArray();
            foreach (DataGridViewRow row in dgvParameters.Rows)
            {
                // Rows come from the same StrategyParameters in ResetUI and the name column is
                // read-only, so a match is found. If two parameters share a name, every such row
                // writes to the first match.
                StrategyParameterInfo parameterInfo = parameters.First(p => p.Name == (string)row.Cells[0].Value);
                string text = Convert.ToString(row.Cells[1].Value, CultureInfo.InvariantCulture) ?? string.Empty;
                // Example: for a value held as the int 5, the cell " 7 " is trimmed and becomes 7.
                // The cell "7.5" throws in ChangeType, so the label names the parameter and Save
                // stops before anything is sent. A null or string value takes the cell text
                // untrimmed.
                try
                {
                    // A value keeps the type the instance holds (a whole number stays a whole number).
                    parameterInfo.Value = parameterInfo.Value == null || parameterInfo.Value is string ? text : Convert.ChangeType(text.Trim(), parameterInfo.Value.GetType(), CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    lblErrorText.Text = "Invalid value for [" + parameterInfo.Name + "].";
                    return;
                }
            }

            string errorString;
            // On refusal the collection's reason is shown, and the form stays open with the edits
            // still in place.
            if (!_strategyInstanceCollection.ChangeStrategyInstanceParameter(instanceInfo.StrategyInstanceID, parameters, out errorString))
            {
                lblErrorText.Text = errorString;
                return;
            }
            DialogResult = DialogResult.OK;
            Hide();
        }

        private void OnButtonCancelClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Hide();
        }

        /// <summary>
        /// Adding and deleting rows are disabled so the grid keeps exactly one row per parameter.
        /// The name lookup in Save depends on this.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvParameters = new DataGridView();
            this.colName = new DataGridViewTextBoxColumn();
            this.colValue = new DataGridViewTextBoxColumn();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.lblErrorText = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvParameters
            // 
            this.dgvParameters.AllowUserToAddRows = false;
            this.dgvParameters.AllowUserToDeleteRows = false;
            this.dgvParameters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvParameters.Columns.AddRange(new DataGridViewColumn[] { this.colName, this.colValue });
            this.dgvParameters.Location = new System.Drawing.Point(12, 12);
            this.dgvParameters.Name = "dgvParameters";
            this.dgvParameters.RowHeadersVisible = false;
            this.dgvParameters.Size = new System.Drawing.Size(410, 330);
            this.dgvParameters.TabIndex = 0;
            // 
            // colName
            // 
            this.colName.HeaderText = "Parameter";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 200;
            // 
            // colValue
            // 
            this.colValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            // 
            // lblErrorText
            // 
            this.lblErrorText.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblErrorText.ForeColor = System.Drawing.Color.Red;
            this.lblErrorText.Location = new System.Drawing.Point(12, 354);
            this.lblErrorText.Name = "lblErrorText";
            this.lblErrorText.Size = new System.Drawing.Size(230, 27);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Location = new System.Drawing.Point(246, 354);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 27);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new EventHandler(this.OnButtonSaveClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(337, 354);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.OnButtonCancelClicked);
            // 
            // ChangeParameterForm
            // 
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 391);
            this.Controls.Add(this.dgvParameters);
            this.Controls.Add(this.lblErrorText);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeParameterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Change Parameters";
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
