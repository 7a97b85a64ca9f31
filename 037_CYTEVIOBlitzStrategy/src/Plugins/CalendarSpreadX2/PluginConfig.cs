/*
 * Holds settings read from a plugin INI file in one shared static instance, which starts from the
 * defaults set in the private constructor. LoadFromConfigFiles reads the CreateInstanceWindow
 * section and overwrites SetDateInInstanceName only when the value parses as a bool. A missing
 * file or an unparseable value is logged as an error, and the earlier value stays.
 */
using CYTEVIO.Common.Helper;
using CYTEVIO.Common.Lib;
using System.IO;

namespace CYTEVIO.Blitz.Strategy.Plugins.CalendarSpreadX2
{
    /// <summary>
    /// Store all data from plugin config file.
    /// </summary>
    internal class PluginConfig
    {
        #region Const Config

        private const string ConfigSection_CreateInstanceWindow = "CreateInstanceWindow";
        private const string ConfigKey_CreateInstanceWindow_SetDateInInstanceName = "SetDateInInstanceName";

        #endregion

        #region Config Properties

        public bool SetDateInInstanceName { get; private set; }
        #endregion

        private PluginConfig()
        {
            // This default stays in effect when the file is absent or the key fails to parse.
            this.SetDateInInstanceName = false;
        }

        public static PluginConfig Instance = new PluginConfig();


        /// <summary>
        /// Load Plugin configuration file into memory
        /// </summary>
        public void LoadFromConfigFiles(FileInfo pluginConfigFile, ILogger logger)
        {
            if (!pluginConfigFile.Exists)
            {
                logger.WriteLine(LogType.ERROR, "Supplied adapter configuration file is not exist.");
                return;
            }

            INIFileReader reader = new INIFileReader(pluginConfigFile.FullName);
            bool setDateInInstanceName;
            // bool.TryParse accepts only true or false, in any letter case; any other text leaves
            // the setting unchanged.
            if (!bool.TryParse(reader.GetKeyValue(ConfigSection_CreateInstanceWindow, ConfigKey_CreateInstanceWindow_SetDateInInstanceName), out setDateInInstanceName))
                logger.WriteLine(LogType.ERROR, "Invalid SetDateInInstanceName value in configuration file.");
            else
                this.SetDateInInstanceName = setDateInInstanceName;
        }
    }
}
