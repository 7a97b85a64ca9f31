// Stand-in for the host platform: a strategy's parameters have declared types (its typed fields); the host
// keeps each value of a typed parameter in that type, whatever form (text, decimal, long) a plugin hands it.
using System;
using System.Collections.Generic;
using System.Globalization;
using CYTEVIO.Blitz.Core;

namespace HostStandIn
{
    public static class TypedParameters
    {
        /// <summary>The value in the type the catalogue entry declares for this name; unchanged when it declares none or the value does not convert.</summary>
        public static object Convert(CatalogueEntry entry, string name, object value)
        {
            if (entry?.ParameterTypes == null || value == null || !entry.ParameterTypes.TryGetValue(name, out string typeName)) return value;
            Type type = Type.GetType("System." + typeName) ?? Type.GetType(typeName);
            if (type == null || type.IsInstanceOfType(value)) return value;
            try
            {
                if (type == typeof(bool) && value is string text) return bool.Parse(text.Trim());
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return value;
            }
        }

        /// <summary>Puts a new instance's parameters and published values in their declared types.</summary>
        public static void Apply(CatalogueEntry entry, StrategyParameterInfo[] parameters, Dictionary<string, object> published)
        {
            foreach (StrategyParameterInfo p in parameters)
                if (p != null) p.Value = Convert(entry, p.Name, p.Value);
            foreach (string name in new List<string>(published.Keys))
                published[name] = Convert(entry, name, published[name]);
        }
    }
}
