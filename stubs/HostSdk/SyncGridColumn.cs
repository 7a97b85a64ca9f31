// Stand-in for the host platform: a column of the host's grid control, and a custom column a plugin adds
// to the host's strategy instance grid.
using System;

namespace CYTEVIO.Base.Common
{
    public class SyncGridColumn
    {
        /// <summary>The key the host hands back to UpdateColumnValueAndStyle.</summary>
        public string Name { get; }
        public string ColumnName => Name;
        public int Width { get; }
        public string HeaderText { get; }
        public Type DataType { get; }
        public string Format { get; }

        public SyncGridColumn(string name, int width, string headerText) : this(name, width, headerText, typeof(string), null) { }
        public SyncGridColumn(string name, int width, string headerText, Type dataType) : this(name, width, headerText, dataType, null) { }
        public SyncGridColumn(string name, int width, string headerText, Type dataType, string format)
        {
            Name = name; Width = width; HeaderText = headerText; DataType = dataType; Format = format;
        }
    }
}
