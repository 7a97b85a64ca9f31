/*
 * Defines the names of the strategy's input and output parameters as string constants, so every
 * piece of code that uses them shares one spelling. The inputs cover strategy type, entry side and
 * quantity, the start and end times, slice timeout and open-slice limit, the ceiling price and the
 * template. They also cover POV volume settings and three stages that each repeat the same six
 * settings. The outputs report slice counts, filled, cancelled and pending quantities, the average
 * fill price and elapsed seconds. Changing a string value changes the name seen by every user of
 * that constant.
 */
using System;

namespace CYTEVIO.Blitz.Strategy.TWAPX1
{
    public static class StrategyParameter
    {
        public const string StrategyType = "Strategy Type";

        public const string EntryOrderSide = "Entry Order Side";

        public const string EntryOrderQty = "Entry Order Qty";

        public const string StartTime = "Start Time";
        public const string EndTime = "End Time";

        public const string SliceTimeOutSeconds = "Slice Time Out Seconds";
        public const string MaxOpenSlice = "Max Open Slice";
        public const string CeilingPrice = "CeilingPrice";
        public const string Template = "Template";

        //POV
        public const string IncludeOwnVolume = "Include Own Volume";
        public const string IncludeFullDayVolume = "Include Full Day Volume";
        public const string PercentageOfVolume = "Percentage Of Volume";

        /// <summary>
        /// Unlike most names above, these strings have no spaces, so any text compared against them
        /// must be written exactly the same way.
        /// </summary>
        public const string InitialPOVPer = "InitialPOVPer";
        public const string MinPOVPer = "MinPOVPer";
        public const string MaxPOVPer = "MaxPOVPer";
        public const string PositivePriceChgPer = "PositivePriceChgPer";
        /// <summary>
        /// The string this constant holds is NegativeModifyPer, not the constant's own name, so any
        /// code matching by text must use that value.
        /// </summary>
        public const string NegativeModifyVolPer = "NegativeModifyPer";
        public const string NegativePriceChgPer = "NegativePriceChgPer";
        public const string PositiveModifyVolPer = "PositiveModifyVolPer";

        /// <summary>
        /// Stages 1 to 3 each carry the same six settings and differ only in the stage number in
        /// the prefix; to keep the three groups parallel, a new setting must be added to each of
        /// them.
        /// </summary>
        public const string Stage1PriceType = "Stage1 Price Type";
        public const string Stage1OffsetTick = "Stage1 Offset Tick";
        public const string Stage1OrderType = "Stage1 Order Type";
        public const string Stage1MarketProtectionPercntage = "Stage1 Market Protection Percntage";
        public const string Stage1ModifyCount = "Stage1 Modify Count";
        public const string Stage1SeccondToModify = "Stage1 Seccond To Modify";

        public const string Stage2PriceType = "Stage2 Price Type";
        public const string Stage2OffsetTick = "Stage2 Offset Tick";
        public const string Stage2OrderType = "Stage2 Order Type";
        public const string Stage2MarketProtectionPercntage = "Stage2 Market Protection Percntage";
        public const string Stage2ModifyCount = "Stage2 Modify Count";
        public const string Stage2SeccondToModify = "Stage2 Seccond To Modify";

        public const string Stage3PriceType = "Stage3 Price Type";
        public const string Stage3OffsetTick = "Stage3 Offset Tick";
        public const string Stage3OrderType = "Stage3 Order Type";
        public const string Stage3MarketProtectionPercntage = "Stage3 Market Protection Percntage";
        public const string Stage3ModifyCount = "Stage3 Modify Count";
        public const string Stage3SeccondToModify = "Stage3 Seccond To Modify";



    }
    /// <summary>
    /// Names of output values, held in a class separate from the input names above.
    /// </summary>
    public static class StrategyOutputParameter
    {
        public const string TotalSlicedToExecute = "Total Sliced To Execute";
        public const string TotalGeneratedSliced = "Total Generated Sliced";
        public const string TotalFilledQuantity = "Total Filled Quantity";
        public const string TotalCancelledQuantity = "Total Cancelled Quantity";
        public const string TotalPendingQuantity = "Total Pending Quantity";
        public const string AvgFilledPrice = "Average Filled Price";
        public const string ElapsedSeconds = "ElapsedSeconds";
    }
}
