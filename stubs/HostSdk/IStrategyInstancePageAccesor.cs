// Stand-in for the host platform: the plugin's view of the host's strategy instance page (the shell's grid).
using CYTEVIO.Blitz.Core;

namespace CYTEVIO.Blitz.Client.Core
{
    public interface IStrategyInstancePageAccesor
    {
        /// <summary>The instances of the rows the user selected.</summary>
        IStrategyInstanceRuntimePropertyInfo[] GetMultipleSelectedStrategyInstances();
    }
}
