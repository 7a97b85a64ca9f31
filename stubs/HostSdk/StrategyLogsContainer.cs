// Stand-in for the host platform: the strategy log view a provider may hold. The plugins only declare a field
// of this type and never assign it, so the stand-in type is empty.
namespace CYTEVIO.Blitz.Client.Core
{
    public class StrategyLogsContainer
    {
    }
}
