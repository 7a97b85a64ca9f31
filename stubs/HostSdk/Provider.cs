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
        public string StrategyPluginsConfigDirectory { get; set; }

        public virtual void Initialize() { }
        public virtual ToolStripItem[] StrategyToolbarItems => new ToolStripItem[0];
        public virtual Form GetStrategyCreationDialog(StrategyInfo strategyInfo) => null;
        public virtual Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo) => null;
        /// <summary>Commands the plugin offers on an instrument of the host's touchline (market watch).</summary>
        public virtual string[] TouchlineContextCommands => new string[0];
        /// <summary>The shortcut key of a touchline command (Keys.None: none).</summary>
        public virtual Keys GetKeysForTouchlineContextCommand(string contextCommand) => Keys.None;
        /// <summary>Runs a touchline command on the selected instrument; false when the plugin does not handle it.</summary>
        public virtual bool ExecuteTouchlineContextCommand(string contextCommandName, QX.Base.Common.InstrumentInfo.Instrument selectedInstrumentOnTouchline) => false;
    }
}
