// Stand-in for the host platform's plugin surface (CYTEVIO.Blitz.Client.Core): the provider base class
// the host drives and the attribute that tags it.
using System;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using QX.Common.Lib;

namespace CYTEVIO.Blitz.Client.Core
{
    [AttributeUsage(AttributeTargets.Class)]
    public class StrategyPluginAttribute : Attribute
    {
        public Guid StrategyID { get; }
        public StrategyPluginAttribute(string strategyID) { StrategyID = new Guid(strategyID); }
        /// <summary>The newer host version's files name the argument guid (a parameter name alone makes no overload, hence the optional second one).</summary>
        public StrategyPluginAttribute(string guid, string description = null) { StrategyID = new Guid(guid); }
    }

    /// <summary>
    /// A plugin's provider: the host sets StrategyInfo, StrategyInstanceCollection and ApplicationLogger,
    /// calls Initialize, shows StrategyToolbarItems and opens the dialogs on the user's request.
    /// </summary>
    public abstract class StrategyCustomizationProvider
    {
        public StrategyInfo StrategyInfo { get; set; }
        public IStrategyInstanceCollection StrategyInstanceCollection { get; set; }
        public Logger ApplicationLogger { get; set; }
        public System.IO.DirectoryInfo StrategyPluginsConfigDirectory { get; set; }

        public virtual void Initialize() { }
        public virtual ToolStripItem[] StrategyToolbarItems => new ToolStripItem[0];
        public virtual Form GetStrategyCreationDialog(StrategyInfo strategyInfo) => null;
        public virtual Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo) => null;

        // The newer host version's provider surface: instrument checks, the open order book, custom grid columns.
        public System.Drawing.Color StaticParamBackColor { get; set; } = System.Drawing.Color.FromArgb(234, 242, 251);
        public virtual bool ValidateAssignedInstruments(System.Collections.Generic.KeyValuePair<CYTEVIO.Base.Common.IVObject, QX.Base.Common.InstrumentInfo.Instrument>[] ivToInstrumentMap, out string errorString) { errorString = string.Empty; return true; }
        /// <summary>Whether the host's open order book lets the user cancel or modify this strategy's orders.</summary>
        public virtual bool AllowOperationOnOpenOrderBook => true;
        public virtual CYTEVIO.Base.Common.SyncGridColumn[] StrategyPageCustomColumns => new CYTEVIO.Base.Common.SyncGridColumn[0];
        public virtual void UpdateColumnValueAndStyle(string columnName, StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo, CYTEVIO.Base.Common.CellInfo cellInfo) { }
    }
}
