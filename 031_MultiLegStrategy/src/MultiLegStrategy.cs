/*
 * Part of the strategy form that selects a numeric field's whole text when it gets focus, so
 * typing replaces the value rather than adding to it; the price-changed handler has an empty body.
 */
using System;
using System.Linq;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using System.Windows.Forms;
using CYTEVIO.Blitz.Client.Core;

namespace MultiLegStrategy
{
    #region MultiLegStrategy

    public partial class MultiLegStrategy : Form
    {
        private void numericUpDownCycle_Enter(object sender, EventArgs e)
        {
            // Selecting from index 0 for Text.Length characters highlights the entire displayed
            // value, including any decimal places the control shows.
            numericUpDownCycle.Select(0, numericUpDownCycle.Text.Length);
        }
        private void numericUpDownMaxProfit_Enter(object sender, EventArgs e)
        {
            numericUpDownMaxProfit.Select(0, numericUpDownMaxProfit.Text.Length);
        }

        private void numericUpDownMaxLoss_Enter(object sender, EventArgs e)
        {
            numericUpDownMaxLoss.Select(0, numericUpDownMaxLoss.Text.Length);
        }

        private void txtMaxLevelPriceChanged(object sender, EventArgs e)
        {

        }
    }
    
    #endregion
}
