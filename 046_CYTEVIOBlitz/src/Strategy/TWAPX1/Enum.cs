/*
 * Declares the enumerations for price type, sliced order type, strategy type, template and trend;
 * each one gives zero to None or Default, so a field left at its default value reads as that
 * member.
 */
namespace CYTEVIO.Blitz.Strategy.TWAPX1
{
    public enum PriceType
    {
        None = 0,
        TL = 1,
        CTL = 2,
        LTP = 3,
        MID = 4,
        MKTATP = 5
    }

    public enum SlicedOrderType
    {
        None = 0,
        Market = 1,
        Limit = 2,
        IOC = 3,
    }

    public enum StrategyType
    {
        None = 0,
        TWAP = 1,
        POV = 2,
        IS = 3
    }
    internal enum Template
    {
        Default = 0,
        Normal = 1,
        Passive = 2,
        Aggressive = 3,
    }
    internal enum VolChangedInTrend
    {
        None = 0,
        Bearish = 1,
        Bullish = 2,
    }
}
