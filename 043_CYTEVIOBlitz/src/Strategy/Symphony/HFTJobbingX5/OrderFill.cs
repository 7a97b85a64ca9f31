/*
 * Two fill modes numbered from one, so a default zero value matches neither member.
 */
namespace CYTEVIO.Blitz.Strategy.Symphony.HFTJobbingX5
{
    public enum OrderFill
	{
		AtPrice		=1,
		Aggressive	=2
	}
}
