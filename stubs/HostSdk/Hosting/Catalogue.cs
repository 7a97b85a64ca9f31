// Stand-in for the host platform's strategy catalogue: one JSON file a strategy in stubs/data/strategies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QX.Base.Core;

namespace HostStandIn
{
    public class CatalogueAction
    {
        public Guid StaticID { get; set; }
        public string Name { get; set; }
        public string[] Inputs { get; set; } = new string[0];
    }

    /// <summary>One strategy: its plugin's GUID, name, ConstantID, IV objects, parameters with defaults,
    /// published parameters and action commands.</summary>
    public class CatalogueEntry
    {
        public Guid PluginID { get; set; }
        public string Name { get; set; }
        public Guid ConstantID { get; set; }
        public string[] IVObjects { get; set; } = new string[0];
        public Dictionary<string, JToken> Parameters { get; set; } = new Dictionary<string, JToken>();
        public Dictionary<string, JToken> Published { get; set; } = new Dictionary<string, JToken>();
        public CatalogueAction[] Actions { get; set; } = new CatalogueAction[0];
        /// <summary>Optional: a StrategyBase class of Plugins.dll that runs the instances.</summary>
        public string StrategyClass { get; set; }
        /// <summary>Optional: the declared type of parameters and published parameters by name (Int32, Double, Boolean, String, ...);
        /// the host keeps such a value in its declared type, as a strategy's typed fields do.</summary>
        public Dictionary<string, string> ParameterTypes { get; set; } = new Dictionary<string, string>();
        /// <summary>Optional: the strategy's own plugin config folder, under the plugins' config folder (for plugins that read files of the same name).</summary>
        public string ConfigFolder { get; set; }

        public StrategyInfo ToStrategyInfo() => new StrategyInfo
        {
            Name = Name,
            ConstantID = ConstantID,
            IVObjects = IVObjects.Select(n => new IVObject(n)).ToArray(),
            StrategyParameters = Parameters.Select(p => new StrategyParameterInfo(p.Key, ToValue(p.Value))).ToArray(),
        };

        public ActionCommandInfo[] ToActionCommands() => Actions.Select(a => new ActionCommandInfo
        {
            StaticID = a.StaticID,
            Name = a.Name,
            Fields = a.Inputs.Select(i => new ActionCommandFieldInfo(i, null)).ToArray(),
        }).ToArray();

        /// <summary>JSON numbers become int where they are whole and fit, else double (the plugins unbox them as such).</summary>
        internal static object ToValue(JToken token) =>
            token is JValue v ? (v.Value is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : v.Value) : token?.ToString();

        /// <summary>An entry naming a StrategyClass takes that class's parameters, published parameters and action commands (the engine reads them).</summary>
        [System.Runtime.Serialization.OnDeserialized]
        internal void OnDeserialized(System.Runtime.Serialization.StreamingContext context) => StrategyEngine.CompleteEntry(this);
    }

    public static class Catalogue
    {
        private static List<CatalogueEntry> _entries;

        public static IReadOnlyList<CatalogueEntry> Entries => _entries ?? (_entries = Load());

        public static CatalogueEntry ForPlugin(Guid pluginID) => Entries.FirstOrDefault(e => e.PluginID == pluginID);

        public static CatalogueEntry ForStrategy(Guid constantID) => Entries.FirstOrDefault(e => e.ConstantID == constantID);

        private static List<CatalogueEntry> Load() =>
            Directory.GetFiles(Path.Combine(HostEnvironment.DataDirectory, "strategies"), "*.json")
                .Select(f => JsonConvert.DeserializeObject<CatalogueEntry>(File.ReadAllText(f))).ToList();
    }
}
