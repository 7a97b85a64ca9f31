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

        /// <summary>The host's check of the instruments given to a new instance: each slot needs an instrument of the instrument master.</summary>
        public virtual bool ValidateAssignedInstruments(System.Collections.Generic.KeyValuePair<CYTEVIO.Base.Common.IVObject, QX.Base.Common.InstrumentInfo.Instrument>[] ivToInstrumentMap, out string errorString)
        {
            foreach (var pair in ivToInstrumentMap)
                if (pair.Key == null || pair.Value == null || CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer.GetInstrumentFromID(pair.Value.InstrumentID) == null)
                { errorString = "Unknown instrument " + pair.Value?.DisplayName; return false; }
            errorString = string.Empty;
            return true;
        }

        /// <summary>The ref form some plugins call (CS0663: ref and out alone cannot overload, so this one takes any list).</summary>
        public bool ValidateAssignedInstruments(System.Collections.Generic.IList<System.Collections.Generic.KeyValuePair<CYTEVIO.Base.Common.IVObject, QX.Base.Common.InstrumentInfo.Instrument>> ivToInstrumentMap, ref string errorString) =>
            ValidateAssignedInstruments(System.Linq.Enumerable.ToArray(ivToInstrumentMap), out errorString);
    }
}
