// Stand-in for the host platform's strategy SDK (QX.Base.Core, QX.Base.Common): the attributes, enums,
// order and event types a StrategyBase class of the older host version uses on the stand-in engine.
using System;
using QX.Common.Lib;

namespace QX.Base.Common
{
    /// <summary>The older host version's IV object: a named instrument slot with the market data it wants.
    /// Derived from the newer version's, so it goes wherever that one is taken.</summary>
    public class IVObject : CYTEVIO.Base.Common.IVObject
    {
        public bool Tradable { get; }
        public InstrumentType InstrumentType { get; }
        public MarketDataType MarketDataType { get; }
        public OrderEventType OrderEventType { get; }

        public IVObject(string name, string description, bool tradable, InstrumentType instrumentType, MarketDataType marketDataType, OrderEventType orderEventType)
            : base(name)
        {
            Description = description;
            Tradable = tradable;
            InstrumentType = instrumentType;
            MarketDataType = marketDataType;
            OrderEventType = orderEventType;
        }
    }
}

namespace QX.Base.Core
{
    using QX.Base.Common.InstrumentInfo;

    [AttributeUsage(AttributeTargets.Class)]
    public class StrategyAttribute : Attribute
    {
        public Guid StrategyID { get; }
        public string Name { get; }
        public string Description { get; }
        public string Version { get; }
        public string Author { get; }
        public StrategyAttribute(string strategyID, string name, string description, string version, string author)
        {
            StrategyID = new Guid(strategyID);
            Name = name;
            Description = description;
            Version = version;
            Author = author;
        }
    }

    /// <summary>Marks a field as an input parameter of the strategy; the engine writes the instance's value into it.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StrategyParameterAttribute : Attribute
    {
        public string Name { get; }
        public string CategoryName { get; set; }
        public object DefaultValue { get; set; }
        public string DisplayName { get; set; }
        public StrategyParameterAttribute(string name) { Name = name; }
    }

    /// <summary>Marks a field whose value the engine publishes (under its display name).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StrategyPublishParameterAttribute : Attribute
    {
        public string Name { get; }
        public object DefaultValue { get; set; }
        public string Description { get; set; }
        public string DisplayName { get; set; }
        public StrategyPublishParameterAttribute(string name) { Name = name; }
    }

    public enum TimeInForce { Day = 0, IOC = 1, GTC = 2 }

    public enum OrderPriority { Normal = 0, High = 1 }

    public enum AlertSeverity { Information = 0, Warning = 1, Error = 2 }

    public enum OrderStatus
    {
        None = 0,
        PendingNew = 1,
        New = 2,
        PartiallyFilled = 3,
        Filled = 4,
        PendingReplace = 5,
        PendingUpdateReplace = 6,
        PendingCancelReplace = 7,
        PendingCancel = 8,
        Cancelled = 9,
        Rejected = 10,
    }

    public enum OrderRejectType { None = 0, Exchange = 1, RiskManagement = 2 }

    /// <summary>The client and product an order command's orders carry.</summary>
    public class ClientExchangeProperty
    {
        public string ExchangeClientID { get; set; }
        public string KeyInfo1 { get; set; }
        public ClientExchangeProperty Clone() => (ClientExchangeProperty)MemberwiseClone();
    }

    /// <summary>One order of a smart order command.</summary>
    public class Order
    {
        public string InstrumentName { get; internal set; }
        public OrderSide OrderSide { get; internal set; }
        public OrderType OrderType { get; internal set; }
        public int OrderQuantity { get; internal set; }
        public double OrderPrice { get; internal set; }
        public int LeavesQuantity { get; internal set; }
        public OrderStatus OrderStatus { get; internal set; }
        public OrderRejectType RejectType { get; internal set; }
        public string OrderTag { get; internal set; }
        public string ExchangeClientID { get; internal set; }
        public string ProductType { get; internal set; }
    }

    public class OrderCancelledEventArgs : EventArgs
    {
        public string CancelRejectReason { get; }
        public OrderCancelledEventArgs(string reason) { CancelRejectReason = reason; }
    }

    public class SmartOrderTradedEventArgs : EventArgs
    {
        public IOrderCommand OrderCommand { get; }
        public int TradedQuantity { get; }
        public double TradedPrice { get; }
        public SmartOrderTradedEventArgs(IOrderCommand command, int quantity, double price) { OrderCommand = command; TradedQuantity = quantity; TradedPrice = price; }
    }

    public class SmartOrderOrderCancellationAcceptedEventArgs : EventArgs
    {
        public IOrderCommand OrderCommand { get; }
        public OrderCancelledEventArgs OrderCancelledEventArgs { get; }
        public SmartOrderOrderCancellationAcceptedEventArgs(IOrderCommand command, string reason) { OrderCommand = command; OrderCancelledEventArgs = new OrderCancelledEventArgs(reason); }
    }

    public delegate void SmartOrderTradedEventHandler(SmartOrderTradedEventArgs eventArgs);

    public delegate void SmartOrderCancelledEventHandler(SmartOrderOrderCancellationAcceptedEventArgs eventArgs);

    /// <summary>A smart order command: it keeps one order of its IV object's instrument working at a time.</summary>
    public interface IOrderCommand
    {
        string Name { get; }
        Order CurrentOrder { get; }
        event SmartOrderTradedEventHandler OnOrderTraded;
        event SmartOrderCancelledEventHandler OnOrderCancelled;
        /// <summary>Places (active) or modifies the working order, or cancels it (not active).</summary>
        bool Set(bool active, OrderSide side, OrderType orderType, int quantity, double price, double triggerPrice);
        /// <summary>Frees the command for a new order; fails while an order is working.</summary>
        bool Reset(out string error);
        void SetOrderTag(string orderTag);
        void SetUserExchangeProperty(ClientExchangeProperty property);
    }

    public class StrategyMarketDataEventArgs : EventArgs
    {
        public CYTEVIO.Base.Common.IVObject IVObject { get; }
        public StrategyMarketDataEventArgs(CYTEVIO.Base.Common.IVObject ivObject) { IVObject = ivObject; }
    }

    /// <summary>An IV object's instrument, quote and MTM as the engine sees them.</summary>
    public class IVInfo
    {
        public Instrument IVInstrument { get; internal set; }
        public string InstrumentName => IVInstrument?.DisplayName;
        public int LotSize => IVInstrument?.LotSize ?? 1;
        public CYTEVIO.Blitz.ClientRepository.MarketDataContainer MarketDataContainer { get; internal set; }
        public double RealizedMTM { get; internal set; }
        public double UnrealizedMTM { get; internal set; }
    }

    public class InstrumentStatistics
    {
        public int NetPosition { get; internal set; }
        public int BuyQuantity { get; internal set; }
        public int SellQuantity { get; internal set; }
    }

    public class StrategyInstanceDetails
    {
        public long InstanceID { get; internal set; }
        public string InstanceName { get; internal set; }
        public string ClientID { get; internal set; }
    }

    public class InstrumentProvider
    {
        public CYTEVIO.Blitz.ClientRepository.InstrumentContainer GetAllInstruments() => CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer;
    }
}
