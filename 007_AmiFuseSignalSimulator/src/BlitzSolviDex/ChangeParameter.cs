using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using SolviDex;

namespace BlitzSolviDex
{
    /// <summary>
    /// Edits the parameters of one or more instances: the grid shows the first instance's values, and each
    /// value the user changes is set on every instance (as the type the instance holds) and saved with
    /// ChangeStrategyInstanceParameter.
    /// </summary>
    public class ChangeParameter : Form
    {
        private readonly List<StrategyInstanceInfo> _instances;
        private readonly IStrategyInstanceCollection _strategyInstanceCollection;
        private readonly Dictionary<string, string> _shown = new Dictionary<string, string>();
        private DataGridView parameterGrid;
        private Button saveBtn;

        public ChangeParameter(MainUIClass mainUIClass, List<StrategyInstanceInfo> instances, IStrategyInstanceCollection strategyInstanceCollection)
        {
            _instances = instances;
            _strategyInstanceCollection = strategyInstanceCollection;
            InitializeComponent();
            this.Text = "Change Parameters: " + string.Join(", ", instances.Select(i => i.InstanceName));
            foreach (StrategyParameterInfo p in instances[0].StrategyParameters)
            {
                _shown[p.Name] = Convert.ToString(p.Value, CultureInfo.InvariantCulture);
                parameterGrid.Rows.Add(p.Name, _shown[p.Name]);
            }
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            parameterGrid.EndEdit();
            var changed = parameterGrid.Rows.Cast<DataGridViewRow>()
                .Select(r => new { Name = (string)r.Cells[0].Value, Text = Convert.ToString(r.Cells[1].Value) ?? "" })
                .Where(r => r.Text != _shown[r.Name]).ToList();
            var updates = new Dictionary<long, StrategyParameterInfo[]>();
            foreach (StrategyInstanceInfo instance in _instances)
            {
                StrategyParameterInfo[] parameters = instance.StrategyParameters.Select(p => p.Clone()).ToArray();
                foreach (var row in changed)
                {
                    StrategyParameterInfo p = parameters.FirstOrDefault(x => x.Name == row.Name);
                    if (p == null) continue;
                    try
                    {
                        p.Value = p.Value == null || p.Value is string ? row.Text : Convert.ChangeType(row.Text, p.Value.GetType(), CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Invalid value for " + row.Name + ": " + row.Text, "ERROR");
                        return;
                    }
                }
                updates[instance.StrategyInstanceID] = parameters;
            }
            foreach (var update in updates)
            {
                string errorMessage;
                if (!_strategyInstanceCollection.ChangeStrategyInstanceParameter(update.Key, update.Value, out errorMessage))
                {
                    MessageBox.Show(errorMessage, "ERROR");
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.parameterGrid = new DataGridView();
            this.saveBtn = new Button();
            this.parameterGrid.Dock = DockStyle.Fill;
            this.parameterGrid.AllowUserToAddRows = false;
            this.parameterGrid.AllowUserToDeleteRows = false;
            this.parameterGrid.RowHeadersVisible = false;
            this.parameterGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.parameterGrid.Columns.Add("Name", "Name");
            this.parameterGrid.Columns.Add("Value", "Value");
            this.parameterGrid.Columns[0].ReadOnly = true;
            this.saveBtn.Dock = DockStyle.Bottom;
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Text = "Save";
            this.saveBtn.Click += new EventHandler(this.saveBtn_Click);
            this.ClientSize = new System.Drawing.Size(420, 520);
            this.Controls.Add(this.parameterGrid);
            this.Controls.Add(this.saveBtn);
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
