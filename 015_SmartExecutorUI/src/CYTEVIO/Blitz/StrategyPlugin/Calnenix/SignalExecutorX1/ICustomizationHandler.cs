/*
 * Declares one hook that processes an order and hands back error text through an out parameter.
 */
using CYTEVIO.Blitz.StrategyPlugin.Interfaces;

namespace CYTEVIO.Blitz.StrategyPlugin.Calnenix.SignalExecutorX1
{
    interface ICustomizationHandler
    {
        void ProcessSignal(AmiFuseSignalSimulator.OrderInfo orderInfo, out string errorString);
    }
}
