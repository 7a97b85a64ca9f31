// Stand-in for the host platform: the read side of an instrument's quote.
namespace CYTEVIO.Base.Common
{
    public interface IMarketDataContainerInfo
    {
        long InstrumentID { get; }
        double LastPrice { get; }
        double BestBidPrice { get; }
        double BestAskPrice { get; }
    }
}
