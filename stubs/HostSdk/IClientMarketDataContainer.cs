// Stand-in for the host platform: the client side's quote of an instrument (MarketDataContainer implements it).
namespace CYTEVIO.Blitz.ClientRepository
{
    public interface IClientMarketDataContainer : CYTEVIO.Base.Common.IMarketDataContainerInfo
    {
    }
}
