/*
 * Declares what a handler must do: run action commands for an existing strategy instance, found by
 * its numeric ID, and create a new instance. Creation takes a name, instrument, side, quantity,
 * time window, slicing limits, ceiling price, template number and client details. It also takes
 * three stages, each with a price type, order type, offset ticks, market protection, modify count
 * and seconds to modify. It returns success as a bool and gives a failure message through the out
 * string.
 */
using CYTEVIO.Base.Common;
using CYTEVIO.Base.Core;
using CYTEVIO.Blitz.Strategy.TWAPX1;
using System;
using System.Linq;

namespace CYTEVIO.Blitz.StrategyPlugins.TWAPX1
{
    /// <summary>
    /// Because the interface is internal, only this assembly can implement or call it. The template
    /// is passed as an Int32 rather than the Template enum, while the stage settings use the
    /// PriceType and SlicedOrderType enums.
    /// </summary>
    internal interface ICustomizationHandler
    {
        //To implement strategy action commands (those commands invoked from Client UI such as Start, Stop, ModifyEndTime, ModifyRemainingQuantity etc...)
        void ExecuteStrategyActionCommand(long strategyInstanceID, ActionCommandInfo actionCommandInfo);

        //To create strategy instance
        bool CreateStrategyInstance(
            string instanceName,
            InstrumentInfo.Instrument instrument,
            OrderSide orderSide,
            Int32 orderQuantity,
            DateTime startTime,
            DateTime endTime,
            Int32 maxOpenSliced,
            Int32 slicedTimeout,
            double ceilingPrice,
            Int32 templateType,
            string clientId,
            string clientName,
            string clientLastName,
            PriceType priceTypeStage1,
            SlicedOrderType orderTypeStage1,
            Int32 offsetTicksStage1,
            double marketProtectionStage1,
            Int32 modifyCountStage1,
            Int32 secondsToModifyStage1,
            PriceType priceTypeStage2,
            SlicedOrderType orderTypeStage2,
            Int32 offsetTicksStage2,
            double marketProtectionStage2,
            Int32 modifyCountStage2,
            Int32 secondsToModifyStage2,
            PriceType priceTypeStage3,
            SlicedOrderType orderTypeStage3,
            Int32 offsetTicksStage3,
            double marketProtectionStage3,
            Int32 modifyCountStage3,
            Int32 secondsToModifyStage3,
            bool activateProfiling,
            bool enabledOrderRouting,
            out string errorString);
    }
}
