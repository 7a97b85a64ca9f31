namespace CYTEVIO.Blitz.StrategyPlugins.InstExecutionX1
{
    partial class SignalWatchUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle1 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle2 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle3 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle4 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo1 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            this.syncGridSignalWatch = new CYTEVIO.Blitz.Controls.SyncGrid.SyncGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.syncGridSignalWatch)).BeginInit();
            this.SuspendLayout();
            // 
            // syncGridSignalWatch
            // 
            this.syncGridSignalWatch.AllowColumnCustomization = true;
            this.syncGridSignalWatch.AllowColumnResizeUsingCellBoundaries = true;
            this.syncGridSignalWatch.AllowMultiSelect = false;
            this.syncGridSignalWatch.AllowSort = false;
            this.syncGridSignalWatch.AllowUserDefinedColumns = false;
            this.syncGridSignalWatch.AlphaBlendSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
            this.syncGridSignalWatch.ApplyAppereance = false;
            this.syncGridSignalWatch.ApplyCustomize = false;
            this.syncGridSignalWatch.ApplyScrollToview = true;
            this.syncGridSignalWatch.ApplySelectedRowColor = true;
            this.syncGridSignalWatch.BackColor = System.Drawing.Color.White;
            gridBaseStyle1.Name = "Header";
            gridBaseStyle1.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle1.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle1.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle1.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle1.StyleInfo.CellType = "Header";
            gridBaseStyle1.StyleInfo.Font.Bold = false;
            gridBaseStyle1.StyleInfo.Font.Facename = "Segoe UI";
            gridBaseStyle1.StyleInfo.Font.Italic = false;
            gridBaseStyle1.StyleInfo.Font.Size = 9F;
            gridBaseStyle1.StyleInfo.Font.Strikeout = false;
            gridBaseStyle1.StyleInfo.Font.Underline = false;
            gridBaseStyle1.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridBaseStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridBaseStyle1.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridBaseStyle2.Name = "Standard";
            gridBaseStyle2.StyleInfo.Font.Bold = false;
            gridBaseStyle2.StyleInfo.Font.Facename = "Segoe UI";
            gridBaseStyle2.StyleInfo.Font.Italic = false;
            gridBaseStyle2.StyleInfo.Font.Size = 9F;
            gridBaseStyle2.StyleInfo.Font.Strikeout = false;
            gridBaseStyle2.StyleInfo.Font.Underline = false;
            gridBaseStyle2.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridBaseStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            gridBaseStyle3.Name = "Column Header";
            gridBaseStyle3.StyleInfo.BaseStyle = "Header";
            gridBaseStyle3.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle4.Name = "Row Header";
            gridBaseStyle4.StyleInfo.BaseStyle = "Header";
            gridBaseStyle4.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridBaseStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            this.syncGridSignalWatch.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] {
            gridBaseStyle1,
            gridBaseStyle2,
            gridBaseStyle3,
            gridBaseStyle4});
            this.syncGridSignalWatch.ColCount = 0;
            this.syncGridSignalWatch.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35)});
            this.syncGridSignalWatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syncGridSignalWatch.ForeColor = System.Drawing.Color.Black;
            this.syncGridSignalWatch.FrozenColumnCount = 3;
            gridCellInfo1.Col = -1;
            gridCellInfo1.Row = -1;
            gridCellInfo1.StyleInfo.Font.Bold = false;
            gridCellInfo1.StyleInfo.Font.Facename = "Tahoma";
            gridCellInfo1.StyleInfo.Font.Italic = false;
            gridCellInfo1.StyleInfo.Font.Size = 9F;
            gridCellInfo1.StyleInfo.Font.Strikeout = false;
            gridCellInfo1.StyleInfo.Font.Underline = false;
            gridCellInfo1.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridCellInfo1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            gridCellInfo1.StyleInfo.TextColor = System.Drawing.Color.Black;
            this.syncGridSignalWatch.GridCells.AddRange(new Syncfusion.Windows.Forms.Grid.GridCellInfo[] {
            gridCellInfo1});
            this.syncGridSignalWatch.HeaderStyle = null;
            this.syncGridSignalWatch.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.syncGridSignalWatch.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
            this.syncGridSignalWatch.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.One;
            this.syncGridSignalWatch.Location = new System.Drawing.Point(0, 0);
            this.syncGridSignalWatch.Name = "syncGridSignalWatch";
            this.syncGridSignalWatch.Properties.BackgroundColor = System.Drawing.Color.White;
            this.syncGridSignalWatch.Properties.DisplayHorzLines = false;
            this.syncGridSignalWatch.Properties.DisplayVertLines = false;
            this.syncGridSignalWatch.Properties.RowHeaders = false;
            this.syncGridSignalWatch.RowAlternateColor = System.Drawing.Color.White;
            this.syncGridSignalWatch.RowColor = System.Drawing.Color.White;
            this.syncGridSignalWatch.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(3, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(4, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(6, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(8, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(9, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(10, 21)});
            this.syncGridSignalWatch.ScrollFrozen = false;
            this.syncGridSignalWatch.SelectedColumnIndex = -2;
            this.syncGridSignalWatch.SelectedRowColor = System.Drawing.Color.DodgerBlue;
            this.syncGridSignalWatch.SelectedRowIndex = -2;
            this.syncGridSignalWatch.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeColRowHeaderOnly;
            this.syncGridSignalWatch.ShowHorizontalGridLines = false;
            this.syncGridSignalWatch.ShowRowHeaders = false;
            this.syncGridSignalWatch.ShowVerticalGridLines = false;
            this.syncGridSignalWatch.Size = new System.Drawing.Size(837, 495);
            this.syncGridSignalWatch.SmartSizeBox = false;
            this.syncGridSignalWatch.TabIndex = 0;
            this.syncGridSignalWatch.Text = "gridControl1";
            this.syncGridSignalWatch.UseNonTransparentColor = false;
            this.syncGridSignalWatch.UseRightToLeftCompatibleTextBox = true;
            this.syncGridSignalWatch.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
            // 
            // SignalWatchUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.syncGridSignalWatch);
            this.Name = "SignalWatchUserControl";
            this.Size = new System.Drawing.Size(837, 495);
            ((System.ComponentModel.ISupportInitialize)(this.syncGridSignalWatch)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
