/*
 * Holds the fixed string names of the bracket order strategy's parameters, so each one is written
 * once and shared through a constant instead of a repeated literal.
 */
namespace BracketOrderStrategyPlugin.Constants
{
    /// <summary>
    /// Strategy parameters
    /// </summary>
    public static class StrategyParameters
    {
        /// <summary>
        /// The stored text has spaces and an extra word, so it does not match the field name.
        /// </summary>
        public const string OrderRouting = "Order Routing Enabled";
        public const string Symbol = "Symbol";
        /// <summary>
        /// Both this value and the next one end in "Obj", unlike their field names.
        /// </summary>
        public const string OrderSide = "OrderSideObj";
        public const string OrderType = "OrderTypeObj";
        public const string Quantity = "Quantity";
        public const string Price = "Price";
        public const string TriggerPrice = "TriggerPrice";
        public const string StopLoss = "StopLoss";
        public const string Trailing = "Trailing";
        /// <summary>
        /// The targets come as four quantity and price pairs, numbered 1 to 4.
        /// </summary>
        public const string Target1Qty = "Target1Qty";
        public const string Target2Qty = "Target2Qty";
        public const string Target3Qty = "Target3Qty";
        public const string Target4Qty = "Target4Qty";
        public const string Target1Price = "Target1Price";
        public const string Target2Price = "Target2Price";
        public const string Target3Price = "Target3Price";
        public const string Target4Price = "Target4Price";
        public const string EntryOrderTraded = "EntryOrderTraded";
        public const string Client = "Client";
        public const string ProductType = "ProductType";
        /// <summary>
        /// These last two keep lower-case names whose values match the names exactly.
        /// </summary>
        public const string symbol_Detail = "symbol_Detail";
        public const string strategyEndTime = "strategyEndTime";
    }
}
