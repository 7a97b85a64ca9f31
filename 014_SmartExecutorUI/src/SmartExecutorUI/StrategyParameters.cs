/*
 * Defines string constants naming strategy parameter keys, each constant's value being exactly its
 * own identifier.
 */
namespace SmartExecutorUI
{
    class StrategyParameters
    {

        public const string biddingTick = "biddingTick";
        public const string timeout = "timeout";
        public const string attempt = "attempt";
        public const string finalAction = "finalAction";
        public const string exitQty = "exitQty";
        public const string manualEntry = "manualEntry";
        /// <summary>
        /// The leading underscore belongs to both the constant name and the key string.
        /// </summary>
        public const string _DummysignalType = "_DummysignalType";
        public const string _sqOff = "_sqOff";
        public const string qty = "qty";

    }
}
