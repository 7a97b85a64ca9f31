// Stand-in for the host platform: the strategy instance page a provider reads its selected rows from
// (StrategyInstancePageAccesor); the shell hands it its grid's selection, the tests a list of instance ids.
using System;
using System.Collections.Generic;
using System.Linq;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;

namespace HostStandIn
{
    public class InstancePage : IStrategyInstancePageAccesor
    {
        private readonly InstanceStore _store;

        public InstancePage(InstanceStore store) { _store = store; }

        /// <summary>The ids of the selected rows (none until the shell or a test sets it).</summary>
        public Func<IEnumerable<long>> SelectedInstanceIDs { get; set; } = () => new long[0];

        public IStrategyInstanceRuntimePropertyInfo[] GetMultipleSelectedStrategyInstances() =>
            SelectedInstanceIDs().Select(id => _store.GetStrategyInstanceRuntimePropertyInfo(id)).Where(r => r != null).ToArray();
    }
}
