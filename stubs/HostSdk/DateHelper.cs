// Stand-in for the host platform's helpers (CYTEVIO.Common.Helper): times kept as seconds since 1970-01-01 UTC.
using System;

namespace CYTEVIO.Common.Helper
{
    public static class DateHelper
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>The local time of a count of seconds since the epoch.</summary>
        public static DateTime ToDateTimeEpoch(int secondsSinceEpoch) => Epoch.AddSeconds(secondsSinceEpoch).ToLocalTime();
    }
}
