/*
 * A bare form whose single numeric spinner comes from InitializeComponent.
 */
using System.Windows.Forms;

namespace CYTEVIO.Blitz.StrategyPlugins.Option2LegX2
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
