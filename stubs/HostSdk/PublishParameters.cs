// Stand-in for the host platform's published parameters of a running instance (CYTEVIO.Blitz.Core).
using System;

namespace CYTEVIO.Blitz.Core
{
    /// <summary>One published value of an instance, as the runtime info lists it.</summary>
    public class StrategyPublishParameterDetailedInfo
    {
        public string Name { get; set; }
        public object Value { get; set; }

        /// <summary>A strategy publishes its fields with their own types; the catalogue's JSON reads whole
        /// numbers as Int64, so those that fit are handed out as the Int32 the strategies' fields are.</summary>
        public static StrategyPublishParameterDetailedInfo From(StrategyParameterInfo parameter) => new StrategyPublishParameterDetailedInfo
        {
            Name = parameter.Name,
            Value = parameter.Value is long l && l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : parameter.Value,
        };

        public override string ToString() => $"{Name}={Value}";
    }
}
