// Stand-in for the host platform: a value a running strategy instance publishes, as the newer host version hands it.
namespace CYTEVIO.Blitz.Core
{
    public class StrategyPublishParameterDetailedInfo
    {
        public string Name { get; }
        public object Value { get; }
        public StrategyPublishParameterDetailedInfo(string name, object value) { Name = name; Value = value; }
    }
}
