using System;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;

namespace CandleBreakoutStrategyPlugin.Forms
{
    /// <summary>
    /// Parameter dialog of one instance: its parameters are edited in the grid and saved with
    /// ChangeStrategyInstanceParameter.
    /// </summary>
    public class StrategyParameterForm : ParameterForm
    {
        private StrategyInstanceInfo _strategyInstanceInfo;
        private IStrategyInstanceCollection _strategyInstanceCollection;

        public StrategyParameterForm() : base("Save", 12)
        {
            Name = "StrategyParameterForm";
        }

        internal void Init(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceCollection strategyInstanceCollection)
        {
            _strategyInstanceInfo = strategyInstanceInfo;
            _strategyInstanceCollection = strategyInstanceCollection;
            Text = "Change Parameters : " + strategyInstanceInfo.InstanceName;
            FillParameters(strategyInstanceInfo.StrategyParameters);
        }

        protected override void buttonOk_Click(object sender, EventArgs e)
        {
            // Null stops the save; the instance keeps its current parameters.
            StrategyParameterInfo[] parameters = ReadParameters(_strategyInstanceInfo.StrategyParameters);
            if (parameters == null)
                return;

            string message = string.Empty;
            // On failure the dialog stays open with the edits, so the user can retry.
            if (!_strategyInstanceCollection.ChangeStrategyInstanceParameter(_strategyInstanceInfo.StrategyInstanceID, parameters, ref message))
            {
                MessageBox.Show(string.Format("Unable to change parameters. Reason : {0}", message), "ERROR");
                return;
            }
            // OK is set only after the change is accepted, so callers can test DialogResult.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
