// Stand-in for the host platform's grid control (CYTEVIO.Blitz.Controls.SyncGrid): a DataGridView in
// virtual mode that asks its owner for the row count and for each cell's value and style through the
// events the plugins handle. Designer-only settings are kept as plain properties.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace CYTEVIO.Blitz.Controls.SyncGrid
{
    public class SyncGridCellStyle
    {
        public Color TextColor { get; set; }
        public Color BackColor { get; set; }
    }

    public class SyncGridQueryCellValueEventArgs : EventArgs
    {
        /// <summary>The data row (0 = first row under the header).</summary>
        public int RowIndex { get; internal set; }
        public SyncGridColumn SyncGridColumn { get; internal set; }
        public object CellValue { get; set; }
        public SyncGridCellStyle CellStyle { get; } = new SyncGridCellStyle();
        public bool StyleSettingHandled { get; set; }
    }

    public delegate void SyncGridQueryCellValueEventHandler(object sender, SyncGridQueryCellValueEventArgs e);

    public class SyncGridModelOptions { public SelectionMode ListBoxSelectionMode { get; set; } }
    public class SyncGridModel { public SyncGridModelOptions Options { get; } = new SyncGridModelOptions(); }

    public class SyncGridProperties
    {
        public Color BackgroundColor { get; set; }
        public bool DisplayHorzLines { get; set; }
        public bool DisplayVertLines { get; set; }
        public bool RowHeaders { get; set; }
    }

    /// <summary>Columns hidden by index (0 = the grid's leading header column).</summary>
    public class HiddenColumns
    {
        private readonly HashSet<int> _hidden = new HashSet<int>();
        public bool this[int col]
        {
            get => _hidden.Contains(col);
            set { if (value) _hidden.Add(col); else _hidden.Remove(col); }
        }
    }

    public class SyncGridControl : DataGridView, System.ComponentModel.ISupportInitialize
    {
        private readonly List<SyncGridColumn> _columns = new List<SyncGridColumn>();

        public SyncGridControl()
        {
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            CellValueNeeded += OnCellValueNeeded;
            // Mono reports e.Location relative to the grid already, as the owner's PointToRowCol takes it.
            CellMouseDoubleClick += (s, e) =>
                CellDoubleClick?.Invoke(this, new GridCellClickEventArgs(e.RowIndex + 1, e.ColumnIndex + 1, new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta)));
        }

        public void Init(QX.Common.Lib.ILogger logger, DirectoryInfo settingsDirectory, bool a, bool b, bool c) { }
        public void Init(CYTEVIO.Common.Lib.ILogger logger, DirectoryInfo settingsDirectory, bool a, bool b, bool c) { }

        public event GridRowColCountEventHandler QueryRowCount;
        public event SyncGridQueryCellValueEventHandler QueryUpdateCellStyleAndValue;
        public new event GridCellClickEventHandler CellDoubleClick;

        public void AddColumns(SyncGridColumn[] columns)
        {
            foreach (SyncGridColumn c in columns)
            {
                _columns.Add(c);
                Columns.Add(new DataGridViewTextBoxColumn { Name = c.ColumnName, HeaderText = c.HeaderText, Width = c.Width, SortMode = DataGridViewColumnSortMode.NotSortable });
            }
        }

        /// <summary>Asks the owner for the row count and redraws every cell.</summary>
        public void RefreshGrid()
        {
            var count = new GridRowColCountEventArgs();
            QueryRowCount?.Invoke(this, count);
            if (count.Handled && RowCount != count.Count) RowCount = count.Count;
            Invalidate();
        }

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var args = new SyncGridQueryCellValueEventArgs { RowIndex = e.RowIndex, SyncGridColumn = _columns[e.ColumnIndex] };
            QueryUpdateCellStyleAndValue?.Invoke(this, args);
            e.Value = args.CellValue;
            DataGridViewCellStyle style = Rows[e.RowIndex].Cells[e.ColumnIndex].Style;
            style.BackColor = RowColor;
            if (!args.CellStyle.TextColor.IsEmpty) style.ForeColor = args.CellStyle.TextColor;
        }

        /// <summary>Grid row/column of a point: row 0 is the header row, data rows start at 1.</summary>
        public bool PointToRowCol(Point point, out int row, out int col)
        {
            HitTestInfo hit = HitTest(point.X, point.Y);
            row = hit.RowIndex + 1;
            col = hit.ColumnIndex + 1;
            return hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.ColumnHeader;
        }

        public void SetLeftCol(int col) { if (col > 0 && col <= ColumnCount) FirstDisplayedScrollingColumnIndex = col - 1; }

        /// <summary>The colour of the row being drawn; the owner sets it while it answers a cell query.</summary>
        public Color RowColor { get; set; } = Color.White;
        public Color SelectedRowColor { get => DefaultCellStyle.SelectionBackColor; set => DefaultCellStyle.SelectionBackColor = value; }
        public Color RowAlternateColor { get; set; }
        public Color HeaderTextColor { get => ColumnHeadersDefaultCellStyle.ForeColor; set => ColumnHeadersDefaultCellStyle.ForeColor = value; }
        public int FrozenColumnCount { get; set; }
        public HiddenColumns HideCols { get; } = new HiddenColumns();
        public SyncGridModel Model { get; } = new SyncGridModel();
        public SyncGridProperties Properties { get; } = new SyncGridProperties();
        public List<GridBaseStyle> BaseStylesMap { get; } = new List<GridBaseStyle>();
        public List<GridColWidth> ColWidthEntries { get; } = new List<GridColWidth>();
        public List<GridRowHeight> RowHeightEntries { get; } = new List<GridRowHeight>();
        public List<GridCellInfo> GridCells { get; } = new List<GridCellInfo>();
        public bool AllowColumnCustomization { get; set; }
        public bool AllowColumnResizeUsingCellBoundaries { get; set; }
        public bool AllowMultiSelect { get => MultiSelect; set => MultiSelect = value; }
        public bool AllowSort { get; set; }
        public bool AllowUserDefinedColumns { get; set; }
        public Color AlphaBlendSelectionColor { get; set; }
        public bool ApplyAppereance { get; set; }
        public bool ApplyCustomize { get; set; }
        public bool ApplyScrollToview { get; set; }
        public bool ApplySelectedRowColor { get; set; }
        public int ColCount { get; set; }
        public object HeaderStyle { get; set; }
        public GridScrollbarMode HScrollBehavior { get; set; }
        public GridScrollbarMode VScrollBehavior { get; set; }
        public bool HScroll { get; set; }
        public bool VScroll { get; set; }
        public int HScrollIncrement { get; set; }
        public int VScrollIncrement { get; set; }
        public ScrollBars AutoScrolling { get => ScrollBars; set => ScrollBars = value; }
        public System.Windows.Forms.SelectionMode ListBoxSelectionMode { get; set; }
        public bool NumberedRowHeaders { get; set; }
        public bool NumberedColHeaders { get; set; }
        public bool ShowRowHeaders { get => RowHeadersVisible; set => RowHeadersVisible = value; }
        public bool ShowHorizontalGridLines { get; set; }
        public bool ShowVerticalGridLines { get; set; }
        public bool ScrollFrozen { get; set; }
        public int SelectedColumnIndex { get; set; }
        public int SelectedRowIndex { get; set; }
        public GridSerializeCellsBehavior SerializeCellsBehavior { get; set; }
        public bool SmartSizeBox { get; set; }
        public bool UseNonTransparentColor { get; set; }
        public bool UseRightToLeftCompatibleTextBox { get; set; }
        public GridVisualStyles GridVisualStyles { get; set; }
    }
}
