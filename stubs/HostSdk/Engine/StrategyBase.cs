// Stand-in for the host platform's strategy base class (QX.Base.Core.StrategyBase): what a strategy of the
// older host version overrides and calls. The stand-in engine (HostStandIn.StrategyRunner) drives it.
using System;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using QX.Base.Common.InstrumentInfo;
using IVObjectBase = CYTEVIO.Base.Common.IVObject;

namespace QX.Base.Core
{
    public abstract class StrategyBase
    {
        internal StrategyRunner Runner { get; set; }

        /// <summary>The IV objects the strategy declares up front (legs may also be registered at runtime).</summary>
        public virtual QX.Base.Common.IVObject[] IVObjects => new QX.Base.Common.IVObject[0];

        /// <summary>True: published parameters are shown while the instance is stopped too.</summary>
        public virtual bool RequiredToPublishParameterInStrategyStopMode => false;

        protected virtual int MarketDataDelayNotifyTimeInSeconds => 0;

        /// <summary>Set by the strategy when it changed an input parameter itself; the engine then writes it back.</summary>
        public bool RequiredToNotifyInputParameterChanged { get; set; }

        public StrategyMode StrategyRunningMode => Runner?.Mode ?? StrategyMode.Stopped;

        public InstrumentProvider InstrumentProvider { get; } = new InstrumentProvider();

        protected virtual void OnInitialize() { }
        protected virtual bool OnStart(out string errorString) { errorString = string.Empty; return true; }
        protected virtual void OnStopping() { }
        protected virtual void OnDispose() { }
        protected virtual void OnMarketDataEvent(StrategyMarketDataEventArgs eventArgs) { }
        protected virtual void OnStrategyParamterChanged() { }
        protected virtual ActionCommandInfo[] GetActionCommands() => new ActionCommandInfo[0];
        protected virtual void ExecuteActionCommand(Guid commandStaticID, ActionCommandFieldInfo[] inputFields) { }

        // The engine's way in to the overridable members.
        internal void HostInitialize() => OnInitialize();
        internal bool HostStart(out string errorString) => OnStart(out errorString);
        internal void HostStopping() => OnStopping();
        internal void HostMarketData(StrategyMarketDataEventArgs eventArgs) => OnMarketDataEvent(eventArgs);
        internal void HostParametersChanged() => OnStrategyParamterChanged();
        internal ActionCommandInfo[] HostActionCommands() => GetActionCommands();
        internal void HostExecuteAction(Guid commandStaticID, ActionCommandFieldInfo[] inputFields) => ExecuteActionCommand(commandStaticID, inputFields);

        protected void TraceLogInfo(string message) => Log("Info", message);
        protected void TraceLogError(string message) => Log("Error", message);

        private void Log(string level, string message) =>
            HostEnvironment.Logger.Write("Strategy " + level, "[" + (Runner?.Info.StrategyInstanceName ?? GetType().Name) + "] " + message);

        protected bool RegisterRuntimeIVObject(IVObjectBase ivObject, Instrument instrument, ref string errorMessage) =>
            Runner.RegisterIVObject(ivObject, instrument, ref errorMessage);

        protected IOrderCommand GetSmartOrderCommand(string name, TimeInForce timeInForce, IVObjectBase ivObject, OrderPriority priority, string description) =>
            Runner.CreateOrderCommand(name, ivObject);

        protected ClientExchangeProperty GetUserExchangeProperty(Instrument instrument) =>
            new ClientExchangeProperty { ExchangeClientID = Runner.Info.ClientID, KeyInfo1 = string.Empty };

        protected IVInfo GetIVInfo(IVObjectBase ivObject) => Runner.GetIVInfo(ivObject);

        protected InstrumentStatistics GetInstrumentStatistics(IVObjectBase ivObject) => Runner.GetStatistics(ivObject);

        protected ActionCommandInfo CreateActionCommand(Guid staticID, string name, bool confirm, ActionCommandFieldInfo[] fields) =>
            new ActionCommandInfo { StaticID = staticID, Name = name, Fields = fields ?? new ActionCommandFieldInfo[0] };

        protected void RaiseAlert(string message, AlertSeverity severity, bool showPopup) => Log("Alert " + severity, message);

        protected void Stop(string reason) => Runner.StopFromStrategy(reason);

        protected void StopWithReason(string reason) => Runner.StopFromStrategy(reason);

        protected object GetStrategySettings(string key) => Runner.GetSetting(key);

        protected void SaveStrategySettings(string key, object value) => Runner.SaveSetting(key, value);

        protected StrategyInstanceDetails GetStrategyInstanceInfo() => new StrategyInstanceDetails
        {
            InstanceID = Runner.Info.StrategyInstanceID,
            InstanceName = Runner.Info.StrategyInstanceName,
            ClientID = Runner.Info.ClientID,
        };

        protected bool CancelAllOpenOrders(int reason, ref string error) => Runner.CancelAllOpenOrders();
    }
}
