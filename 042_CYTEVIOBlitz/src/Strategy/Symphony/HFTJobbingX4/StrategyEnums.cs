/*
 * Defines two enums; SquareOffCaller has no zero member, so its default value is unnamed, while
 * JobbingExit reserves 0 for None.
 */
namespace CYTEVIO.Blitz.Strategy.Symphony.HFTJobbingX4
{
    public enum SquareOffCaller
    {
        Manual = 1,
        TimeElapsed = 2
    }

    public enum JobbingExit
    {
        None = 0,
        SL = 1,
        Profit = 2
    }
}
