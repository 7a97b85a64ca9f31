// Stand-in for the host platform's order book statistics: per strategy instance and IV object the
// position and traded values (CYTEVIO.Blitz.ClientRepository.StatisticsContainer; the older host's
// QX.Base.Core.IStatisticsDetails). An instance has statistics once it has traded.
using System;
using System.Collections.Concurrent;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.ClientRepository.StatisticsContainer;

namespace QX.Base.Core
{
    public interface IStatisticsDetails
    {
        int NetPosition { get; }
        double LongPosition { get; }
        double ShortPosition { get; }
        double BuyValue { get; }
        double SellValue { get; }
    }
}

namespace CYTEVIO.Blitz.ClientRepository.StatisticsContainer
{
    public interface IStrategyInstanceStatistics : QX.Base.Core.IStatisticsDetails
    {
    }

    public class StrategyStatisticsContainer
    {
        private readonly ConcurrentDictionary<Tuple<long, string>, IStrategyInstanceStatistics> _statistics = new ConcurrentDictionary<Tuple<long, string>, IStrategyInstanceStatistics>();

        /// <summary>The statistics of one instance's IV object; null while it has not traded.</summary>
        public IStrategyInstanceStatistics GetStrategyInstanceStatistics(long strategyInstanceID, IVObject ivObject) =>
            _statistics.TryGetValue(Tuple.Create(strategyInstanceID, ivObject.Name), out IStrategyInstanceStatistics found) ? found : null;

        /// <summary>Records an instance's statistics (the stand-in engine's fills).</summary>
        internal void Set(long strategyInstanceID, IVObject ivObject, IStrategyInstanceStatistics statistics) =>
            _statistics[Tuple.Create(strategyInstanceID, ivObject.Name)] = statistics;
    }
}

namespace CYTEVIO.Blitz.ClientRepository
{
    /// <summary>The host's order book, one for the application.</summary>
    public class OrderBookProvider
    {
        public static OrderBookProvider Instance { get; } = new OrderBookProvider();
        public StatisticsContainer.StrategyStatisticsContainer StatisticsContainer { get; } = new StatisticsContainer.StrategyStatisticsContainer();
    }
}
