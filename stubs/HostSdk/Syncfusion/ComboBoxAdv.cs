// Stand-in for the Syncfusion controls: ComboBoxAdv as a WinForms ComboBox.
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class ComboBoxAdv : ComboBox, System.ComponentModel.ISupportInitialize
    {
        /// <summary>False: only the list's items can be chosen (the stand-in makes the box a drop-down list).</summary>
        public bool AllowNewText { get; set; } = true;
        public Size BeforeTouchSize { get; set; }
        public Office2007Theme Office2007ColorTheme { get; set; }
        public VisualStyle Style { get; set; }
        public void BeginInit() { }
        public void EndInit() { if (!AllowNewText) DropDownStyle = ComboBoxStyle.DropDownList; }
    }
}
