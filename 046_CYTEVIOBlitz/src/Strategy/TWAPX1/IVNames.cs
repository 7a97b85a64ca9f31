/*
 * Holds one constant string that names the trading symbol value.
 */
namespace CYTEVIO.Blitz.Strategy.TWAPX1
{
    public static class IVNames
    {
        public const string IVSymbolName = "Trading Symbol";
    }
}
