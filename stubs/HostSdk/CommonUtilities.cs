// Stand-in for the host platform's common utilities (CYTEVIO.Base.Common.CommonUtilities).
using System;

namespace CYTEVIO.Base.Common.CommonUtilities
{
    public static class PriceExtensions
    {
        /// <summary>The price rounded to the nearest whole tick, with the instrument's decimals.</summary>
        public static double RoundToWholeTick(this double price, double tickSize, int decimals) =>
            tickSize <= 0 ? Math.Round(price, decimals) : Math.Round(Math.Round(price / tickSize) * tickSize, decimals);
    }
}
