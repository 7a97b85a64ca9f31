// Stand-in for the host platform: the server's application settings the plugins read (ClientRepositoryManager.SeverApplicationSettings).
using System.Collections.Generic;
using System.Linq;
using QX.Common.Lib;

namespace CYTEVIO.Blitz.ClientRepository
{
    public class ServerApplicationSettings
    {
        /// <summary>The exchange segments whose instruments the server loads.</summary>
        public ExchangeSegment[] ExchangeSegmentsToBeLoaded { get; }

        public ServerApplicationSettings(IEnumerable<ExchangeSegment> exchangeSegmentsToBeLoaded) { ExchangeSegmentsToBeLoaded = exchangeSegmentsToBeLoaded.ToArray(); }
    }
}
