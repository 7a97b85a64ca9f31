/*
 * Declares the contract for a customization handler. The handler builds a named strategy instance
 * for one instrument and order side from a flat list of settings, and it exposes a plugin
 * configuration directory.
 */
using CYTEVIO.Base.Common.InstrumentInfo;
using CYTEVIO.Base.Common;
using System.IO;

namespace CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTJobbingX4
{
    public interface ICustomizationHandler
    {
        /// <summary>
        /// C# requires implementations to assign errorString on every return path, alongside the
        /// bool result that signals success.
        /// </summary>
        bool CreateStrategyInstance(string instanceName,
                                    Instrument instrument,
                                    OrderSide orderSide,
                                    bool activateProfiling,
                                    bool orderRouting,
                                    int failureCnt,
                                    int maxPos,
                                    double scalpEntryDiffPer,
                                    double scalpSLDiffPer,
                                    bool jobbingWithoutScalping,
                                    double jobbingEntryDiffPer,
                                    double jobbingEntryDiffFromTrigger,
                                    double jobbingSLDiffPer,
                                    double jobbingProfitPer,
                                    string startTime,
                                    string squareOffTime,
                                    string clientID,
                                    int pairID,
                                    double jumpPriceDiff,
                                    double jumpTrigger,
                                    out string errorString);

        /// <summary>
        /// The property is get-only, so this interface lets callers read the directory but not
        /// replace it.
        /// </summary>
        DirectoryInfo StrategyPluginsConfigDirectory { get; }
    }
}
