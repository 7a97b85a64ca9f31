/*
 * Two numeric codes that tag where a process call came from.
 */
namespace CYTEVIO.Blitz.Strategy.Option2LegX2
{
    public enum ProcessCalledFrom
    {
        Normal = 1,
        SL = 2
    }
}
