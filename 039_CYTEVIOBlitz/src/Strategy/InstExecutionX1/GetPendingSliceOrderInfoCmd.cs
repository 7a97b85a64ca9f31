/*
 * Holds one fixed GUID in a public static field, used to identify a command.
 */
using CYTEVIO.Blitz.CommandConfiguaration.Activate;
using System;

namespace CYTEVIO.Blitz.Strategy.InstExecutionX1
{
    static class GetPendingSliceOrderInfoCmd
    {
        public static Guid CommandStaticID = new Guid("{00CB32B6-F96D-4D0B-B09C-BACAE4FDE077}");
    }
}
