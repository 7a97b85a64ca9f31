// Stand-in for the host platform: the market-data container a plugin reads an instrument's quote from.
namespace CYTEVIO.Blitz.ClientRepository
{
    public interface IClientMarketDataContainer
    {
        long InstrumentID { get; }
        double LastPrice { get; }
        double BestBidPrice { get; }
        double BestAskPrice { get; }
    }

    public partial class MarketDataContainer : IClientMarketDataContainer { }
// Stand-in for the host platform: the client side's quote of an instrument (MarketDataContainer implements it).
namespace CYTEVIO.Blitz.ClientRepository
{
    public interface IClientMarketDataContainer : CYTEVIO.Base.Common.IMarketDataContainerInfo
    {
    }
}
