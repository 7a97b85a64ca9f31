/*
 * String constants that serve as parameter names for the strategy; because they are const, their
 * values are compiled into each assembly that references them.
 */
namespace CoverOrderStrategyPlugin.Constants
{
    public static class StrategyParameters
    {
        public const string OrderRouting = "Order Routing Enabled";
        public const string ClientID = "ClientID";
        public const string Symbol = "Symbol";
        /// <summary>
        /// The key text is "OrderSideObj", not the member name; OrderType likewise uses
        /// "OrderTypeObj".
        /// </summary>
        public const string OrderSide = "OrderSideObj";
        public const string OrderType = "OrderTypeObj";
        public const string ProductType = "ProductType";
        public const string Quantity = "Quantity";
        public const string Price = "Price";
        public const string TriggerPrice = "TriggerPrice";
        public const string StopLoss = "StopLoss";
        public const string Trailing = "Trailing";
        public const string EntryOrderTraded = "EntryOrderTraded";

        /// <summary>
        /// The key text matches the identifier exactly, including its casing.
        /// </summary>
        public const string symbol_Detail = "symbol_Detail";
        public const string strategyEndTime = "strategyEndTime";
    }
}
