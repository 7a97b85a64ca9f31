// Stand-in for the host platform: the order book side of the host a provider reaches (its statistics container).
using CYTEVIO.Blitz.ClientRepository.StatisticsContainer;

namespace CYTEVIO.Blitz.Client.Core
{
    public class OrderBookProvider
    {
        public static OrderBookProvider Instance { get; } = new OrderBookProvider();
        public StrategyInstanceStatisticsContainer StatisticsContainer { get; } = new StrategyInstanceStatisticsContainer();
    }
}
