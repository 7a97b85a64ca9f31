/*
 * Declares, for use within this assembly only, the operations for a strategy built from two option
 * legs. These are reading per-instance statistics and the instance collection, running action
 * commands on an instance, validating instrument assignments, writing strategy log entries and
 * creating a new instance.
 */
using System.Collections.Generic;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Common.Lib;
using CYTEVIO.Base.Common.CommonUtilities;
using CYTEVIO.Blitz.Client.Core.DataProcessing;
using CYTEVIO.Blitz.ClientRepository.StatisticsContainer;
using CYTEVIO.Blitz.Client.Core.OrderManager.OrderFlowHandling.OrderContainers;
using CYTEVIO.Blitz.Client.Core.OrderManager.OrderFlowHandling;
using CYTEVIO.Base.Core;
using CYTEVIO.Blitz.Client.Core.UI;
using CYTEVIO.Blitz.Client.Core;
using System.Windows.Forms;
using CYTEVIO.Blitz.Client.Core.Runtime;
using CYTEVIO.Blitz.Client.Core.MultiInstance;

namespace CYTEVIO.Blitz.StrategyPlugins.Option2LegX2
{
    internal interface ICustomizationHandler
    {
        /// <summary>
        /// Statistics are looked up by instance ID together with an IVObject, not by ID alone.
        /// </summary>
        CYTEVIO.Blitz.ClientRepository.StatisticsContainer.IStrategyInstanceStatistics GetStrategyInstanceStatistics(long strategyInstanceID, IVObject ivObject);
        IStrategyInstanceCollection StrategyInstanceCollection { get; }
        void ExecuteStrategyActionCommand(long strategyInstanceID, ActionCommandInfo actionCommandInfo);
        /// <summary>
        /// The map pairs each IVObject with its assigned instrument; the bool result comes with a
        /// message in errorString.
        /// </summary>
        bool ValidateAssignedInstruments(KeyValuePair<IVObject, Instrument>[] ivToInstrumentMap, out string errorString);
        void TraceStrategyLog(StrategyInstanceInfo strategyInstanceInfo, LogType logType, string message);
        /// <summary>
        /// Each leg takes its own option contract, order side and quantity in lots; the bool result
        /// comes with a message in errorString.
        /// </summary>
        bool CreateStrategyInstance(string instanceName, Options firstLegInstrument, Options secondLegInstrument, OrderSide firstLegOrderSide, OrderSide secondLegOrderSide, int orderQtyInLotsLeg1, int orderQtyInLotsLeg2, string clientID, out string errorString);
    }
}
