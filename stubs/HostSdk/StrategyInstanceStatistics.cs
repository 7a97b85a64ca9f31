// Stand-in for the host platform: per strategy instance and IV object, the trading statistics (net position).
// The host fills them from the instance's trades; the shell and the tests record positions here.
using System.Collections.Concurrent;
using CYTEVIO.Base.Common;
using QX.Base.Common.InstrumentInfo;

namespace CYTEVIO.Blitz.ClientRepository.StatisticsContainer
{
    public interface IStrategyInstanceStatistics
    {
        Instrument Instrument { get; }
        /// <summary>Signed quantity (not lots): bought minus sold.</summary>
        int NetPosition { get; }
    }

    public class StrategyInstanceStatistics : IStrategyInstanceStatistics
    {
        public Instrument Instrument { get; internal set; }
        public int NetPosition { get; internal set; }
    }

    public class StrategyInstanceStatisticsContainer
    {
        private readonly ConcurrentDictionary<string, StrategyInstanceStatistics> _statistics = new ConcurrentDictionary<string, StrategyInstanceStatistics>();

        private static string Key(long strategyInstanceID, string ivObjectName) => strategyInstanceID + "|" + ivObjectName;

        /// <summary>Null until the instance has traded on this IV object.</summary>
        public IStrategyInstanceStatistics GetStrategyInstanceStatistics(long strategyInstanceID, IVObject ivObject) =>
            ivObject != null && _statistics.TryGetValue(Key(strategyInstanceID, ivObject.Name), out var s) ? s : null;

        /// <summary>Records a trade of the instance on an IV object's instrument (positive buys, negative sells).</summary>
        public void AddTrade(long strategyInstanceID, string ivObjectName, Instrument instrument, int signedQuantity)
        {
            var s = _statistics.GetOrAdd(Key(strategyInstanceID, ivObjectName), _ => new StrategyInstanceStatistics { Instrument = instrument });
            lock (s) s.NetPosition += signedQuantity;
        }
    }
}
