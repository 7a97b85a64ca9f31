/*
 * Shared names and codes for the scalping strategy: string keys for its input settings and output
 * values, names for the buy-side and sell-side IV objects, small enums for trigger side, capping,
 * jump mode, rule colour and square-off cause, and one fixed command Guid. Nothing here holds
 * changing state or runs logic.
 */
namespace CYTEVIO.Blitz.Strategy.HFTScalpingX2
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public static class IVNames
    {
        public const string IVObjectBuy = "IVObjectBuy";
        public const string IVObjectSell = "IVObjectSell";
    }

    /// <summary>
    /// Keys for the strategy's input settings, in Buy and Sell sets plus shared ones such as
    /// capping, pair ID and start and square-off times. Because these are const, their values are
    /// copied into calling assemblies at compile time, so changing a value means rebuilding those
    /// callers.
    /// </summary>
    public static class StrategyInputParameter
    {
        public const string BuyFactor = "BuyFactor";
        public const string BuyHedgedJumpDiffPer = "BuyHedgedJumpDiffPer";
        public const string BuyHedgedLastScalpSLPer = "BuyHedgedLastScalpSLPer";
        public const string BuyJumpTriggerPer = "BuyJumpTriggerPer";
        public const string BuyMaxOpenPosition = "BuyMaxOpenPosition";
        public const string BuyNakedJumpDiffPer = "BuyNakedJumpDiffPer";
        public const string BuyNakedLastScalpSLPer = "BuyNakedLastScalpSLPer";
        public const string BuyRule = "BuyRule";
        public const string BuyScalpEntryDiffPercentage = "BuyScalpEntryDiffPercentage";
        public const string Capping = "Capping";
        public const string MaxModification = "MaxModification";
        public const string PairID = "PairID";
        public const string SellFactor = "SellFactor";
        public const string SellHedgedJumpDiffPer = "SellHedgedJumpDiffPer";
        public const string SellHedgedLastScalpSLPer = "SellHedgedLastScalpSLPer";
        public const string SellJumpTriggerPer = "SellJumpTrigger";
        public const string SellMaxOpenPosition = "SellMaxOpenPosition";
        public const string SellNakedJumpDiffPer = "SellNakedJumpDiffPer";
        public const string SellNakedLastScalpSLPer = "SellNakedLastScalpSLPer";
        public const string SellScalpEntryDiffPercentage = "SellScalpEntryDiffPercentage";
        public const string SLThresholdGreenRule = "SLThresholdGreenRule";
        public const string SLThresholdYellowRule = "SLThresholdYellowRule";
        public const string StartTime = "StartTime";
        public const string SquareOffTime = "SquareOffTime";
        public const string TriggerDecision = "TriggerDecision";
    }

    /// <summary>
    /// Keys for values the strategy reports, mirrored per side: entry price, counter, stop-loss
    /// count and level, next jump, trigger after jump and open position. Base price and client ID
    /// are shared by both sides.
    /// </summary>
    public static class StrategyOutputParameter
    {
        public const string BasePrice = "BasePrice";
        public const string BuyCounter = "BuyCounter";
        public const string BuyEntryPrice = "BuyEntryPrice";
        public const string BuyLastScalpSL = "BuyLastScalpSL";
        public const string BuyNextJump = "BuyNextJump";
        public const string BuyScalpOpenPosition = "BuyScalpOpenPosition";
        public const string BuySLCount = "BuySLCount";
        public const string BuyTriggerAfterJump = "BuyTriggerAfterJump";
        public const string ClientID = "ClientID";
        public const string SellCounter = "SellCounter";
        public const string SellEntryPrice = "SellEntryPrice";
        public const string SellLastScalpSL = "SellLastScalpSL";
        public const string SellNextJump = "SellNextJump";
        public const string SellScalpOpenPosition = "SellScalpOpenPosition";
        public const string SellSLCount = "SellSLCount";
        public const string SellTriggerAfterJump = "SellTriggerAfterJump";
    }

    /// <summary>
    /// Numbering starts at 1, so default(SquareOffCaller), which is 0, matches no member and can be
    /// told apart from a real cause.
    /// </summary>
    public enum SquareOffCaller
    {
        TimeElapsed = 1,
        ManualClick = 2,
    }

    /// <summary>
    /// Bid is 1 and Ask is 2, so an int of 0 cast to this type gives a value that names no member.
    /// </summary>
    public enum TriggerDecision
    {
        Bid = 1,
        Ask = 2
    }

    /// <summary>
    /// NO is 0, so the default value of this enum means no capping.
    /// </summary>
    public enum Capping
    {
        NO = 0,
        YES = 1
    }

    /// <summary>
    /// The numbers are fixed explicitly, so a value stored as an int keeps its meaning even if
    /// members are reordered.
    /// </summary>
    public enum JumpMode
    {
        Naked = 0,
        Hedged = 1,
        NakedSimple = 2
    }


    /// <summary>
    /// These values are implicit (None 0, Green 1, Yellow 2), so inserting a member before Yellow
    /// would renumber it and change the meaning of any stored int.
    /// </summary>
    public enum Rules
    {
        None,
        Green,
        Yellow

    }
    /// <summary>
    /// Command ID constants
    /// </summary>
    public static class SquareOffStopCommand
    {
        /// <summary>
        /// The string is parsed once, when the class is first used; the Guid(string) constructor
        /// accepts this braced hexadecimal form.
        /// </summary>
        public static Guid ConstantID = new Guid("{69C29758-39EA-4246-8158-5A4A94D1AEC7}");
    }
}
