/*
 * Host services the creation form calls. It provides logging and a settings folder.
 * CreateStrategyInstance takes the chosen future, cash instrument and client, and reports failure
 * through its bool result and errorString.
 */
using System.IO;
using CYTEVIO.Base.Common;
using CYTEVIO.Base.Common.InstrumentInfo;
using CYTEVIO.Base.Core;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Common.Lib;

namespace CYTEVIO.Blitz.Strategy.Plugins.CashFuturesX1
{
    internal interface ICustomizationHandler
    {
        ILogger ApplicationLogger { get; }
        DirectoryInfo AppSettingsFolder { get; }
        bool CreateStrategyInstance(string instanceName, Instrument futureInstrument, Instrument cashInstrument, string clientID, out string errorString);
        void ExecuteStrategyActionCommand(long strategyInstanceID, ActionCommandInfo actionCommandInfo);
    }
}
