/*
 * Holds four template name strings, one for each member of the Template enum.
 */
namespace CYTEVIO.Blitz.Strategy.TWAPX1
{
    public static class PluginConstants
    {
        public const string TemplateName_DEFAULT = "DEFAULT";
        public const string TemplateName_NORMAL = "NORMAL";
        public const string TemplateName_PASSIVE = "PASSIVE";
        public const string TemplateName_AGRRESIVE = "AGRRESIVE";
    }
}
