using CYTEVIO.Base.Common;
using CYTEVIO.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core.Position.Closed;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.StrategyPlugins;
using System.IO;

using CYTEVIO.Blitz.Strategy.HFTScalpingX1;


namespace CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTScalpingX1
{
    public interface ICustomizationHandler
    {
        /// <summary>
        /// Creates one strategy instance and returns true on success. On failure the reason is
        /// given through errorString.
        /// </summary>
        bool CreateStrategyInstance(
            string instanceName,
            Instrument instrument,
            int instanceID,
            bool activateProfiling,
            bool orderRouting,


            int buyMaxPos,               // en: buy maximum no. of position  1
            
            double buyScalpEntryDiffPer, // en: buy scalp entry difference percentage  2

            double buy1JumpDiffPer,          // en: buy hedged jump difference percentage  3
            double buy2JumpDiffPer,          // en: buy naked jump difference percentage   4
            
            double buyJumpTrigger,          // en: buy jump trigger   5
            
            double buy1LastScalpSL,         // en: buy hedged Sl percentage 6
            double buy2LastScalpSL,         // en: buy Naked Sl percentage  7
            
            int buyFactor,               // en: buy factor 8

            
            int sellMaxPos,               // en: sell maximum no. of position 9
            
            double sellScalpEntryDiffPer, // en: sell scalp entry difference percentage 10

            double sell1JumpDiffPer,          // en: sell hedged jump difference percentage  11
            double sell2JumpDiffPer,          // en: sell naked jump difference percentage   12
            
            double sellJumpTrigger,            // en:  sell jump trigger   13
            
            double sell1LastScalpSL,         // en: sell hedged Sl percentage 14
            double sell2LastScalpSL,         // en: sell Naked Sl percentage  15
            
            int sellFactor,               // en: sell factor  16

            
            int triggerDecision,         //en: Trigger decision 17
            int capping,                 //en: capping 18
	        int maxModification, 	     //en: Maximum Modification 19

		
            string startTime,            // en: start time  20
            string squareOffTime,         // en: square off time 21
            string clientID,
            out string errorString
        );

        /// <summary>
        /// Directory holding the configuration files for this plugin.
        /// </summary>
        DirectoryInfo StrategyPluginsConfigDirectory { get; }
    }
}
