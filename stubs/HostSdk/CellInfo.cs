// Stand-in for the host platform: one cell of a custom grid column, filled by the plugin's UpdateColumnValueAndStyle.
using System.Drawing;

namespace CYTEVIO.Base.Common
{
    public class CellInfo
    {
        public object CellValue { get; set; }
        public Color CellBackColor { get; set; } = Color.White;
        public Color CellForeColor { get; set; } = Color.Black;
        /// <summary>The host shows the cell only when the plugin sets this.</summary>
        public bool RequireToupdate { get; set; }
        public bool IsTotalRow { get; set; }
    }
}
