/*
 * Defines the enums and constant string keys shared by the scalping strategy: trigger side,
 * capping, square-off caller, jump mode and rule colour, plus names for input parameters, output
 * values and two IV objects. Because the keys are const, their values are copied into every
 * assembly that uses them, so changing one means rebuilding those assemblies.
 */
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Base.Common;
using System.Windows.Forms;


namespace CYTEVIO.Blitz.Strategy.HFTScalpingX1
{
    /// <summary>
    /// ICustomizationHandler takes the trigger decision as an int, so 1 means Bid and 2 means Ask,
    /// while 0, the enum default, names no member.
    /// </summary>
    public enum TriggerDecision
    {
        Bid = 1,
        Ask = 2
    }

    /// <summary>
    /// Unlike TriggerDecision, NO is 0, so a capping int of 0 or an unset value reads as NO.
    /// </summary>
    public enum Capping
    {
        NO = 0,
        YES = 1
    }

    /// <summary>
    /// Starts at 1, so 0 has no name here.
    /// </summary>
    public enum SquareOffCaller
    {
        TimeElapsed = 1,
        ManualClick = 2
    }

    /// <summary>
    /// No explicit values, so Naked is 0, Hedged 1 and NakedSimple 2, and reordering the members
    /// changes these numbers.
    /// </summary>
    public enum  JumpMode
    {
        Naked,
        Hedged,
        NakedSimple
    }
    /// <summary>
    /// Numbered implicitly as None 0, Green 1, Yellow 2, so the default is None.
    /// </summary>
    public enum Rules
    {
        None,
        Green,
        Yellow
    }

    /// <summary>
    /// Each value is an input parameter name, grouped into buy, sell and shared settings.
    /// </summary>
    public static class StrategyInputParameter
    {
        public const string BuyMaxOpenPosition        = "BuyMaxOpenPosition";
        public const string BuyScalpEntryDiffPercentage = "BuyScalpEntryDiffPercentage";
        public const string BuyHedgedJumpDiffPer            = "BuyHedgedJumpDiffPer";
        public const string BuyNakedJumpDiffPer            = "BuyNakedJumpDiffPer";
        public const string BuyJumpTriggerPer               = "BuyJumpTriggerPer";
        public const string BuyNakedLastScalpSLPer            = "BuyNakedLastScalpSLPer";
        public const string BuyHedgedLastScalpSLPer            = "BuyHedgedLastScalpSLPer";
        public const string BuyFactor                       = "BuyFactor";

        public const string SellMaxOpenPosition        = "SellMaxOpenPosition";
        public const string SellScalpEntryDiffPercentage = "SellScalpEntryDiffPercentage";
        public const string SellHedgedJumpDiffPer            = "SellHedgedJumpDiffPer";
        public const string SellNakedJumpDiffPer            = "SellNakedJumpDiffPer";
        /// <summary>
        /// The string is SellJumpTrigger, without the Per suffix the field name carries, so code
        /// reading this input must use the constant.
        /// </summary>
        public const string SellJumpTriggerPer                  = "SellJumpTrigger";
        public const string SellNakedLastScalpSLPer            = "SellNakedLastScalpSLPer";
        public const string SellHedgedLastScalpSLPer            = "SellHedgedLastScalpSLPer";
        public const string SellFactor                          = "SellFactor";


        public const string StartTime                           = "StartTime";
        public const string SquareOffTime                       = "SquareOffTime";

        public const string TriggerDecision                     = "TriggerDecision";
        public const string Capping                             = "Capping";

        
        public const string MaxModification                     = "MaxModification";

        // Extra Rules:
        public const string BuyRule                             = "BuyRule";
        /// <summary>
        /// Unlike most keys above, these have no matching argument in CreateStrategyInstance.
        /// </summary>
        public const string PairID                              = "PairID";
        public const string SLThresholdYellowRule               = "SLThresholdYellowRule";
        public const string SLThresholdGreenRule                = "SLThresholdGreenRule";
    }
    
    
    /// <summary>
    /// Names for values the strategy reports, with matching buy and sell sets.
    /// </summary>
    public static class StrategyOutputParameter
    {
        public const string BasePrice = "BasePrice";
        public const string ClientID = "ClientID";

        public const string BuyNextJump           = "BuyNextJump";
        public const string BuyTriggerAfterJump   = "BuyTriggerAfterJump";
        public const string BuyLastScalpSL        = "BuyLastScalpSL";
        public const string BuyScalpOpenPosition  = "BuyScalpOpenPosition" ;
        public const string BuyCounter            = "BuyCounter";
        public const string BuySLCount            = "BuySLCount";

        public const string SellNextJump          = "SellNextJump";
        public const string SellTriggerAfterJump  = "SellTriggerAfterJump";
        public const string SellLastScalpSL       = "SellLastScalpSL";
        public const string SellScalpOpenPosition = "SellScalpOpenPosition";
        public const string SellCounter           = "SellCounter";
        public const string SellSLCount           = "SellSLCount";
    }
    
    public static class IVNames
    {
        public const string IVObjectBuy = "IVObjectBuy";
        public const string IVObjectSell = "IVObjectSell";
        
    }
    
    
    
}
