// Stand-in for the Syncfusion controls: NumericUpDownExt as a WinForms NumericUpDown.
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class NumericUpDownExt : NumericUpDown
    {
        public Size BeforeTouchSize { get; set; }
        public Color MetroColor { get; set; }
    }
}
