/*
 * Declares string constants in two static classes and two enums, with no behavior of their own.
 * StrategyInputParameter holds matching Conv and Rev sets of five keys each, plus keys shared by
 * both. IVNames holds four keys that pair Conv or Rev with Near or Far. Any comparison uses a
 * constant's string value, not its name, so editing a value changes the key that must match.
 */
namespace CYTEVIO.Blitz.Strategy.CalendarSpreadX2
{
    public static class StrategyInputParameter
    {
        public const string ConvMaxPosition = "Conv Max Position";
        public const string ConvOrderQty = "Conv Order Quantity";
        public const string ConvTargetBenchmark = "Conv Target Benchmark";
        public const string ConvBiddingLeg = "Conv Bidding Leg";
        public const string ConvExitBiddingLogic = "Conv Exit Bidding Logic";

        /// <summary>
        /// Mirrors the five Conv keys one for one with a Rev prefix, so a key added to one set
        /// needs its twin in the other.
        /// </summary>
        public const string RevMaxPosition = "Rev Max Position";
        public const string RevOrderQty = "Rev Order Quantity";
        public const string RevTargetBenchmark = "Rev Target Benchmark";
        public const string RevBiddingLeg = "Rev Bidding Leg";
        public const string RevExitBiddingLogic = "Rev Exit Bidding Logic";

        /// <summary>
        /// Unlike the keys above, these values equal their constant names and contain no spaces.
        /// </summary>
        public const string MaxThresholdSlippageInTick = "MaxThresholdSlippageInTick";
        public const string ThresholdQtyInPercentage = "ThresholdQtyInPercentage";
        public const string ModifyExitBiddingOrderToMarketAfterSeconds = "ModifyExitBiddingOrderToMarketAfterSeconds";
        public const string ModifyExitReferenceBiddingOrderTicks = "ModifyExitReferenceBiddingOrderTicks";
        public const string ModifyExitReferenceBiddingOrderAfterSeconds = "ModifyExitReferenceBiddingOrderAfterSeconds";
        public const string ModifyExitReferenceBiddingOrderToBestBiddingAfterModificationCount = "ModifyExitReferenceBiddingOrderToBestBiddingAfterModificationCount";

        public const string AStop = "AStop";
        public const string OrderProfiling = "OrderProfiling";
        public const string MaxModification = "MaxModification";
    }

    public static class IVNames
    {
        public const string ConvNear = "ConvNear";
        public const string ConvFar = "ConvFar";
        public const string RevNear = "RevNear";
        public const string RevFar = "RevFar";
    }

    /// <summary>
    /// With no explicit values, None is 0, Near is 1 and Far is 2, so default(BiddingLeg) is None.
    /// Inserting a member renumbers every member after it.
    /// </summary>
    public enum BiddingLeg
    {
        None,
        Near,
        Far
    }

    /// <summary>
    /// Members are numbered 0 to 3 in declaration order, which makes Market the default value.
    /// </summary>
    public enum ExitBiddingLogic
    {
        Market,
        Best,
        AtReference,
        AtReferenceMarket
    }
}
