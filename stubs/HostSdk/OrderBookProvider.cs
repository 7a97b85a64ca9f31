// Stand-in for the host platform: the order book side of the host a provider reaches (the statistics of its instances).
using CYTEVIO.Blitz.ClientRepository.StatisticsContainer;

namespace CYTEVIO.Blitz.Client.Core
{
    public class OrderBookProvider
    {
        public StrategyInstanceStatisticsContainer StatisticsContainer { get; } = new StrategyInstanceStatisticsContainer();
    }
}
