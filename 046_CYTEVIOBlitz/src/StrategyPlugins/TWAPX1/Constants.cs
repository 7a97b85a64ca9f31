/*
 * Declares the order request kinds and the buy or sell side; neither enum has a zero member, so an
 * unset value matches none of them.
 */
using CYTEVIO.Blitz.Strategy.TWAPX1;

namespace CYTEVIO.Blitz.StrategyPlugins.TWAPX1
{
    public enum FIXOrderRequestType
    {
        New = 1,
        Modify = 2,
        Cancel = 3,
        None = 4

    }

    public enum SideMode
    {
        Buy = 1,
        Sell = 2
    }
}
