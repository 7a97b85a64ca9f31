/*
 * Defines the string keys for values a strategy reports, where each constant's text equals its own
 * name. The values cover MTM, the scalp and jobbing positions, the base price, the next jobbing
 * entry and exit levels, the round, failure and initiate counts, and the jump figures.
 */
namespace CYTEVIO.Blitz.Strategy.Symphony.HFTJobbingX5
{
    public static class StrategyOutputParameter
    {

        public const string MTM = "MTM";
        public const string ScalpPosition = "ScalpPosition";
        public const string JobbingPosition = "JobbingPosition";
        public const string BasePrice = "BasePrice";
        public const string ScalpLastSL = "ScalpLastSL";
        public const string NextJobbingEntryVTrigger = "NextJobbingEntryVTrigger";
        public const string NextJobbingEntry = "NextJobbingEntry";
        public const string NextJobbingExitLoss = "NextJobbingExitLoss";
        public const string NextJobbingExitProfit = "NextJobbingExitProfit";
        public const string CompletedRoundsCount = "CompletedRoundsCount";
        public const string PossibleFailureCount = "PossibleFailureCount";
        public const string InitiateCount = "InitiateCount";
        public const string NextJump = "NextJump";
        public const string TriggerAfterJump = "TriggerAfterJump";
        public const string PairID = "PairID";
    }
}
