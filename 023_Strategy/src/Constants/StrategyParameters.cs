/*
 * Groups strategy parameter names as string constants, so each name is written once and copied
 * into any code that uses it.
 */
namespace Strategy.Constants
{
    internal class StrategyParameters
    {
        /// <summary>
        /// The text of this and the next constant is a readable phrase, not the member's own name.
        /// </summary>
        public const string OrderRouting = "Order Routing Enabled";
        public const string activeProfiling = "Activate Profiling";
        public const string ClientID = "ClientID";
        public const string StopLoss = "StopLoss";
        public const string entryPrice = "EntryPrice";
        public const string target = "Target";
        public const string trailPrice = "TrailPrice";
        public const string zstrategyString = "zstrategyString";
        public const string EntryIn = "EntryIn";
        public const string SquareOffString = "SquareOffString";
    }
}
