/*
 * Adds an event handler to the main form class that does nothing.
 */
using System;
using System.Windows.Forms;

namespace MultiLegStrategy
{
    public partial class MultiLegStrategy : Form
    {
        private void txtMaxLevelPriceChanged(object sender, EventArgs e)
        {
            
        }
    }
}
