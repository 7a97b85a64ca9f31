/*
 * Two square-off sources numbered from one, so a default zero value names neither.
 */
namespace CYTEVIO.Blitz.Strategy.Symphony.HFTJobbingX5
{
    public enum SquareOffCaller
	{
		Manual = 1,
		TimeElapsed = 2
	}
}
