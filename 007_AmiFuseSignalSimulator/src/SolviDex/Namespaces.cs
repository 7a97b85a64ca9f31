// Namespaces of the plugin that MainUIClass imports and takes no type from.
namespace SolviDex.Class { }
namespace SolviDex.ManualXT { }
