/*
 * String keys and enum choices shared by the strategy. IVNames, StrategyInputParameter and
 * StrategyOutputParameter hold only string constants, so each value works as a lookup key that has
 * to match character for character wherever it is read or written. Parameters and outputs are
 * split into a BFSC group and an SFBC group, plus general entries. BiddingLeg, ExitBiddingLogic
 * and ExitReverseLogic give the fixed choices for which leg bids and how exit orders are priced.
 */
using System;
using CYTEVIO.Blitz.Core;

namespace CYTEVIO.Blitz.Strategy.CashFuturesX1
{
    #region IVNames

    /// <summary>
    /// Four keys: a Cash and a Future entry for each of the BFSC and SFBC sides.
    /// </summary>
    public static class IVNames
    {
        public const string BFSCCash = "BFSC-Cash";
        public const string BFSCFuture = "BFSC-Future";
        public const string SFBCCash = "SFBC-Cash";
        public const string SFBCFuture = "SFBC-Future";
    }
    #endregion

    #region Input Parameters
    /// <summary>
    /// The string values, not the constant names, are the keys. Renaming a constant is harmless,
    /// but editing a value changes which parameter it matches.
    /// </summary>
    public static class StrategyInputParameter
    {
        // BFC
        public const string BFSCMaxPosition = "BFSC Max Position";
        public const string BFSCOrderQty = "BFSC Order Quantity";
        public const string BFSCTargetBenchmark = "BFSC Target Benchmark";
        public const string BFSCBiddingLeg = "BFSC Bidding Leg";
        public const string BFSCBidAtTarget = "BFSC Bid At Target";
        public const string BFSCFutExitBiddingLogic = "BFSC Future Exit Bidding Logic";
        public const string BFSCCashExitBiddingLogic = "BFSC Cash Exit Bidding Logic";

        // SFBC
        public const string SFBCMaxPosition = "SFBC Max Position";
        public const string SFBCOrderQty = "SFBC Order Quantity";
        public const string SFBCTargetBenchmark = "SFBC Target Benchmark";
        public const string SFBCBiddingLeg = "SFBC Bidding Leg";
        public const string SFBCBidAtTarget = "SFBC Bid At Target";
        public const string SFBCFutExitBiddingLogic = "SFBC Future Exit Bidding Logic";
        public const string SFBCCashExitBiddingLogic = "SFBC Cash Exit Bidding Logic";

        //AFC Logic
        public const string SendFutureOrderAfterCashQuatityPercentageFilled = "SendFutureOrderAfterCashQuatityPercentageFilled";
        //BFC
        public const string ModifyExitBiddingOrderToMarketAfterSeconds = "ModifyExitBiddingOrderToMarketAfterSeconds";
        public const string ModifyExitReferenceBiddingOrderTicks = "ModifyExitReferenceBiddingOrderTicks";
        public const string ModifyExitReferenceBiddingOrderAfterSeconds = "ModifyExitReferenceBiddingOrderAfterSeconds";
        public const string ModifyExitReferenceBiddingOrderToBestBiddingAfterModificationCount = "ModifyExitReferenceBiddingOrderToBestBiddingAfterModificationCount";
        /// <summary>
        /// The value carries "OrExitInCash", which the constant name leaves out. Code that matches
        /// by string sees the longer text.
        /// </summary>
        public const string ModifyExiteBiddingOrderToBestBiddingAfterPercentageFilled = "ModifyExiteBiddingOrderToBestBiddingOrExitInCashAfterPercentageFilled";

        //General
        public const string ThresholdQtyCheck = "Threshold Qty Check";
        public const string ThresholdQtyPercentage = "Threshold Qty Percentage";
        public const string ThresholdQtyPercentageTillLevel = "Threshold Qty Percentage TillLevel";
        public const string UseThresholdQtyVWAP = "Use Threshold Qty VWAP";
        public const string TickDifferenceCheck = "Tick Difference Check";
        public const string TickDifference = "Tick Difference";
        public const string AStop = "AStop";
        public const string OrderProfiling = "OrderProfiling";
    }

    #endregion

    #region Output Parameters
    /// <summary>
    /// Most values contain spaces, but the MTM keys and the Condition keys do not. Copy each value
    /// exactly when matching.
    /// </summary>
    public static class StrategyOutputParameter
    {
        public const string BFSCMarketSpread = "BFSC Market Spread";
        public const string BFSCAvgExecutedSpread = "BFSC Avg Executed Spread";
        public const string BFSCLastExecutedSpread = "BFSC Last Executed Spread";
        public const string BFSCCashPos = "BFSC Cash Pos";
        public const string BFSCFuturePos = "BFSC Future Pos";
        public const string BFSCMTM = "BFSCMTM";

        public const string ConditionBFSCSpread = "ConditionBFSCSpread";
        public const string ConditionBFSCTickDiff = "ConditionBFSCTickDiff";
        public const string ConditionBFSCThresholdQty = "ConditionBFSCThresholdQty";

        public const string SFBCMarketSpread = "SFBC Market Spread";
        public const string SFBCAvgExecutedSpread = "SFBC Avg Executed Spread";
        public const string SFBCLastExecutedSpread = "SFBC Last Executed Spread";
        public const string SFBCCashPos = "SFBC Cash Pos";
        public const string SFBCFuturePos = "SFBC Future Pos";
        public const string SFBCMTM = "SFBCMTM";

        public const string ConditionSFBCSpread = "ConditionSFBCSpread";
        public const string ConditionSFBCTickDiff = "ConditionSFBCTickDiff";
        public const string ConditionSFBCThresholdQty = "ConditionSFBCThresholdQty";

        public const string NetPosI1 = "NetPosI1";
        public const string NetPosI2 = "NetPosI2";
        public const string MTM = "MTM";
    }

    #endregion

    #region  Strategy Action Models(CommandType = StrategyCommand)

    /// <summary>
    /// Which leg should be used for order bidding
    /// </summary>
    public enum BiddingLeg
    {
        /// <summary>
        /// None is 0, the default of an uninitialised BiddingLeg field, so an unset field reads as
        /// no bidding leg.
        /// </summary>
        None = 0,
        Cash = 1,
        Future = 2
    }

    #endregion StrateyCustomAction

    /// <summary>
    /// To Decide Bidding Logic for Exit Order
    /// </summary>
    public enum ExitBiddingLogic
    {
        /// <summary>
        /// No explicit values are given, so Market is 0 and AtReferenceMarket is 3. Reordering
        /// members changes these numbers for any code that stores or compares them.
        /// </summary>
        Market,
        Best,
        AtReference,                // only for LevellingOrder
        AtReferenceMarket           // only for LevellingOrder
    }

    /// <summary>
    /// To Decide Logic for Exit Order
    /// </summary>
    public enum ExitReverseLogic
    {
        /// <summary>
        /// Market is 0, the default when a field of this type is never assigned.
        /// </summary>
        Market,
        Best,                       // only for LevellingOrder
        BestMarket                  // only for LevellingOrder
    }

}
