// Stand-in for the host platform's order and subscription enums (QX.Common.Lib): the order types and what
// an IV object subscribes to.
namespace QX.Common.Lib
{
    public enum OrderType
    {
        MARKET = 1,
        LIMIT = 2,
        STOP = 3,
        STOPLIMIT = 4,
        Market = MARKET,
        Limit = LIMIT,
    }

    public enum MarketDataType
    {
        TOUCHLINE = 1,
        QUOTES = 2,
        // Bid and ask as flags: an IV object of the older host version asks for Ask | Bid.
        Ask = 8,
        Bid = 16,
    }

    public enum OrderEventType
    {
        ALL = 1,
        DefaultSet = ALL,
    }
}
