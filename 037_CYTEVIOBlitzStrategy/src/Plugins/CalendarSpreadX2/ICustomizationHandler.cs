namespace CYTEVIO.Blitz.Strategy.Plugins.CalendarSpreadX2
{
    using System.IO;

    using CYTEVIO.Base.Common.InstrumentInfo;
    using CYTEVIO.Base.Core;
    using CYTEVIO.Common.Lib;

    /// <summary>
    /// Contract the host implements so the plugin can log, find its settings folder, create
    /// instances and send commands.
    /// </summary>
    internal interface ICustomizationHandler
        {
            /// <summary>
            /// <para>
            /// Exposes a non-null value of <see cref="ILogger"/> type
            /// which gives access to the Strategy Plugin's <see cref="ILogger"/> instance
            /// for implementation to consume.
            /// </para>
            /// </summary>
            ILogger ApplicationLogger
            {
                get;
            }


            /// <summary>
            /// <para>
            /// The folder in which Strategy Plugin related settings, configuration, etc. are stored.
            /// </para>
            /// </summary>
            DirectoryInfo AppSettingsFolder
            {
                get;
            }


            /// <summary>
            /// Returns false on failure with the reason in errorString; the instrument pair is
            /// passed as separate NSE and BSE legs.
            /// </summary>
            bool CreateStrategyInstance(string instanceName, Instrument nseInstrument, Instrument bseInstrument, string clientID, out string errorString);


            /// <summary>
            /// The instance ID selects which running strategy receives the command.
            /// </summary>
            void ExecuteStrategyActionCommand(long strategyInstanceID, ActionCommandInfo actionCommandInfo);
        }
}
