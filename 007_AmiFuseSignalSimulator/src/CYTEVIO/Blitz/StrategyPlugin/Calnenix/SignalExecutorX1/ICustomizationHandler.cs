/*
 * Defines one call that processes an order signal and returns any error as text.
 */
using AmiFuseSignalSimulator;

namespace CYTEVIO.Blitz.StrategyPlugin.Calnenix.SignalExecutorX1
{
    interface ICustomizationHandler
    {
         void ProcessSignal(OrderInfo orderInfo, out string errorString);
    }
}
