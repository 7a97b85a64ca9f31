// Stand-in for the host platform's order book statistics (CYTEVIO.Blitz.ClientRepository): each strategy
// instance's traded position and values per IV object, kept from the trades reported to it.
using System.Collections.Generic;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.ClientRepository.StatisticsContainer;
using QX.Common.Lib;

namespace CYTEVIO.Blitz.ClientRepository.StatisticsContainer
{
    public interface IStrategyInstanceStatistics
    {
        int NetPosition { get; }
        double BuyValue { get; }
        double SellValue { get; }
    }

    public class StrategyInstanceStatistics : IStrategyInstanceStatistics
    {
        public int BuyQuantity { get; internal set; }
        public int SellQuantity { get; internal set; }
        public int NetPosition => BuyQuantity - SellQuantity;
        public double BuyValue { get; internal set; }
        public double SellValue { get; internal set; }
    }

    /// <summary>Statistics per instance and IV object; none (null) until the instance has traded.</summary>
    public class StrategyStatisticsContainer
    {
        private readonly Dictionary<string, StrategyInstanceStatistics> _statistics = new Dictionary<string, StrategyInstanceStatistics>();

        private static string Key(long strategyInstanceID, IVObject ivObject) => strategyInstanceID + "|" + ivObject?.Name;

        public IStrategyInstanceStatistics GetStrategyInstanceStatistics(long strategyInstanceID, IVObject ivObject)
        {
            lock (_statistics) return _statistics.TryGetValue(Key(strategyInstanceID, ivObject), out var s) ? s : null;
        }

        /// <summary>Books a fill of an instance (the stand-in's engine and the tests report them).</summary>
        public void AddTrade(long strategyInstanceID, IVObject ivObject, OrderSide side, int quantity, double price)
        {
            lock (_statistics)
            {
                string key = Key(strategyInstanceID, ivObject);
                if (!_statistics.TryGetValue(key, out var s)) _statistics[key] = s = new StrategyInstanceStatistics();
                if (side == OrderSide.BUY) { s.BuyQuantity += quantity; s.BuyValue += quantity * price; }
                else { s.SellQuantity += quantity; s.SellValue += quantity * price; }
            }
        }
    }
}

namespace CYTEVIO.Blitz.ClientRepository
{
    /// <summary>The host's order book as a plugin provider sees it.</summary>
    public class OrderBookProvider
    {
        public StrategyStatisticsContainer StatisticsContainer { get; } = new StrategyStatisticsContainer();
    }
}
