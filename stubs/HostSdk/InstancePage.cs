// Stand-in for the host platform's instance page: which instances the user has selected in the grid.
using System.Linq;
using CYTEVIO.Blitz.Core;

namespace CYTEVIO.Blitz.Client.Core
{
    public interface IStrategyInstancePageAccesor
    {
        IStrategyInstanceRuntimePropertyInfo[] GetMultipleSelectedStrategyInstances();
    }

    /// <summary>The selection of the shell's instance grid (the shell and the tests set it).</summary>
    public class StrategyInstancePage : IStrategyInstancePageAccesor
    {
        private readonly IStrategyInstanceCollection _collection;
        private long[] _selected = new long[0];

        public StrategyInstancePage(IStrategyInstanceCollection collection) { _collection = collection; }

        public void Select(params long[] strategyInstanceIDs) { _selected = strategyInstanceIDs ?? new long[0]; }

        public IStrategyInstanceRuntimePropertyInfo[] GetMultipleSelectedStrategyInstances() =>
            _selected.Select(_collection.GetStrategyInstanceRuntimePropertyInfo).Where(r => r != null).ToArray();
    }
}
