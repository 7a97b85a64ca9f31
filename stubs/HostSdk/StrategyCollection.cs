// Stand-in for the host platform: the strategies the host has loaded (ClientRepositoryManager.Strategies) and their instance collections.
using System;
using System.Collections.Concurrent;

namespace CYTEVIO.Blitz.ClientRepository
{
    public class StrategyCollection
    {
        private readonly ConcurrentDictionary<Guid, IStrategyInstanceCollection> _collections = new ConcurrentDictionary<Guid, IStrategyInstanceCollection>();

        /// <summary>The host registers each loaded strategy's instance collection (PluginLoader does).</summary>
        public void Register(Guid strategyConstantID, IStrategyInstanceCollection collection) => _collections[strategyConstantID] = collection;

        /// <summary>Null when no strategy with this ConstantID is loaded.</summary>
        public IStrategyInstanceCollection GetStrategyInstanceCollection(Guid strategyConstantID) =>
            _collections.TryGetValue(strategyConstantID, out var collection) ? collection : null;
    }
}
