/*
 * Declares a contract for creating a named strategy instance from an instrument, a side and its
 * scalp, jobbing, timing and jump settings. It returns success as a bool and also exposes a plugin
 * configuration directory.
 */
using CYTEVIO.Base.Common;
using CYTEVIO.Base.Common.InstrumentInfo;
using System.IO;

namespace CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTJobbingX5
{
    public interface ICustomizationHandler
    {
        /// <summary>
        /// Because errorString is an out parameter, every implementation must assign it on each
        /// return path.
        /// </summary>
        bool CreateStrategyInstance(string instanceName, Instrument instrument, OrderSide orderSide, bool activateProfiling, bool orderRouting, 
            int failureCnt, int maxPos,
            double scalpEntryDiffPer, double scalpSLDiffPer, double scalpLastSL,
            bool jobbingWithoutScalping, double jobbingEntryDiffPer, double jobbingEntryDiffFromTrigger, double jobbingSLDiffPer, double jobbingProfitPer, 
            string startTime, string squareOffTime, string clientID, int pairID, double jumpPriceDiff, double jumpTrigger,
            out string errorString);

        DirectoryInfo StrategyPluginsConfigDirectory { get; }
    }
}
