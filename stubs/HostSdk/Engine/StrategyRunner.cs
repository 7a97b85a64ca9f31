// Stand-in for the host platform's strategy engine: runs an instance's StrategyBase class (named by its
// catalogue entry) - parameters into its [StrategyParameter] fields, OnInitialize/OnStart/OnStopping,
// market-data events when a quote of its instruments changes, smart orders, positions and MTM, action
// commands, and its [StrategyPublishParameter] fields as published parameters.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using Newtonsoft.Json.Linq;
using QX.Base.Core;
using QX.Base.Common.InstrumentInfo;
using QX.Common.Lib;
using IVObjectBase = CYTEVIO.Base.Common.IVObject;

namespace HostStandIn
{
    public static class StrategyEngine
    {
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Makes the instance store run StrategyBase classes on this engine (the plugin loader calls it).</summary>
        public static void Install()
        {
            if (InstanceStore.RunnerFactory == null) InstanceStore.RunnerFactory = (info, entry) => new StrategyRunner(info, FindType(entry.StrategyClass));
        }

        /// <summary>A StrategyBase class by its full name, from the loaded assemblies or Plugins.dll.</summary>
        public static Type FindType(string fullName)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName, false)).FirstOrDefault(t => t != null);
            if (type == null && File.Exists(PluginLoader.PluginAssemblyPath)) type = Assembly.LoadFrom(PluginLoader.PluginAssemblyPath).GetType(fullName, false);
            if (type == null || !typeof(StrategyBase).IsAssignableFrom(type)) throw new InvalidOperationException("No StrategyBase class " + fullName);
            return type;
        }

        internal static IEnumerable<Tuple<FieldInfo, T>> Fields<T>(Type type) where T : Attribute
        {
            for (Type t = type; t != null && t != typeof(StrategyBase); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(FieldFlags | BindingFlags.DeclaredOnly))
                    if (f.GetCustomAttribute<T>() is T attribute) yield return Tuple.Create(f, attribute);
        }

        /// <summary>Completes a catalogue entry that names a StrategyClass: the class's parameters (with their
        /// defaults) come first, then the entry's own; its published parameters; its action commands when the
        /// entry lists none.</summary>
        public static void CompleteEntry(CatalogueEntry entry)
        {
            if (string.IsNullOrEmpty(entry.StrategyClass)) return;
            Type type = FindType(entry.StrategyClass);
            var parameters = new Dictionary<string, JToken>();
            foreach (var p in Fields<StrategyParameterAttribute>(type)) parameters[p.Item2.Name] = JToken.FromObject(p.Item2.DefaultValue ?? "");
            foreach (var p in entry.Parameters) parameters[p.Key] = p.Value;
            entry.Parameters = parameters;
            foreach (var p in Fields<StrategyPublishParameterAttribute>(type))
                if (!entry.Published.ContainsKey(PublishedName(p.Item2))) entry.Published[PublishedName(p.Item2)] = JToken.FromObject(p.Item2.DefaultValue ?? "");
            if (entry.Actions.Length == 0)
                entry.Actions = ((StrategyBase)Activator.CreateInstance(type)).HostActionCommands()
                    .Select(a => new CatalogueAction { StaticID = a.StaticID, Name = a.Name, Inputs = a.Fields.Select(f => f.Name).ToArray() }).ToArray();
        }

        internal static string PublishedName(StrategyPublishParameterAttribute attribute) => attribute.DisplayName ?? attribute.Name;

        internal static object Convert(object value, Type type)
        {
            if (value == null) return null;
            if (type == typeof(string)) return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            if (type == typeof(bool) && value is string s) return bool.Parse(s.Trim());
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>One instance's strategy on the engine.</summary>
    public class StrategyRunner : IStrategyRunner
    {
        private class Slot
        {
            public IVObjectBase IVObject;
            public Instrument Instrument;
            public int BuyQuantity, SellQuantity;
            public double BuyValue, SellValue;
        }

        private static readonly ConditionalWeakTable<object, ConcurrentDictionary<string, object>> _settings = new ConditionalWeakTable<object, ConcurrentDictionary<string, object>>();
        private readonly List<Slot> _slots = new List<Slot>();
        private readonly List<SmartOrderCommand> _commands = new List<SmartOrderCommand>();
        private InstanceStore _store;

        internal object Sync { get; } = new object();
        public StrategyBase Strategy { get; }
        public StrategyInstanceInfo Info { get; }
        public StrategyMode Mode { get; private set; } = StrategyMode.Stopped;

        public StrategyRunner(StrategyInstanceInfo info, Type strategyType)
        {
            Info = info;
            Strategy = (StrategyBase)Activator.CreateInstance(strategyType);
            Strategy.Runner = this;
            ApplyParameters(info.StrategyParameters);
            foreach (var iv in Strategy.IVObjects)
            {
                var pair = info.IVObjectToInstrumentIDMap.FirstOrDefault(p => p.Key.Name == iv.Name);
                string error = null;
                if (pair.Key != null) RegisterIVObject(iv, ClientRepositoryManager.Instance.InstrumentContainer.GetInstrumentFromID(pair.Value), ref error);
            }
            ClientRepositoryManager.Instance.MarketDataProcessor.QuoteChanged += OnQuote;
            Guard("OnInitialize", () => Strategy.HostInitialize());
        }

        private static readonly ConditionalWeakTable<InstanceStore, ConcurrentDictionary<long, StrategyRunner>> _byStore = new ConditionalWeakTable<InstanceStore, ConcurrentDictionary<long, StrategyRunner>>();

        /// <summary>The store the instance lives in: a strategy that stops itself stops there.</summary>
        public void Attach(InstanceStore store)
        {
            _store = store;
            _byStore.GetOrCreateValue(store)[Info.StrategyInstanceID] = this;
        }

        /// <summary>The runner of an instance of a store (the shell and tests read positions and MTM through it).</summary>
        public static StrategyRunner Of(InstanceStore store, long strategyInstanceID) =>
            _byStore.TryGetValue(store, out var runners) && runners.TryGetValue(strategyInstanceID, out StrategyRunner runner) ? runner : null;

        /// <summary>Position and MTM of the IV object of that name.</summary>
        public InstrumentStatistics Statistics(string ivObjectName) => GetStatistics(IVObjectNamed(ivObjectName));

        public IVInfo IVInfo(string ivObjectName) => GetIVInfo(IVObjectNamed(ivObjectName));

        private IVObjectBase IVObjectNamed(string name) { lock (Sync) return _slots.First(s => s.IVObject.Name == name).IVObject; }

        internal void Log(string message) => HostEnvironment.Logger.Write("Engine", "[" + Info.StrategyInstanceName + "] " + message);

        private void Guard(string what, Action action)
        {
            try { lock (Sync) action(); }
            catch (Exception e) { Log(what + " failed: " + e); }
        }

        private void ApplyParameters(StrategyParameterInfo[] parameters)
        {
            foreach (var field in StrategyEngine.Fields<StrategyParameterAttribute>(Strategy.GetType()))
            {
                StrategyParameterInfo p = parameters.FirstOrDefault(x => x != null && x.Name == field.Item2.Name);
                if (p?.Value == null) continue;
                try { field.Item1.SetValue(Strategy, StrategyEngine.Convert(p.Value, field.Item1.FieldType)); }
                catch (Exception e) { Log($"Parameter {p.Name}='{p.Value}' not taken: {e.Message}"); }
            }
        }

        /// <summary>Writes the strategy's own changes of its input parameters back to the instance.</summary>
        private void NotifyParameters()
        {
            if (!Strategy.RequiredToNotifyInputParameterChanged) return;
            Strategy.RequiredToNotifyInputParameterChanged = false;
            foreach (var field in StrategyEngine.Fields<StrategyParameterAttribute>(Strategy.GetType()))
            {
                StrategyParameterInfo p = Info.StrategyParameters.FirstOrDefault(x => x != null && x.Name == field.Item2.Name);
                if (p != null) p.Value = field.Item1.GetValue(Strategy);
            }
        }

        public void Start()
        {
            string error = string.Empty;
            bool started = false;
            Guard("OnStart", () => { Mode = StrategyMode.Live; started = Strategy.HostStart(out error); });
            if (!started) { Log("Start refused: " + error); StopFromStrategy(error); }
        }

        public void Stop()
        {
            if (Mode == StrategyMode.Stopped) return;
            Mode = StrategyMode.Stopped;
            Guard("OnStopping", () => Strategy.HostStopping());
        }

        public void ParametersChanged(StrategyParameterInfo[] parameters) =>
            Guard("OnStrategyParamterChanged", () => { ApplyParameters(parameters); Strategy.HostParametersChanged(); });

        public void ExecuteAction(ActionCommandInfo command) =>
            Guard("ExecuteActionCommand", () => Strategy.HostExecuteAction(command.StaticID, command.Fields));

        public StrategyParameterInfo[] PublishedParameters =>
            Mode == StrategyMode.Stopped && !Strategy.RequiredToPublishParameterInStrategyStopMode ? new StrategyParameterInfo[0]
            : StrategyEngine.Fields<StrategyPublishParameterAttribute>(Strategy.GetType())
                .Select(f => new StrategyParameterInfo(StrategyEngine.PublishedName(f.Item2), f.Item1.GetValue(Strategy))).ToArray();

        internal void StopFromStrategy(string reason)
        {
            Log("Strategy stops: " + reason);
            if (_store != null) _store.StopStrategyInstance(Info.StrategyInstanceID, out _);
            else Stop();
        }

        /// <summary>A quote changed: working orders of that instrument fill where it reaches them, then the
        /// strategy gets its market-data event for each IV object that asked for market data.</summary>
        private void OnQuote(MarketDataContainer quote)
        {
            var raise = new List<Action>();
            List<Slot> slots;
            lock (Sync)
            {
                slots = _slots.Where(s => s.Instrument.InstrumentID == quote.InstrumentID).ToList();
                if (slots.Count == 0) return;
                foreach (SmartOrderCommand command in _commands.Where(c => slots.Any(s => s.IVObject == c.IVObject)))
                {
                    Action traded = command.TryFill(quote);
                    if (traded != null) raise.Add(traded);
                }
            }
            raise.ForEach(r => r());
            foreach (Slot slot in slots)
            {
                if (slot.IVObject is QX.Base.Common.IVObject typed && typed.MarketDataType == 0) continue;
                Guard("OnMarketDataEvent", () => { Strategy.HostMarketData(new StrategyMarketDataEventArgs(slot.IVObject)); NotifyParameters(); });
            }
        }

        private Slot Find(IVObjectBase ivObject)
        {
            lock (Sync) return _slots.FirstOrDefault(s => s.IVObject == ivObject) ?? throw new ArgumentException("IV object " + ivObject?.Name + " is not registered");
        }

        internal bool RegisterIVObject(IVObjectBase ivObject, Instrument instrument, ref string error)
        {
            if (ivObject == null || instrument == null) { error = "No instrument for IV object " + ivObject?.Name; Log(error); return false; }
            lock (Sync) _slots.Add(new Slot { IVObject = ivObject, Instrument = instrument });
            ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(instrument, $"engine-{Info.StrategyInstanceID}-{ivObject.Name}");
            return true;
        }

        internal IOrderCommand CreateOrderCommand(string name, IVObjectBase ivObject)
        {
            Find(ivObject);
            var command = new SmartOrderCommand(this, name, ivObject);
            lock (Sync) _commands.Add(command);
            return command;
        }

        internal void AddTrade(IVObjectBase ivObject, OrderSide side, int quantity, double price)
        {
            Slot slot = Find(ivObject);
            if (side == OrderSide.Buy) { slot.BuyQuantity += quantity; slot.BuyValue += quantity * price; }
            else { slot.SellQuantity += quantity; slot.SellValue += quantity * price; }
        }

        /// <summary>Realized MTM is the matched quantity's sell minus buy average; unrealized values the open
        /// quantity at the last price against its average.</summary>
        internal IVInfo GetIVInfo(IVObjectBase ivObject)
        {
            Slot slot = Find(ivObject);
            MarketDataContainer quote = ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(slot.Instrument.InstrumentID);
            int matched = Math.Min(slot.BuyQuantity, slot.SellQuantity);
            double avgBuy = slot.BuyQuantity > 0 ? slot.BuyValue / slot.BuyQuantity : 0;
            double avgSell = slot.SellQuantity > 0 ? slot.SellValue / slot.SellQuantity : 0;
            double realized = matched * (avgSell - avgBuy);
            int net = slot.BuyQuantity - slot.SellQuantity;
            double unrealized = net > 0 ? net * (quote.LastPrice - avgBuy) : net < 0 ? -net * (avgSell - quote.LastPrice) : 0;
            return new IVInfo { IVInstrument = slot.Instrument, MarketDataContainer = quote, RealizedMTM = realized, UnrealizedMTM = unrealized };
        }

        internal InstrumentStatistics GetStatistics(IVObjectBase ivObject)
        {
            Slot slot = Find(ivObject);
            return new InstrumentStatistics { BuyQuantity = slot.BuyQuantity, SellQuantity = slot.SellQuantity, NetPosition = slot.BuyQuantity - slot.SellQuantity };
        }

        internal bool CancelAllOpenOrders()
        {
            lock (Sync) _commands.ForEach(c => c.Cancel());
            return true;
        }

        private ConcurrentDictionary<string, object> Settings => _settings.GetValue((object)_store ?? this, k => new ConcurrentDictionary<string, object>());

        internal object GetSetting(string key) => Settings.TryGetValue(key, out object value) ? value : null;

        internal void SaveSetting(string key, object value) => Settings[key] = value;
    }
}
