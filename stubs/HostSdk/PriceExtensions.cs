// Stand-in for the host platform's price helpers.
using System;

namespace CYTEVIO.Base.Common
{
    public static class PriceExtensions
    {
        /// <summary>The price rounded to the nearest whole tick, to the given number of decimals.</summary>
        public static double RoundToWholeTick(this double price, double tickSize, int decimals) =>
            tickSize <= 0 ? Math.Round(price, decimals) : Math.Round(Math.Round(price / tickSize) * tickSize, decimals);
    }
}
