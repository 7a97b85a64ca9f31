// Stand-in for the host platform's order book statistics (CYTEVIO.Blitz.Core): per instance and IV object,
// the positions and values of its trades.
using System;
using System.Collections.Concurrent;
using CYTEVIO.Base.Common;
using QX.Common.Lib;

namespace CYTEVIO.Blitz.Core
{
    public interface IStatisticsDetails
    {
        int NetPosition { get; }
        double LongPosition { get; }
        double BuyValue { get; }
        double ShortPosition { get; }
        double SellValue { get; }
    }

    public class StatisticsDetails : IStatisticsDetails, CYTEVIO.Blitz.ClientRepository.StatisticsContainer.IStrategyInstanceStatistics
    {
        public QX.Base.Common.InstrumentInfo.Instrument Instrument { get; internal set; }
        public int NetPosition => (int)(LongPosition - ShortPosition);
        public double LongPosition { get; internal set; }
        public double BuyValue { get; internal set; }
        public double ShortPosition { get; internal set; }
        public double SellValue { get; internal set; }
    }

    public class StatisticsContainer
    {
        private readonly ConcurrentDictionary<string, StatisticsDetails> _details = new ConcurrentDictionary<string, StatisticsDetails>();

        private static string Key(long strategyInstanceID, IVObject ivObject) => strategyInstanceID + "/" + ivObject?.Name;

        /// <summary>The statistics of the instance's IV object, or null while it has no trade.</summary>
        public StatisticsDetails GetStrategyInstanceStatistics(long strategyInstanceID, IVObject ivObject) =>
            ivObject != null && _details.TryGetValue(Key(strategyInstanceID, ivObject), out StatisticsDetails d) ? d : null;

        /// <summary>Books a trade of the instance's IV object (the stand-in engine and the tests call this).</summary>
        public void AddTrade(long strategyInstanceID, IVObject ivObject, OrderSide side, int quantity, double price)
        {
            StatisticsDetails d = _details.GetOrAdd(Key(strategyInstanceID, ivObject), k => new StatisticsDetails());
            lock (d)
            {
                if (side == OrderSide.BUY) { d.LongPosition += quantity; d.BuyValue += quantity * price; }
                else { d.ShortPosition += quantity; d.SellValue += quantity * price; }
            }
        }

        /// <summary>Books a trade of the instance on an IV object's instrument at no price (positive buys, negative sells).</summary>
        public void AddTrade(long strategyInstanceID, string ivObjectName, QX.Base.Common.InstrumentInfo.Instrument instrument, int signedQuantity)
        {
            AddTrade(strategyInstanceID, new IVObject(ivObjectName), signedQuantity >= 0 ? OrderSide.BUY : OrderSide.SELL, System.Math.Abs(signedQuantity), 0);
            _details[Key(strategyInstanceID, new IVObject(ivObjectName))].Instrument = instrument;
        }
    }

    /// <summary>The host's order book as a provider sees it.</summary>
    public class OrderBookProvider
    {
        public StatisticsContainer StatisticsContainer { get; } = new StatisticsContainer();
    }
}
