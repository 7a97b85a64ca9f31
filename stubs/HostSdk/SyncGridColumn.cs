// Stand-in for the host platform: a custom column a plugin adds to the host's strategy instance grid.
using System;

namespace CYTEVIO.Base.Common
{
    public class SyncGridColumn
    {
        /// <summary>The key the host hands back to UpdateColumnValueAndStyle.</summary>
        public string Name { get; }
        public int Width { get; }
        public string HeaderText { get; }
        public Type DataType { get; }

        public SyncGridColumn(string name, int width, string headerText) : this(name, width, headerText, typeof(string)) { }
        public SyncGridColumn(string name, int width, string headerText, Type dataType)
        {
            Name = name; Width = width; HeaderText = headerText; DataType = dataType;
        }
    }
}
