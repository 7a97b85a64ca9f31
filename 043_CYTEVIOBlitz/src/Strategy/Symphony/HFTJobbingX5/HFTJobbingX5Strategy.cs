/*
 * Holds string constants only, with no logic. Because every member is a const, each can be used as
 * a switch case label, which a static readonly field could not. Most values come from
 * StrategyInputParameter, StrategyOutputParameter or IVNames, so they change when those keys
 * change and this assembly is rebuilt. The host parameters and the two MTM names are literal
 * strings instead.
 */
namespace CYTEVIO.Blitz.Strategy.Symphony.HFTJobbingX5
{
    /// <summary>
    /// The names the plugin reads and writes, grouped as the plugin uses them: the instance's inputs,
    /// the values it publishes and its IV objects. They are constants (the plugin switches on them)
    /// and equal the keys of StrategyInputParameter, StrategyOutputParameter and IVNames.
    /// </summary>
    public static class HFTJobbingX5Strategy
    {
        /// <summary>
        /// Names of the values the instance takes as input. Apart from the two host parameters,
        /// each one aliases a StrategyInputParameter key, so the const and its key are always the
        /// same string.
        /// </summary>
        public static class Inputs
        {
            /// <summary>The host's own parameters of every instance.</summary>
            public const string OrderRouting = "Order Routing Enabled";
            /// <summary>
            /// This is also a literal string, tied to no key class, so renaming it changes which
            /// parameter the plugin matches.
            /// </summary>
            public const string ActivateProfiling = "Activate Profiling";

            public const string SideName = StrategyInputParameter.Side;
            public const string FailureCount = StrategyInputParameter.FailureCount;
            public const string MaxOpenPosition = StrategyInputParameter.MaxOpenPosition;
            public const string ScalpEntryDiffPercentageName = StrategyInputParameter.ScalpEntryDiffPercentage;
            public const string ScalpExitDiffPercentageName = StrategyInputParameter.ScalpExitDiffPercentage;
            public const string ScalpLastStopLoss = StrategyInputParameter.ScalpLastStopLoss;
            public const string JobbingWithoutScalping = StrategyInputParameter.JobbingWithoutScalping;
            public const string JobbingEntryDiffPercentageName = StrategyInputParameter.JobbingEntryDiffPercentage;
            public const string JobbingEntryDiffFromTrigger = StrategyInputParameter.JobbingEntryDiffFromTrigger;
            public const string JobbingSLPercentageName = StrategyInputParameter.JobbingSLPercentage;
            public const string JobbingProfitPercentageName = StrategyInputParameter.JobbingProfitPercentage;
            public const string StartTime = StrategyInputParameter.StartTime;
            public const string SqaureOffTime = StrategyInputParameter.SqareOffTime;
            /// <summary>
            /// PairID also appears in OtherParams, where it aliases StrategyOutputParameter.PairID.
            /// The two are separate constants and are equal only if both key classes give the same
            /// string.
            /// </summary>
            public const string PairID = StrategyInputParameter.PairID;
            public const string JumpPriceDifference = StrategyInputParameter.JumpPriceDifference;
            public const string TriggerFromJump = StrategyInputParameter.TriggerFromJump;
        }

        /// <summary>
        /// Names of the values the instance publishes. All but the last two alias
        /// StrategyOutputParameter keys.
        /// </summary>
        public static class OtherParams
        {
            public const string BasePrice = StrategyOutputParameter.BasePrice;
            public const string CompletedRoundsCount = StrategyOutputParameter.CompletedRoundsCount;
            public const string InitiateCount = StrategyOutputParameter.InitiateCount;
            public const string NextJobbingEntryVTrigger = StrategyOutputParameter.NextJobbingEntryVTrigger;
            public const string NextJobbingEntry = StrategyOutputParameter.NextJobbingEntry;
            public const string NextJobbingExitLoss = StrategyOutputParameter.NextJobbingExitLoss;
            public const string NextJobbingExitProfit = StrategyOutputParameter.NextJobbingExitProfit;
            public const string ScalpPosition = StrategyOutputParameter.ScalpPosition;
            public const string ScalpLastSL = StrategyOutputParameter.ScalpLastSL;
            public const string JobbingPosition = StrategyOutputParameter.JobbingPosition;
            public const string PossibleFailureCount = StrategyOutputParameter.PossibleFailureCount;
            public const string NextJump = StrategyOutputParameter.NextJump;
            public const string TriggerAfterJump = StrategyOutputParameter.TriggerAfterJump;
            public const string PairID = StrategyOutputParameter.PairID;
            /// <summary>
            /// RealizedMTM and UnRealizedMTM are plain literals. Unlike their neighbours they
            /// follow no key class, so a rename here alone changes the published name.
            /// </summary>
            public const string RealizedMTM = "RealizedMTM";
            public const string UnRealizedMTM = "UnRealizedMTM";
        }

        /// <summary>
        /// Names of the IV objects. The single entry aliases IVNames.IVObjectName.
        /// </summary>
        public static class InstructionObjects
        {
            public const string ObjectInstrument = IVNames.IVObjectName;
        }
    }
}
