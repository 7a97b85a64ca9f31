/*
 * Holds one shared string constant, the text "Instrument", under the name IVObjectName.
 */
namespace CYTEVIO.Blitz.Strategy.Symphony.HFTJobbingX5
{
    public static class IVNames
	{
        public const string IVObjectName = "Instrument";
    }
}
