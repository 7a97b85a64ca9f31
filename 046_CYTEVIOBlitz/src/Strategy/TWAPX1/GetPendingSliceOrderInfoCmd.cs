/*
 * Holds one static Guid, built once from a fixed string, as this command's identifier.
 */
#region

using System;

#endregion

namespace CYTEVIO.Blitz.Strategy.TWAPX1
{
    static class GetPendingSliceOrderInfoCmd
    {
        public static Guid CommandStaticID = new Guid("{00CB32B6-F96D-4D0B-B09C-BACAE4FDE077}");
    }
}
