/*
 * Groups the string keys for the strategy's inputs and outputs into two static classes of string
 * constants. Every constant's value is spelled exactly like its field name. Because these are
 * const, each value is copied into any code that uses it, so changing a string means rebuilding
 * those callers.
 */
namespace CYTEVIO.Blitz.Strategy.Symphony.HFTJobbingX4
{
    /// <summary>
    /// Contains the names of all the input and output parameters of the Jobbing
    /// </summary>
    public static class StrategyInputParameter
    {
        public const string FailureCount = "FailureCount";
        public const string MaxOpenPosition = "MaxOpenPosition";
        public const string ScalpEntryDiffPercentage = "ScalpEntryDiffPercentage";
        public const string ScalpExitDiffPercentage = "ScalpExitDiffPercentage";
        public const string JobbingWithoutScalping = "JobbingWithoutScalping";
        public const string JobbingEntryDiffFromTrigger = "JobbingEntryDiffFromTrigger";
        public const string JobbingEntryDiffPercentage = "JobbingEntryDiffPercentage";
        public const string JobbingSLPercentage = "JobbingSLPercentage";
        public const string JobbingProfitPercentage = "JobbingProfitPercentage";
        public const string StartTime = "StartTime";
        /// <summary>
        /// The key keeps the field's spelling, without the letter u, so any code that matches this
        /// parameter by literal text must use the same spelling or it will not match.
        /// </summary>
        public const string SqareOffTime = "SqareOffTime";
        public const string ProductType = "ProductType";
        public const string Side = "Side";
        public const string PairID = "PairID";
        public const string JumpPriceDifference = "JumpPriceDifference";
        public const string TriggerFromJump = "TriggerFromJump";
    }

    public static class StrategyOutputParameter
    {
        public const string MTM = "MTM";
        public const string ScalpPosition = "ScalpPosition";
        public const string JobbingPosition = "JobbingPosition";
        public const string BasePrice = "BasePrice";
        public const string NextJobbingEntryVTrigger = "NextJobbingEntryVTrigger";
        public const string NextJobbingEntry = "NextJobbingEntry";
        public const string NextJobbingExitLoss = "NextJobbingExitLoss";
        public const string NextJobbingExitProfit = "NextJobbingExitProfit";
        public const string CompletedRoundsCount = "CompletedRoundsCount";
        public const string PossibleFailureCount = "PossibleFailureCount";
        public const string InitiateCount = "InitiateCount";
        public const string NextJump = "NextJump";
        public const string TriggerAfterJump = "TriggerAfterJump";
        /// <summary>
        /// It has the same string value as StrategyInputParameter.PairID, so wherever only the text
        /// is compared, the two constants cannot be told apart.
        /// </summary>
        public const string PairID ="PairID";
    }
}
