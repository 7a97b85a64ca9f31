// Stand-in for the host platform's strategy model (CYTEVIO.Blitz.Core, QX.Base.Core, CYTEVIO.Base.Common.IVObject).
using System;
using System.Collections.Generic;
using System.Linq;
using QX.Base.Core;

namespace CYTEVIO.Base.Common
{
    /// <summary>A named instrument slot of a strategy (its "IV object").</summary>
    public class IVObject
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public IVObject(string name) { Name = name; Description = name; }
        public IVObject(string name, string description, bool mandatory, QX.Common.Lib.InstrumentType instrumentType, QX.Common.Lib.MarketDataType marketDataType, QX.Common.Lib.OrderEventType orderEventType) { Name = name; Description = description; }
        public IVObject Clone() => (IVObject)MemberwiseClone();
        public override string ToString() => Name;
    }
}

namespace QX.Base.Core
{
    public class ActionCommandFieldInfo
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public ActionCommandFieldInfo(string name, object value) { Name = name; Value = value; }
        public ActionCommandFieldInfo Clone() => (ActionCommandFieldInfo)MemberwiseClone();
        public void SetValue(object value) { Value = value; }
    }

    /// <summary>A command a strategy offers; StaticID is its fixed id across instances.</summary>
    public class ActionCommandInfo
    {
        public Guid StaticID { get; set; }
        public string Name { get; set; }
        public ActionCommandFieldInfo[] Fields { get; set; } = new ActionCommandFieldInfo[0];
        public ActionCommandFieldInfo[] InputFields => Fields;
        public ActionCommandInfo Clone()
        {
            var copy = (ActionCommandInfo)MemberwiseClone();
            copy.Fields = Fields.Select(f => f.Clone()).ToArray();
            return copy;
        }
    }
}

namespace CYTEVIO.Blitz.Core
{
    using CYTEVIO.Base.Common;

    public class StrategyParameterInfo
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public StrategyParameterInfo(string name, object value) { Name = name; Value = value; }
        public StrategyParameterInfo Clone() => (StrategyParameterInfo)MemberwiseClone();
        public override string ToString() => $"{Name}={Value}";
    }

    /// <summary>A strategy of the catalogue, as the host hands it to its plugin.</summary>
    public class StrategyInfo
    {
        public string Name { get; set; }
        public Guid ConstantID { get; set; }
        public IVObject[] IVObjects { get; set; } = new IVObject[0];
        public StrategyParameterInfo[] StrategyParameters { get; set; } = new StrategyParameterInfo[0];
    }

    public class StrategyInstanceInfo
    {
        public long StrategyInstanceID { get; set; }
        public string StrategyInstanceName { get; set; }
        public string InstanceName { get => StrategyInstanceName; set => StrategyInstanceName = value; }
        public Guid StrategyConstantID { get; set; }
        public string ClientID { get; set; }
        public KeyValuePair<IVObject, long>[] IVObjectToInstrumentIDMap { get; set; }
        public StrategyParameterInfo[] StrategyParameters { get; set; }
        public override string ToString() => StrategyInstanceName;
    }

    /// <summary>Every name a plugin uses for a started instance has the one value Live (declared so that
    /// ToString gives "Live", see the note in Lib.cs).</summary>
    public enum StrategyMode
    {
        Stopped = 0,
        LIVE = Live,
        Running = Live,
        RUN = Live,
        Live = 1,
        Play = Live,
        Passive = Live,
        Real = Live,
        AutoMode = Live,
    }
}

namespace CYTEVIO.Blitz.Core
{
    using CYTEVIO.Base.Common;

    /// <summary>Some plugins pass the error text with ref, others with out: the ref forms (CS0663 forbids overloading on that alone).</summary>
    public static class StrategyInstanceCollectionRefExtensions
    {
        public static bool CreateStrategyInstance(this CYTEVIO.Blitz.ClientRepository.IStrategyInstanceCollection collection, string name, Guid strategyConstantID, string clientID, KeyValuePair<IVObject, long>[] ivObjectToInstrumentIDMap, StrategyParameterInfo[] parameters, ref string error) =>
            collection.CreateStrategyInstance(name, strategyConstantID, clientID, ivObjectToInstrumentIDMap, parameters, out error);

        public static bool ChangeStrategyInstanceParameter(this CYTEVIO.Blitz.ClientRepository.IStrategyInstanceCollection collection, long strategyInstanceID, StrategyParameterInfo[] parameters, ref string error) =>
            collection.ChangeStrategyInstanceParameter(strategyInstanceID, parameters, out error);

        public static bool StartStrategyInstance(this CYTEVIO.Blitz.ClientRepository.IStrategyInstanceCollection collection, long strategyInstanceID, ref string error) =>
            collection.StartStrategyInstance(strategyInstanceID, out error);

        public static bool StopStrategyInstance(this CYTEVIO.Blitz.ClientRepository.IStrategyInstanceCollection collection, long strategyInstanceID, ref string error) =>
            collection.StopStrategyInstance(strategyInstanceID, out error);
    }
}

namespace CYTEVIO.Blitz.ClientRepository
{
    using CYTEVIO.Blitz.Core;

    /// <summary>The runtime view of one instance (the files name it under CYTEVIO.Blitz.ClientRepository; those
    /// importing only CYTEVIO.Blitz.Core reach it by the global alias).</summary>
    public interface IStrategyInstanceRuntimePropertyInfo
    {
        long StrategyInstanceID { get; }
        StrategyMode StrategyMode { get; }
        ActionCommandInfo[] ActionCommandInfoArray { get; }
        StrategyParameterInfo[] PublishedParameters { get; }
        StrategyInstanceInfo StrategyInstanceInfo { get; }
        StrategyPublishParameterDetailedInfo[] StrategyPublishParameters { get; }
        /// <summary>The instrument assigned to the instance's IV object of this name (null when it has none).</summary>
        QX.Base.Common.InstrumentInfo.Instrument GetInstrument(string ivObjectName);
    }
}
