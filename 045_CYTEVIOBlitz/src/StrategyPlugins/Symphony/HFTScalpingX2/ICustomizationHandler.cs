/*
 * Contract for creating a named strategy instance on an instrument from a full set of buy-side,
 * sell-side and shared settings, and for exposing the directory that holds plugin configuration.
 */
namespace CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTScalpingX2
{
    using CYTEVIO.Base.Common.InstrumentInfo;
    using System.IO;

    public interface ICustomizationHandler
    {
        /// <summary>
        /// Returns true on success; on failure the reason comes back through errorString. Each side
        /// takes two jump-difference percentages and two last-scalp stop-loss percentages, numbered
        /// 1 and 2.
        /// </summary>
        bool CreateStrategyInstance(string instanceName, Instrument instrument, int instanceID, bool activateProfiling, bool orderRouting, int buyMaxPos, double buyScalpEntryDiffPer, double buy1JumpDiffPer, double buy2JumpDiffPer, double buyJumpTrigger, double buy1LastScalpSL, double buy2LastScalpSL, int buyFactor, int sellMaxPos, double sellScalpEntryDiffPer, double sell1JumpDiffPer, double sell2JumpDiffPer, double sellJumpTrigger, double sell1LastScalpSL, double sell2LastScalpSL, int sellFactor, int triggerDecision, int capping, int maxModification, int buyRule, int pairID, int slThresholdYellowRule, int slThresholdGreenRule, string startTime, string squareOffTime, string clientID, out string errorString);

        DirectoryInfo StrategyPluginsConfigDirectory { get; }
    }
}
