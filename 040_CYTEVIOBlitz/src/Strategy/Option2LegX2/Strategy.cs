/*
 * Choice types for configuring the two-leg strategy: exit style, the price an exit bid follows,
 * which leg bids, and the names of each leg's IV value.
 */
namespace CYTEVIO.Blitz.Strategy.Option2LegX2
{
    public enum ExitTypeLogic
    {
        Aggressive,
        Bidding
    }
    public enum ExitBiddingLogic
    {
        AtReferencePrice,
        AtBestPrice,
        AtSecondBestPrice
    }

    public enum BiddingLeg
    {
        Leg1,
        Leg2
    }
    public static class IVNames
    {
        public const string IVOptionFirstLeg = "IV-Option-FirstLeg";
        public const string IVOptionSecondLeg = "IV-Option-SecondLeg";
    }
}
