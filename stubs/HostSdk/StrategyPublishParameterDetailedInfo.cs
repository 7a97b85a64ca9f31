// Stand-in for the host platform: a value a running strategy instance publishes, as the newer host version hands it.
namespace CYTEVIO.Blitz.Core
{
    public class StrategyPublishParameterDetailedInfo : StrategyParameterInfo
    {
        public StrategyPublishParameterDetailedInfo(string name, object value) : base(name, value) { }
    }
}
