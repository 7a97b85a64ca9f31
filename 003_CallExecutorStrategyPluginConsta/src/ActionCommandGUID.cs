/*
 * Holds four fixed Guid values that tell action commands apart. Each is parsed from its string
 * when the class is first used, and the same value is returned on every read.
 */
using System;

namespace CallExecutorStrategyPlugin.Constants
{
    public static class ActionCommandGUID
    {
        public static System.Guid PLACE_ENTRY_ORDER = new System.Guid("A9CEAA92-2CB6-4367-8E3C-AA533F552301");
        public static System.Guid CHANGE_PARAMETERS = new System.Guid("53C917ED-3848-406D-9AC7-C3182117EFE3");
        public static System.Guid CUT_OFF = new System.Guid("7D7F9EBA-2918-46F1-AF5E-67EEA27FA74E");
        public static System.Guid SQAURE_OFF = new System.Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD");
    }
}
