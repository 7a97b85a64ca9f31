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
        public CYTEVIO.Blitz.ClientRepository.OrderBookProvider OrderBookProvider { get; } = new CYTEVIO.Blitz.ClientRepository.OrderBookProvider();

        public virtual void Initialize() { }
        public virtual ToolStripItem[] StrategyToolbarItems => new ToolStripItem[0];
        public virtual Form GetStrategyCreationDialog(StrategyInfo strategyInfo) => null;
        public virtual Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo) => null;
    }
}
