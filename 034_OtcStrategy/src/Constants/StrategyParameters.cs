/*
 * Holds the fixed text labels that name strategy parameters, kept as string constants so callers
 * can share one spelling of each.
 */
using System;

namespace OtcStrategy.Constants
{
	/// <summary>
	/// Internal and holding only constants, so it is visible within this assembly alone and needs
	/// no instance.
	/// </summary>
	internal class StrategyParameters
	{

        public const string OrderRouting = "Order Routing Enabled";
        public const string activeProfiling = "Activate Profiling";
        public const string ClientName = "Client Name";
        /// <summary>
        /// Unlike most labels here, this text has no space between its words.
        /// </summary>
        public const string OrderType = "OrderType";
        /// <summary>
        /// The identifier and its text differ; referring to totalQty yields the text Lots.
        /// </summary>
        public const string totalQty = "Lots";
        public const string Slice = "Slice Qty";
        public const string timeout = "Timeout";
        public const string entrySide = "Order Side";
        public const string tickSize = "Tick Size";
        public const string UpperLimit = "Upper Limit";
        public const string LowerLimit = "Lower Limit";
        public const string productType = "Product Type";
        public const string _srNo = "Sr.No";
        public const string segment = "Segment";
        public const string Exchange = "Exchange";
        public const string symbol = "Symbol";
        public const string expdate = "Expiry Date";
        public const string optionType = "Option Type";
        public const string strikePrice = "Strike Price";
        public const string portfolio = "Portfolio";
    }
}
