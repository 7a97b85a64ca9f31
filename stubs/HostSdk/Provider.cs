// Stand-in for the host platform's plugin surface (CYTEVIO.Blitz.Client.Core): the provider base class
// the host drives and the attribute that tags it.
using System;
using System.Windows.Forms;
using CYTEVIO.Blitz.ClientRepository;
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
        public OrderBookProvider OrderBookProvider { get; set; } = new OrderBookProvider();
        public IStrategyInstancePageAccesor StrategyInstancePageAccesor { get; set; }

        public virtual void Initialize() { }
        public virtual ToolStripItem[] StrategyToolbarItems => new ToolStripItem[0];
        public virtual Form GetStrategyCreationDialog(StrategyInfo strategyInfo) => null;
        public virtual Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo) => null;
        /// <summary>A text the host delivers for the plugin's instances (a signal); the shell's message box and the tests send one.</summary>
        public virtual void OnHostMessage(string message) { }

        // The newer host version's provider surface: instrument checks, context commands, custom grid columns.
        public System.IO.DirectoryInfo AppSettingsFolder => new System.IO.DirectoryInfo(HostStandIn.HostEnvironment.WorkDirectory);
        public System.Drawing.Color StaticParamBackColor { get; set; } = System.Drawing.Color.FromArgb(234, 242, 251);
        public System.Drawing.Color CustomColumnBackColor { get; set; } = System.Drawing.Color.FromArgb(255, 250, 230);
        public virtual bool ValidateAssignedInstruments(System.Collections.Generic.KeyValuePair<CYTEVIO.Base.Common.IVObject, QX.Base.Common.InstrumentInfo.Instrument>[] ivToInstrumentMap, out string errorString) { errorString = string.Empty; return true; }
        /// <summary>The ref form some plugins call (CS0663: ref and out alone cannot overload, so this one takes any list).</summary>
        public bool ValidateAssignedInstruments(System.Collections.Generic.IList<System.Collections.Generic.KeyValuePair<CYTEVIO.Base.Common.IVObject, QX.Base.Common.InstrumentInfo.Instrument>> ivToInstrumentMap, ref string errorString) =>
            ValidateAssignedInstruments(System.Linq.Enumerable.ToArray(ivToInstrumentMap), out errorString);
        public virtual string[] ContextCommands => new string[0];
        public virtual void ExecuteContextCommand(string contextCommandName, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo) { }
        public virtual CYTEVIO.Base.Common.SyncGridColumn[] StrategyPageCustomColumns => new CYTEVIO.Base.Common.SyncGridColumn[0];
        public virtual bool HasTotalRowsForStrategyInstancePage => false;
        public virtual void UpdateColumnValueAndStyle(string columnName, StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo, CYTEVIO.Base.Common.CellInfo cellInfo) { }
        private readonly System.Collections.Generic.Dictionary<string, (double Value, int Direction)> _lastColumnValues = new System.Collections.Generic.Dictionary<string, (double Value, int Direction)>();

        /// <summary>Colours a cell by the sign of its change since the last call for this instance and column: up green, down red, unchanged keeps the last direction's colour.</summary>
        public void SetUPDownColor(StrategyInstanceInfo strategyInstanceInfo, string columnName, double value, CYTEVIO.Base.Common.CellInfo cellInfo)
        {
            string key = strategyInstanceInfo.StrategyInstanceID + "|" + columnName;
            int direction;
            lock (_lastColumnValues)
            {
                direction = _lastColumnValues.TryGetValue(key, out var last) ? (value > last.Value ? 1 : value < last.Value ? -1 : last.Direction) : 0;
                _lastColumnValues[key] = (value, direction);
            }
            if (direction > 0) cellInfo.CellForeColor = System.Drawing.Color.LimeGreen;
            else if (direction < 0) cellInfo.CellForeColor = System.Drawing.Color.Red;
        }

        /// <summary>The strategy instance's trace log: a line of the application log naming the instance.</summary>
        public void TraceStrategyLog(StrategyInstanceInfo strategyInstanceInfo, CYTEVIO.Common.Lib.LogType logType, string message) =>
            ApplicationLogger.WriteLine(logType, $"[{strategyInstanceInfo?.StrategyInstanceName}] {message}");

        // The newer host version's provider surface: instrument checks, the open order book, custom grid columns.
        /// <summary>Whether the host's open order book lets the user cancel or modify this strategy's orders.</summary>
        public virtual bool AllowOperationOnOpenOrderBook => true;
        /// <summary>Commands the plugin offers on an instrument of the host's touchline (market watch).</summary>
        public virtual string[] TouchlineContextCommands => new string[0];
        /// <summary>The shortcut key of a touchline command (Keys.None: none).</summary>
        public virtual Keys GetKeysForTouchlineContextCommand(string contextCommand) => Keys.None;
        /// <summary>Runs a touchline command on the selected instrument; false when the plugin does not handle it.</summary>
        public virtual bool ExecuteTouchlineContextCommand(string contextCommandName, QX.Base.Common.InstrumentInfo.Instrument selectedInstrumentOnTouchline) => false;
    }
}
