/*
 * Defines fixed string keys for a calendar spread strategy's output values, grouped into a Conv
 * set, a mirrored Rev set and a few common values; since the class holds only constants, each key
 * is used purely as an identifier.
 */
namespace CYTEVIO.Blitz.Strategy.CalendarSpreadX2
{
    public static class StrategyOutputParameter
    {
        // Conv Bidding
        public const string ConvMarketSpread = "Conv Market Spread";
        public const string ConvAvgExecutedSpread = "Conv Avg Executed Spread";
        public const string ConvLastExecutedSpread = "Conv Last Executed Spread";
        public const string ConvAvgSlippage = "Conv Avg Slippage";
        public const string ConvNearPos = "Conv Near Pos";
        public const string ConvFarPos = "Conv Far Pos";
        /// <summary>
        /// Unlike the spaced keys above, this key and the two after it have no spaces, so code
        /// matching on them must use this exact form.
        /// </summary>
        public const string ConvMTM = "ConvMTM";
        public const string ConditionConvSpread = "ConditionConvSpread";
        public const string ConvBiddingInfo = "ConvBiddingInfo";

        // Rev Bidding
        public const string RevMarketSpread = "Rev Market Spread";
        public const string RevAvgExecutedSpread = "Rev Avg Executed Spread";
        public const string RevLastExecutedSpread = "Rev Last Executed Spread";
        public const string RevAvgSlippage = "Rev Avg Slippage";
        public const string RevNearPos = "Rev Near Pos";
        public const string RevFarPos = "Rev Far Pos";
        /// <summary>
        /// Every Rev key differs from its Conv counterpart, so both sides can be reported together.
        /// </summary>
        public const string RevMTM = "RevMTM";
        public const string ConditionRevSpread = "ConditionRevSpread";
        public const string RevBiddingInfo = "RevBiddingInfo";

        // Common
        public const string NetPosI1 = "NetPosI1";
        public const string NetPosI2 = "NetPosI2";
        public const string MTM = "MTM";
    }
}
