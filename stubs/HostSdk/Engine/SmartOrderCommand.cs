// Stand-in for the host platform's smart order command (QX.Base.Core.IOrderCommand) on the stand-in engine:
// one order at a time per command, filled when the opposite best price reaches its limit price.
using System;
using CYTEVIO.Blitz.ClientRepository;
using QX.Base.Core;
using QX.Common.Lib;
using IVObjectBase = CYTEVIO.Base.Common.IVObject;

namespace HostStandIn
{
    internal class SmartOrderCommand : IOrderCommand
    {
        private readonly StrategyRunner _runner;
        private string _tag = string.Empty;
        private ClientExchangeProperty _property = new ClientExchangeProperty();

        public string Name { get; }
        public IVObjectBase IVObject { get; }
        public Order CurrentOrder { get; private set; }
        public event SmartOrderTradedEventHandler OnOrderTraded;
        public event SmartOrderCancelledEventHandler OnOrderCancelled;

        public SmartOrderCommand(StrategyRunner runner, string name, IVObjectBase ivObject)
        {
            _runner = runner;
            Name = name;
            IVObject = ivObject;
        }

        public bool IsWorking => CurrentOrder != null && IsOpen(CurrentOrder.OrderStatus);

        private static bool IsOpen(OrderStatus status) =>
            status == OrderStatus.PendingNew || status == OrderStatus.New || status == OrderStatus.PartiallyFilled
            || status == OrderStatus.PendingReplace || status == OrderStatus.PendingUpdateReplace || status == OrderStatus.PendingCancelReplace;

        public void SetOrderTag(string orderTag) => _tag = orderTag;

        public void SetUserExchangeProperty(ClientExchangeProperty property) => _property = property.Clone();

        public bool Reset(out string error)
        {
            lock (_runner.Sync)
            {
                if (IsWorking) { error = Name + ": order in Open State"; return false; }
                CurrentOrder = null;
                error = string.Empty;
                return true;
            }
        }

        public bool Set(bool active, OrderSide side, OrderType orderType, int quantity, double price, double triggerPrice)
        {
            Action raise;
            lock (_runner.Sync)
            {
                if (!active)
                {
                    if (IsWorking) { CurrentOrder.OrderStatus = OrderStatus.Cancelled; _runner.Log(Name + " cancelled"); }
                    return true;
                }
                if (CurrentOrder != null && !IsWorking)
                {
                    _runner.Log(Name + ": the command holds a " + CurrentOrder.OrderStatus + " order; reset it first");
                    return false;
                }
                if (CurrentOrder == null)
                    CurrentOrder = new Order { InstrumentName = _runner.GetIVInfo(IVObject).InstrumentName, OrderTag = _tag, ExchangeClientID = _property.ExchangeClientID, ProductType = _property.KeyInfo1 };
                CurrentOrder.OrderSide = side;
                CurrentOrder.OrderType = orderType;
                CurrentOrder.OrderQuantity = quantity;
                CurrentOrder.LeavesQuantity = quantity;
                CurrentOrder.OrderPrice = price;
                CurrentOrder.OrderStatus = OrderStatus.New;
                _runner.Log($"{Name} {CurrentOrder.OrderTag} {side} {quantity} @ {price} client {CurrentOrder.ExchangeClientID} {CurrentOrder.ProductType}");
                if (quantity <= 0 || (orderType == OrderType.Limit && price <= 0))
                {
                    CurrentOrder.OrderStatus = OrderStatus.Rejected;
                    CurrentOrder.RejectType = OrderRejectType.RiskManagement;
                    string reason = quantity <= 0 ? "Invalid quantity " + quantity : "Invalid price " + price;
                    raise = () => OnOrderCancelled?.Invoke(new SmartOrderOrderCancellationAcceptedEventArgs(this, reason));
                }
                else raise = TryFill(ClientRepositoryManager.Instance.MarketDataProcessor.GetMarketDataContainer(_runner.GetIVInfo(IVObject).IVInstrument.InstrumentID));
            }
            raise?.Invoke();
            return true;
        }

        public void Cancel()
        {
            if (IsWorking) CurrentOrder.OrderStatus = OrderStatus.Cancelled;
        }

        /// <summary>Fills the working order at its price when the opposite best price reaches it (a buy when the
        /// ask is at or below it, a sell when the bid is at or above it). Returns the trade event to raise.</summary>
        public Action TryFill(MarketDataContainer quote)
        {
            if (!IsWorking) return null;
            Order order = CurrentOrder;
            bool reached = order.OrderType == OrderType.Market
                || (order.OrderSide == OrderSide.Buy ? quote.BestAskPrice > 0 && quote.BestAskPrice <= order.OrderPrice
                                                     : quote.BestBidPrice > 0 && quote.BestBidPrice >= order.OrderPrice);
            if (!reached) return null;
            double price = order.OrderType == OrderType.Market ? (order.OrderSide == OrderSide.Buy ? quote.BestAskPrice : quote.BestBidPrice) : order.OrderPrice;
            int quantity = order.LeavesQuantity;
            order.LeavesQuantity = 0;
            order.OrderStatus = OrderStatus.Filled;
            _runner.AddTrade(IVObject, order.OrderSide, quantity, price);
            _runner.Log($"{Name} {order.OrderTag} filled {order.OrderSide} {quantity} @ {price}");
            return () => OnOrderTraded?.Invoke(new SmartOrderTradedEventArgs(this, quantity, price));
        }
    }
}
