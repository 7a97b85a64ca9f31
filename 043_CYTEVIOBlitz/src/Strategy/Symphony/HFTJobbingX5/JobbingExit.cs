/*
 * Lists three exit outcomes; None comes first, so it is the default value zero.
 */
namespace CYTEVIO.Blitz.Strategy.Symphony.HFTJobbingX5
{
    public enum JobbingExit
    {
        None,
        SL,
        Profit
    }
}
