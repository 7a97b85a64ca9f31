/*
 * Empty form; its constructor only builds the designer layout.
 */
using System.Windows.Forms;

namespace CYTEVIO.Blitz.Strategy.Plugins.CashFuturesX1
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
