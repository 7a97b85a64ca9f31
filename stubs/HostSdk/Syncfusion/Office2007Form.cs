// Stand-in for the Syncfusion controls: Office2007Form as a WinForms Form.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public class Office2007Form : Form
    {
    }
}
