/*
 * Collects the string keys for a routing setting and for user inputs passed to the strategy, so
 * code that reads or writes them can share one spelling.
 */
namespace CallExecutorStrategyPlugin.Constants
{
    public static class StrategyParameters
    {
        public const string OrderRouting = "Order Routing Enabled";
        // User Inputs passed to Strategy
        public const string productType = "ProductType";
        public const string UserGivenName = "UserGivenName";
        /// <summary>
        /// A key's text need not match its constant's name: OrderSide maps to "OrderSideObj", and
        /// OrderType maps to "OrderTypeObj".
        /// </summary>
        public const string OrderSide = "OrderSideObj";
        public const string OrderType = "OrderTypeObj";
        public const string Quantity = "Quantity";
        public const string Price = "Price";
        public const string TriggerPrice = "TriggerPrice";
        public const string TargetPrice = "TargetPrice";
        public const string StopLoss = "StopLoss";
        public const string Trailing = "Trailing";
        public const string SymbolName = "SymbolName";
        public const string ReEntry = "ReEntry";
    }
}
