/*
 * Exposes one fixed Guid, held in a shared static field, as this command's identifier.
 */
using System;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Base.Common;

namespace CYTEVIO.Blitz.Strategy.HFTScalpingX1
{
    public static class SquareOffStopCommand
    {
        public static Guid ConstantID = new Guid("{69C29758-39EA-4246-8158-5A4A94D1AEC7}");
    }
}
