/*
 * Holds the fixed identifiers that are compared with an action command's StaticID to pick which
 * strategy command to run, such as placing the entry order, cutting off or squaring off.
 */
namespace CallExecutorStrategyPlugin
{
    public static class Constants
    {
        public static class ActionCommandGUID
        {
            public static readonly string PLACE_ENTRY_ORDER = "{D1B270CC-81EA-4411-A405-F7A4046AF028}";
            public static readonly string RESET = "{79A517BC-F618-4523-9D58-438A006D11E1}";
            public static readonly string INITIALIZE = "{E5E6538B-0F39-42B6-BA66-127EBB8DD6EB}";
            public static readonly string CUT_OFF = "{2E14CB46-D1ED-4AC7-98F4-CF7BBB39A684}";
            public static readonly string SQAURE_OFF = "{A06E8288-BBC3-4D98-985C-A6B2E4DC2D39}";
            public static readonly string ORDER_STATUS_CHANGE = "{53AD697E-EBF9-4BFA-B1E6-8A5E2C122738}";
        }
    }
}
