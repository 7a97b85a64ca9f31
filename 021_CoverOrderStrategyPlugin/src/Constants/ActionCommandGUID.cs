/*
 * Fixed GUIDs that identify the plugin's action commands, plus one shared mutable string.
 */
using System;
using CYTEVIO.Blitz.Client.Core.Plugin;

namespace CoverOrderStrategyPlugin.Constants
{
    public static class ActionCommandGUID
    {
      
        public static Guid PLACE_ENTRY_ORDER = new Guid("A9CEAA92-2CB6-4367-8E3C-AA533F552301");
        public static Guid CHANGE_PARAMETERS = new Guid("53C917ED-3848-406D-9AC7-C3182117EFE3");
        public static Guid CUT_OFF = new Guid("7D7F9EBA-2918-46F1-AF5E-67EEA27FA74E");
        public static Guid SQAURE_OFF = new Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD");
		/// <summary>
		/// Starts as "NA"; it is static and not readonly, so every caller shares one value and may
		/// overwrite it.
		/// </summary>
		public static string priviousClient="NA";
    }
}
