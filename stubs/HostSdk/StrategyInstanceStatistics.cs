// Stand-in for the host platform: the newer host version's name for an instance's trading statistics on
// one IV object (CYTEVIO.Blitz.Core.StatisticsDetails implements it, see OrderBookStatistics.cs).
using QX.Base.Common.InstrumentInfo;

namespace CYTEVIO.Blitz.ClientRepository.StatisticsContainer
{
    public interface IStrategyInstanceStatistics
    {
        Instrument Instrument { get; }
        /// <summary>Signed quantity (not lots): bought minus sold.</summary>
        int NetPosition { get; }
    }
}
