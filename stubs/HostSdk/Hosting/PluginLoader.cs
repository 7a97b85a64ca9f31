// Stand-in for the host platform's plugin loading: the shell and the tests both load plugins here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CYTEVIO.Blitz.Client.Core;

namespace HostStandIn
{
    public class LoadedPlugin
    {
        public Type ProviderType { get; set; }
        public Guid PluginID { get; set; }
        public CatalogueEntry Entry { get; set; }
        public StrategyCustomizationProvider Provider { get; set; }
        public InstanceStore Store { get; set; }
    }

    public static class PluginLoader
    {
        /// <summary>Instances of strategies with a StrategyBase class run on the stand-in engine.</summary>
        static PluginLoader() { StrategyEngine.Install(); }

        public static string PluginAssemblyPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins.dll");

        /// <summary>The public [StrategyPlugin] provider classes of Plugins.dll.</summary>
        public static List<Type> FindPlugins(Assembly assembly = null)
        {
            assembly = assembly ?? Assembly.LoadFrom(PluginAssemblyPath);
            return assembly.GetTypes()
                .Where(t => t.IsPublic && !t.IsAbstract && typeof(StrategyCustomizationProvider).IsAssignableFrom(t) && t.GetCustomAttribute<StrategyPluginAttribute>() != null)
                .OrderBy(t => t.FullName).ToList();
        }

        public static string Describe(Type providerType) =>
            providerType.GetCustomAttribute<StrategyPluginAttribute>().StrategyID.ToString().ToUpperInvariant() + "  " + providerType.FullName;

        /// <summary>Finds a plugin by its GUID (or a prefix of it) or by its class's full name or namespace.</summary>
        public static Type Find(string nameOrGuid, Assembly assembly = null) =>
            FindPlugins(assembly).FirstOrDefault(t =>
                t.GetCustomAttribute<StrategyPluginAttribute>().StrategyID.ToString().StartsWith(nameOrGuid, StringComparison.OrdinalIgnoreCase)
                || t.FullName.Equals(nameOrGuid, StringComparison.OrdinalIgnoreCase)
                || (t.Namespace ?? "").Equals(nameOrGuid, StringComparison.OrdinalIgnoreCase));

        /// <summary>Creates the provider, hands it its StrategyInfo, the instance collection, the logger and its
        /// config folder, and calls Initialize, as the host does.</summary>
        public static LoadedPlugin Load(Type providerType)
        {
            Guid id = providerType.GetCustomAttribute<StrategyPluginAttribute>().StrategyID;
            CatalogueEntry entry = Catalogue.ForPlugin(id) ?? throw new InvalidOperationException("No catalogue entry for plugin " + id);
            var store = new InstanceStore();
            var provider = (StrategyCustomizationProvider)Activator.CreateInstance(providerType);
            provider.StrategyInfo = entry.ToStrategyInfo();
            provider.StrategyInstanceCollection = store;
            CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.Strategies.Register(entry.ConstantID, store);
            provider.ApplicationLogger = HostEnvironment.Logger;
            provider.StrategyPluginsConfigDirectory = new DirectoryInfo(ConfigDirectory);
            provider.StrategyInstancePageAccesor = new InstancePage(store);
            if (entry.ConfigFolder != null) provider.StrategyPluginsConfigDirectory = new DirectoryInfo(Path.Combine(ConfigDirectory, entry.ConfigFolder));
            provider.Initialize();
            return new LoadedPlugin { ProviderType = providerType, PluginID = id, Entry = entry, Provider = provider, Store = store };
        }

        public static LoadedPlugin Load(string nameOrGuid, Assembly assembly = null) =>
            Load(Find(nameOrGuid, assembly) ?? throw new ArgumentException("No plugin " + nameOrGuid));

        /// <summary>The plugins' config folder: stubs/data/config as copied beside the binaries.</summary>
        public static string ConfigDirectory => Path.Combine(HostEnvironment.DataDirectory, "config");
    }
}
