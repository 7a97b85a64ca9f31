using System;

namespace BracketOrderStrategyPlugin.Constants
{
    /// <summary>
    ///To show custom buttons on windows clinet
    ///You can define your own GUID for custom button action
    /// </summary>
    public static class ActionCommandGUID
    {
        /// <summary>
        /// These values identify the buttons across runs, so changing one breaks any mapping stored
        /// against the old value.
        /// </summary>
        public static Guid PLACE_ENTRY_ORDER = new Guid("A9CEAA92-2CB6-4367-8E3C-AA533F552301");
        public static Guid CHANGE_PARAMETERS = new Guid("53C917ED-3848-406D-9AC7-C3182117EFE3");
        public static Guid CUT_OFF = new Guid("7D7F9EBA-2918-46F1-AF5E-67EEA27FA74E");
        public static Guid SQAURE_OFF = new Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD");
        /// <summary>
        /// "NA" marks that no client code has been recorded yet.
        /// </summary>
        public static string priviousClientCode = "NA";
    }
}
