// Namespaces the provider and its forms import; no type of theirs is used.
namespace OTCPairStrategyPlugin.Utility.Strategy { }
namespace OTCPairStrategyPlugin.PersistenceObjects { }
