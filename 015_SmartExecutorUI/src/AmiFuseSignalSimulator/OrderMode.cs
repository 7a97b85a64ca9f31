/*
 * Lists the order directions a signal can carry; None comes first, so it is the default value.
 */
using CYTEVIO.Blitz.StrategyPlugin.Enums.ContractTypes;
using CYTEVIO.Blitz.StrategyPlugin.Enums.PluginSpecific;
using CYTEVIO.Blitz.StrategyPlugin.Interfaces;

namespace AmiFuseSignalSimulator
{
    public enum OrderMode
    {
        None,
        BUY,
        SELL,
        SHORT,
        COVER
    }
}
