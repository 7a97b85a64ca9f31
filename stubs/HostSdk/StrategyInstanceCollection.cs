// Stand-in for the host platform: the instance collection as the files name it fully qualified
// (CYTEVIO.Blitz.ClientRepository.IStrategyInstanceCollection). Its members are those of
// CYTEVIO.Blitz.Core.IStrategyInstanceCollection; the provider's StrategyInstanceCollection and the
// instance store have this type, and Plugins.dll reaches it by its simple name (Aliases.props).
namespace CYTEVIO.Blitz.ClientRepository
{
    public interface IStrategyInstanceCollection : CYTEVIO.Blitz.Core.IStrategyInstanceCollection
    {
    }
}
