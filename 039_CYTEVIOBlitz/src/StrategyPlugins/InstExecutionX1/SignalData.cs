/*
 * Groups a signal's received time, message text and SignalInfo object in one settable record.
 */
using System;

namespace CYTEVIO.Blitz.StrategyPlugins.InstExecutionX1
{
    class SignalData
    {   
        public DateTime ReceivedTimeDT { get; set; }
        public string Msg { get; set; }
        public SignalInfo SignalInfoObj { get; set; }
    }
}
