// Stand-in for the Syncfusion grid library: the style and layout types the forms' designer code sets.
// They hold the values; the stand-in grid (SyncGridControl, a DataGridView) draws with its own styles.
using System.Collections.Generic;
using System.Drawing;

namespace Syncfusion.Drawing
{
    public enum GradientStyle { None, Vertical, Horizontal }

    public class BrushInfo
    {
        public Color BackColor { get; }
        public BrushInfo(Color color) { BackColor = color; }
        /// <summary>
        /// A gradient brush keeps only its starting colour in this stub, so the end colour and the
        /// gradient style are ignored and BackColor reads as that one colour. Syncfusion's
        /// BrushInfo, by contrast, paints a gradient running from the first colour to the second in
        /// the given style.
        /// </summary>
        public BrushInfo(GradientStyle style, Color from, Color to) { BackColor = from; }
    }
}

namespace Syncfusion.Windows.Forms
{
    public enum GridVisualStyles { SystemTheme, Office2007Blue, Office2007Silver, Office2007Black }
}

namespace Syncfusion.Windows.Forms.Grid
{
    using Syncfusion.Drawing;

    public enum GridBorderStyle { None, Solid, Dotted, Dashed }
    public enum GridVerticalAlignment { Top, Middle, Bottom }
    public enum GridHorizontalAlignment { Left, Center, Right }
    public enum GridScrollbarMode { Disabled, Automatic, Enabled, Shared }
    public enum GridSerializeCellsBehavior { SerializeAll, SerializeColRowHeaderOnly, SerializeNone }

    public class GridBorder
    {
        public GridBorderStyle Style { get; }
        public GridBorder(GridBorderStyle style) { Style = style; }
    }

    public class GridBordersInfo
    {
        public GridBorder Bottom { get; set; }
        public GridBorder Left { get; set; }
        public GridBorder Right { get; set; }
        public GridBorder Top { get; set; }
    }

    public class GridFontInfo
    {
        public bool Bold { get; set; }
        public string Facename { get; set; }
        public bool Italic { get; set; }
        public float Size { get; set; }
        public bool Strikeout { get; set; }
        public bool Underline { get; set; }
        public GraphicsUnit Unit { get; set; }
    }

    public class GridStyleInfo
    {
        public GridBordersInfo Borders { get; } = new GridBordersInfo();
        public GridFontInfo Font { get; } = new GridFontInfo();
        public string CellType { get; set; }
        public string BaseStyle { get; set; }
        public BrushInfo Interior { get; set; }
        public Color TextColor { get; set; }
        public GridVerticalAlignment VerticalAlignment { get; set; }
        public GridHorizontalAlignment HorizontalAlignment { get; set; }
    }

    public class GridBaseStyle
    {
        public string Name { get; set; }
        public GridStyleInfo StyleInfo { get; } = new GridStyleInfo();
    }

    public class GridCellInfo
    {
        public int Col { get; set; }
        public int Row { get; set; }
        public GridStyleInfo StyleInfo { get; } = new GridStyleInfo();
    }

    public class GridColWidth
    {
        public int Index { get; }
        public int Width { get; }
        public GridColWidth(int index, int width) { Index = index; Width = width; }
    }

    public class GridRowHeight
    {
        public int Index { get; }
        public int Height { get; }
        public GridRowHeight(int index, int height) { Index = index; Height = height; }
    }

    public class GridRowColCountEventArgs : System.EventArgs
    {
        public int Count { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void GridRowColCountEventHandler(object sender, GridRowColCountEventArgs e);

    public class GridCellClickEventArgs : System.EventArgs
    {
        public int RowIndex { get; }
        public int ColIndex { get; }
        public System.Windows.Forms.MouseEventArgs MouseEventArgs { get; }
        public GridCellClickEventArgs(int rowIndex, int colIndex, System.Windows.Forms.MouseEventArgs mouseEventArgs)
        {
            RowIndex = rowIndex; ColIndex = colIndex; MouseEventArgs = mouseEventArgs;
        }
    }

    public delegate void GridCellClickEventHandler(object sender, GridCellClickEventArgs e);
}
