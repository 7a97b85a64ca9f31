// Stand-in for the host platform's instance page: which instances the user has selected in the grid.
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;

namespace CYTEVIO.Blitz.Client.Core
{
    public interface IStrategyInstancePageAccesor
    {
        IStrategyInstanceRuntimePropertyInfo[] GetMultipleSelectedStrategyInstances();
    }
}
