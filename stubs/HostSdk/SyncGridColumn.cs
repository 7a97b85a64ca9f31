// Stand-in for the host platform: a column of the host's grid control.
using System;

namespace CYTEVIO.Base.Common
{
    public class SyncGridColumn
    {
        public string ColumnName { get; }
        public int Width { get; }
        public string HeaderText { get; }
        public Type DataType { get; }

        public SyncGridColumn(string columnName, int width, string headerText) : this(columnName, width, headerText, typeof(string)) { }

        public SyncGridColumn(string columnName, int width, string headerText, Type dataType)
        {
            ColumnName = columnName; Width = width; HeaderText = headerText; DataType = dataType;
        }
    }
}
