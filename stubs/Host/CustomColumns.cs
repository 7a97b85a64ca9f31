// Stand-in for the host platform's shell: the plugin's custom columns on the instance grid, each cell
// filled and coloured by the plugin's UpdateColumnValueAndStyle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using HostStandIn;

namespace Host
{
    internal static class CustomColumns
    {
        /// <summary>Adds a column for each of the plugin's custom columns (keyed by the column's name).</summary>
        public static void Add(LoadedPlugin plugin, DataGridView grid)
        {
            foreach (SyncGridColumn column in plugin.Provider.StrategyPageCustomColumns ?? new SyncGridColumn[0])
            {
                int index = grid.Columns.Add(column.Name, column.HeaderText);
                grid.Columns[index].DefaultCellStyle.Format = column.Format;
            }
        }

        /// <summary>Fills the custom cells of an instance's row; a cell the plugin does not mark for update stays empty.</summary>
        public static void Fill(LoadedPlugin plugin, DataGridViewRow row, StrategyInstanceInfo info, IStrategyInstanceRuntimePropertyInfo runtime)
        {
            foreach (SyncGridColumn column in plugin.Provider.StrategyPageCustomColumns ?? new SyncGridColumn[0])
            {
                var cellInfo = new CellInfo();
                try
                {
                    plugin.Provider.UpdateColumnValueAndStyle(column.Name, info, runtime, cellInfo);
                }
                catch (Exception ex)
                {
                    HostEnvironment.Logger.Write("Host", $"Column {column.Name} of instance {info.StrategyInstanceID}: {ex.Message}");
                    continue;
                }
                if (!cellInfo.RequireToupdate) continue;
                DataGridViewCell cell = row.Cells[column.Name];
                cell.Value = cellInfo.CellValue;
                cell.Style.BackColor = cellInfo.CellBackColor;
                cell.Style.ForeColor = cellInfo.CellForeColor;
            }
        }

        /// <summary>The instance ids of the grid's selected rows.</summary>
        public static IEnumerable<long> SelectedIDs(DataGridView grid) =>
            grid.SelectedRows.Cast<DataGridViewRow>().Select(r => Convert.ToInt64(r.Cells[0].Value)).ToList();
    }
}
