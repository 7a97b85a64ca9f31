// Stand-in for the host platform: a value a running strategy instance publishes, as the newer host version hands it.
namespace CYTEVIO.Blitz.Core
{
    public class StrategyPublishParameterInfo
    {
        public string Name { get; }
        public object Value { get; }
        public StrategyPublishParameterInfo(string name, object value) { Name = name; Value = value; }
    }

    /// <summary>The newer host version's name for a published value.</summary>
    public class StrategyPublishParameterDetailedInfo : StrategyPublishParameterInfo
    {
        public StrategyPublishParameterDetailedInfo(string name, object value) : base(name, value) { }
    }
}
