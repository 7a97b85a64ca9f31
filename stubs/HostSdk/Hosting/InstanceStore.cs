// Stand-in for the host platform's strategy instance store: instances kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using QX.Base.Core;

namespace HostStandIn
{
    /// <summary>What runs an instance's strategy on the stand-in engine, where the catalogue names one.</summary>
    public interface IStrategyRunner
    {
        void Start();
        void Stop();
        void ParametersChanged(StrategyParameterInfo[] parameters);
        void ExecuteAction(ActionCommandInfo command);
        StrategyParameterInfo[] PublishedParameters { get; }
    }

    public class InstanceRuntimeInfo : IStrategyInstanceRuntimePropertyInfo
    {
        public long StrategyInstanceID { get; internal set; }
        public StrategyMode StrategyMode { get; internal set; }
        public ActionCommandInfo[] ActionCommandInfoArray { get; internal set; }
        internal Dictionary<string, object> Published { get; } = new Dictionary<string, object>();
        internal IStrategyRunner Runner { get; set; }

        public StrategyParameterInfo[] PublishedParameters =>
            Runner?.PublishedParameters ?? Published.Select(p => new StrategyParameterInfo(p.Key, p.Value)).ToArray();

        public StrategyInstanceInfo StrategyInstanceInfo { get; internal set; }

        public StrategyPublishParameterDetailedInfo[] StrategyPublishParameters =>
            PublishedParameters.Select(p => new StrategyPublishParameterDetailedInfo(p.Name, p.Value)).ToArray();

        public QX.Base.Common.InstrumentInfo.Instrument GetInstrument(string ivObjectName)
        {
            var pair = StrategyInstanceInfo.IVObjectToInstrumentIDMap.FirstOrDefault(p => p.Key?.Name == ivObjectName);
            return pair.Key == null ? null : CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer.GetInstrumentFromID(pair.Value);
        }
    }

    public class ExecutedAction
    {
        public long StrategyInstanceID { get; set; }
        public ActionCommandInfo Command { get; set; }
    }

    public class InstanceStore : IStrategyInstanceCollection
    {
        private readonly object _sync = new object();
        private readonly List<StrategyInstanceInfo> _instances = new List<StrategyInstanceInfo>();
        private readonly Dictionary<long, InstanceRuntimeInfo> _runtime = new Dictionary<long, InstanceRuntimeInfo>();
        private long _lastId;

        /// <summary>Every action command executed, in order (the shell's log and the tests read it).</summary>
        public List<ExecutedAction> ExecutedActions { get; } = new List<ExecutedAction>();

        /// <summary>Makes the runner of a new instance where its strategy has a StrategyBase class (the engine sets it).</summary>
        public static Func<StrategyInstanceInfo, CatalogueEntry, IStrategyRunner> RunnerFactory { get; set; }

        public bool CreateStrategyInstance(string name, Guid strategyConstantID, string clientID, KeyValuePair<IVObject, long>[] ivObjectToInstrumentIDMap, StrategyParameterInfo[] parameters, out string error)
        {
            error = string.Empty;
            CatalogueEntry entry = Catalogue.ForStrategy(strategyConstantID);
            if (entry == null) { error = "Unknown strategy " + strategyConstantID; return false; }
            if (string.IsNullOrEmpty(name)) { error = "Instance name is empty"; return false; }
            if (ivObjectToInstrumentIDMap?.Any(p => p.Key == null || ClientRepositoryManager.Instance.InstrumentContainer.GetInstrumentFromID(p.Value) == null) == true)
            { error = "Each IV object must be assigned a known instrument"; return false; }
            StrategyInstanceInfo info;
            lock (_sync)
            {
                if (_instances.Any(i => i.StrategyInstanceName == name)) { error = "An instance named " + name + " exists"; return false; }
                info = new StrategyInstanceInfo
                {
                    StrategyInstanceID = ++_lastId,
                    StrategyInstanceName = name,
                    StrategyConstantID = strategyConstantID,
                    ClientID = clientID,
                    IVObjectToInstrumentIDMap = (ivObjectToInstrumentIDMap ?? new KeyValuePair<IVObject, long>[0]).ToArray(),
                    StrategyParameters = (parameters ?? new StrategyParameterInfo[0]).Select(p => p?.Clone()).ToArray(),
                };
                var runtime = new InstanceRuntimeInfo
                {
                    StrategyInstanceID = info.StrategyInstanceID,
                    StrategyInstanceInfo = info,
                    StrategyMode = StrategyMode.Stopped,
                    ActionCommandInfoArray = entry.ToActionCommands(),
                };
                foreach (var p in entry.Published) runtime.Published[p.Key] = CatalogueEntry.ToValue(p.Value);
                TypedParameters.Apply(entry, info.StrategyParameters, runtime.Published);
                if (entry.StrategyClass != null && RunnerFactory != null) runtime.Runner = RunnerFactory(info, entry);
                (runtime.Runner as StrategyRunner)?.Attach(this);
                _instances.Add(info);
                _runtime[info.StrategyInstanceID] = runtime;
            }
            HostEnvironment.Logger.Write("Host", $"Created instance {info.StrategyInstanceID} '{name}' client {clientID}");
            return true;
        }

        public bool ChangeStrategyInstanceParameter(long strategyInstanceID, StrategyParameterInfo[] parameters, out string error)
        {
            error = string.Empty;
            StrategyInstanceInfo info = Find(strategyInstanceID);
            if (info == null) { error = "No instance " + strategyInstanceID; return false; }
            foreach (StrategyParameterInfo p in parameters)
            {
                StrategyParameterInfo own = info.StrategyParameters.FirstOrDefault(x => x.Name == p.Name);
                if (own == null) { error = "Unknown parameter " + p.Name; return false; }
                own.Value = p.Value;
                own.Value = TypedParameters.Convert(entryOf(info), p.Name, p.Value);
            }
            _runtime[strategyInstanceID].Runner?.ParametersChanged(info.StrategyParameters);
            HostEnvironment.Logger.Write("Host", $"Changed parameters of instance {strategyInstanceID}");
            return true;
        }

        public bool StartStrategyInstance(long strategyInstanceID, out string error) => SetMode(strategyInstanceID, StrategyMode.Live, out error);

        public bool StopStrategyInstance(long strategyInstanceID, out string error) => SetMode(strategyInstanceID, StrategyMode.Stopped, out error);

        private bool SetMode(long strategyInstanceID, StrategyMode mode, out string error)
        {
            error = string.Empty;
            if (!_runtime.TryGetValue(strategyInstanceID, out InstanceRuntimeInfo runtime)) { error = "No instance " + strategyInstanceID; return false; }
            if (runtime.StrategyMode == mode) return true;
            runtime.StrategyMode = mode;
            if (mode == StrategyMode.Stopped) runtime.Runner?.Stop(); else runtime.Runner?.Start();
            HostEnvironment.Logger.Write("Host", $"Instance {strategyInstanceID} {(mode == StrategyMode.Stopped ? "stopped" : "started")}");
            return true;
        }

        public StrategyInstanceInfo[] GetStrategyInstances() { lock (_sync) return _instances.ToArray(); }

        public int GetStrategyInstanceCount() { lock (_sync) return _instances.Count; }

        public IStrategyInstanceRuntimePropertyInfo GetStrategyInstanceRuntimePropertyInfo(long strategyInstanceID) =>
            _runtime.TryGetValue(strategyInstanceID, out InstanceRuntimeInfo r) ? r : null;

        public IStrategyInstanceRuntimePropertyInfo GetStrategyInstanceRuntimePropertyInfo(int index)
        {
            StrategyInstanceInfo[] instances = GetStrategyInstances();
            return index >= 0 && index < instances.Length ? GetStrategyInstanceRuntimePropertyInfo(instances[index].StrategyInstanceID) : null;
        }

        private static CatalogueEntry entryOf(StrategyInstanceInfo info) => Catalogue.ForStrategy(info.StrategyConstantID);

        public bool ExecuteActionCommand(long strategyInstanceID, ActionCommandInfo actionCommandInfo)
        {
            if (!_runtime.TryGetValue(strategyInstanceID, out InstanceRuntimeInfo runtime)) return false;
            lock (_sync) ExecutedActions.Add(new ExecutedAction { StrategyInstanceID = strategyInstanceID, Command = actionCommandInfo });
            if (runtime.Runner != null && runtime.StrategyMode != StrategyMode.Stopped) runtime.Runner.ExecuteAction(actionCommandInfo);
            else HostEnvironment.Logger.Write("Host", $"Action {actionCommandInfo?.Name} ({actionCommandInfo?.StaticID}) on instance {strategyInstanceID}: {string.Join(", ", (actionCommandInfo?.Fields ?? new ActionCommandFieldInfo[0]).Select(f => f.Name + "=" + f.Value))}");
            return true;
        }

        /// <summary>Sets a published parameter of an instance (the stand-in's strategies and the tests write them).</summary>
        public void SetPublishedParameter(long strategyInstanceID, string name, object value) =>
            _runtime[strategyInstanceID].Published[name] = value;

        public StrategyInstanceInfo Find(long strategyInstanceID) { lock (_sync) return _instances.FirstOrDefault(i => i.StrategyInstanceID == strategyInstanceID); }
    }
}
