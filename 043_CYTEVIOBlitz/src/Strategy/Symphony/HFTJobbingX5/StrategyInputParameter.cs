/*
 * Defines the string keys for strategy input settings, where each constant's text equals its own
 * name. The keys are grouped as failure and position limits, scalp settings, jobbing settings,
 * start and square-off times, order details and jump settings. Most of these groups match
 * parameters of CreateStrategyInstance.
 */
namespace CYTEVIO.Blitz.Strategy.Symphony.HFTJobbingX5
{
    public static class StrategyInputParameter
    {

        public const string FailureCount = "FailureCount";
        public const string MaxOpenPosition = "MaxOpenPosition";
        

        public const string ScalpEntryDiffPercentage = "ScalpEntryDiffPercentage";
        public const string ScalpExitDiffPercentage = "ScalpExitDiffPercentage";
        public const string ScalpLastStopLoss = "ScalpLastStopLoss";

        public const string JobbingWithoutScalping = "JobbingWithoutScalping";
        public const string JobbingEntryDiffFromTrigger = "JobbingEntryDiffFromTrigger";
        public const string JobbingEntryDiffPercentage = "JobbingEntryDiffPercentage";
        public const string JobbingSLPercentage = "JobbingSLPercentage";
        public const string JobbingProfitPercentage = "JobbingProfitPercentage";

        public const string StartTime = "StartTime";
        /// <summary>
        /// The key text is spelled "SqareOffTime", so renaming the constant alone leaves the stored
        /// key unchanged.
        /// </summary>
        public const string SqareOffTime = "SqareOffTime";

        public const string ProductType = "ProductType";
        public const string Side = "Side";
        /// <summary>
        /// This is the same text as StrategyOutputParameter.PairID, so one string names both.
        /// </summary>
        public const string PairID = "PairID";

        public const string JumpPriceDifference = "JumpPriceDifference";
        public const string TriggerFromJump = "TriggerFromJump";
    }
}
