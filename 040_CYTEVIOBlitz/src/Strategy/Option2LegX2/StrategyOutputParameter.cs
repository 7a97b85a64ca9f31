/*
 * String keys for values the strategy publishes: the market spread, each leg's bidding price, and
 * the last and average execution spreads.
 */
namespace CYTEVIO.Blitz.Strategy.Option2LegX2
{
    public static class StrategyOutputParameter
    {
        public const string MarketSpread = "MarketSpread";
        public const string FirstLegBiddingPrice = "FirstLegBiddingPrice";
        public const string SecondLegBiddingPrice = "SecondLegBiddingPrice";
        public const string LastExecutedSpread = "LastExecutedSpread";
        public const string AvgExecutionSpread = "AvgExecutionSpread";
    }
}
