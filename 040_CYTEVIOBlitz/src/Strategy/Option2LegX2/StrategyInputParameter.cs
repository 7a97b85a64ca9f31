/*
 * String keys under which the two-leg strategy's input settings are read. The key is each
 * constant's value, not its name.
 */
namespace CYTEVIO.Blitz.Strategy.Option2LegX2
{
    public static class StrategyInputParameter
    {
        public const string BenchMarkSpread = "BenchMarkSpread";
        /// <summary>
        /// The key text is MaxPosition, without the InLots suffix found in the constant's name.
        /// </summary>
        public const string MaxPositionInLots = "MaxPosition";
        public const string BiddingLeg = "BiddingLeg";// first leg or second leg 
        /// <summary>
        /// The order-side keys say FirstLeg and SecondLeg rather than Leg1 and Leg2, unlike their
        /// constant names.
        /// </summary>
        public const string OrderSideLeg1 = "FirstLegOrderSide";
        public const string OrderSideLeg2 = "SecondLegOrderSide";
        /// <summary>
        /// The quantity keys also put the leg first and end in InLots, which differs from the
        /// constant names.
        /// </summary>
        public const string OrderQtyLeg1InLots = "FirstLegOrderQuantityInLots";//mention number of lots
        public const string OrderQtyLeg2InLots = "SecondLegOrderQuantityInLots";  //mention number of lots
        public const string ExitTypeLogic= "ExitTypeLogic";
        public const string ExitBiddingLogic = "ExitBiddingLogic";
        public const string ModifyExitOrderTimeInterval = "ModifyExitOrderTimeInterval";  
        public const string ModifyExitOrderToMarketAfterTimeInterval = "ModifyExitOrderToMarketAfterTimeInterval";
        public const string ThresholdQuantiyCheck = "ThresholdQuantiyCheck";
        public const string IOCBidding = "IOCBidding";
        public const string ConvertEntryOrderToMarketAfterPercentageFill = "ConvertEntryOrderToMarketAfterPercentageFill";
        public const string ReverseEntryOrderAfterSeconds = "ReverseEntryOrderAfterSeconds";
        public const string OrderProfiling = "OrderProfiling";
        public const string StopLossCheck = "StopLossCheck";
        public const string ModifySLCustomTicks = "ModifySLCustomTicks";
        public const string MaxModification = "MaxModification";

    }
}
