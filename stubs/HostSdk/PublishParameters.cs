// Stand-in for the host platform: a strategy instance's published parameter (CYTEVIO.Blitz.Core), as the
// instance's runtime info lists it.
namespace CYTEVIO.Blitz.Core
{
    public class StrategyPublishParameterInfo
    {
        public string Name { get; }
        public object Value { get; }
        public StrategyPublishParameterInfo(string name, object value) { Name = name; Value = value; }
        public override string ToString() => $"{Name}={Value}";
    }
}
