/*
 * Collects the names of the strategy's parameters as compile-time string constants, so code can
 * refer to each parameter by one shared name.
 */
namespace OTCPairStrategyPlugin.Constants
{
    class StrategyParameters
    {
        /// <summary>
        /// These two values are spaced phrases, unlike the single-word values below.
        /// </summary>
        public const string OrderRouting = "Order Routing Enabled";
        public const string activeProfiling = "Activate Profiling";

        /// <summary>
        /// Const values are copied into referencing assemblies at compile time, so changing one
        /// requires recompiling those assemblies.
        /// </summary>
        public const string OrderType = "OrderType";
        public const string totalQty = "TotalQty";
        public const string sliceQty = "Slice";
        public const string timeout = "Timeout";
        public const string entrySide = "Side";
        public const string tickSize = "TickSize";
        public const string UpperLimit = "UpperLimit";

        public const string LowerLimit = "LowerLimit";
        public const string sr_Number = "sr_Number";
        public const string segment = "Segment";
        public const string Exchange = "Exchange";
        public const string symbol = "Symbol";
        public const string expdate = "ExpDate";
        public const string optionType = "OptionType";
        public const string strikePrice = "StrikePrice";
        public const string instrumentID = "instrumentID";
        public const string ProductType = "ProductType";
    }
}
