/*
 * Runs a spread strategy over up to four futures legs: each leg is read from a '&'-separated
 * parameter, registered for bid/ask data and given its own smart order command during
 * initialization. On each market data event the legs' top-of-book prices, weighted by each lot
 * divided by the lots' greatest common divisor, form an entry spread and an exit spread. Those
 * spreads are compared with moving entry and exit levels to place entry orders or to square off.
 * Fill and cancel callbacks from the order commands step the levels on once every leg is filled,
 * and one shared timer callback drives start time, end time, final stop and delayed square-offs.
 * The levels are saved per instance when stopping and read back when starting.
 */
namespace MultiLegStrategy
{
    using QX.Base.Common;
    using QX.Base.Core;
    using CYTEVIO.Blitz.Core;
    using QX.Common.Lib;
    using System;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// The attribute registers the strategy with the host. All trading state lives in instance
    /// fields that are read and written by OnMarketDataEvent, the order-command callbacks, the
    /// one-time callbacks and the System.Threading.Timer callback, which runs on a thread-pool
    /// thread.
    /// </summary>
    [StrategyAttribute("{A6D0125D-0331-4C57-B0EA-4000627134CC}", "BlitzMultiLegTrendTraderS", "BlitzMultiLegTrendTraderS", "09.06.2020", "KESTREL")]
    public class StrategyClass : StrategyBase
    {
        /// <summary>
        /// Start and end times are parsed with the exact format HH:mm:ss against today's date in
        /// OnStart and setEndTimecallBack, so a value in any other format makes ParseExact throw
        /// there.
        /// </summary>
        [StrategyParameter("StartTime", CategoryName = "TimeParameters", DefaultValue = "09:15:00", DisplayName = "StartTime")]
        private string _startTime = "09:15:00";
        [StrategyParameter("EndTime", CategoryName = "TimeParameters", DefaultValue = "15:25:00", DisplayName = "EndTime")]
        private string _endTime = "15:25:00";
        /// <summary>
        /// Static ID of the single action command published by GetActionCommands;
        /// ExecuteActionCommand compares incoming command IDs against it.
        /// </summary>
        private readonly Guid _guidActionSquareOff = new Guid("{B1770CD9-9520-47EF-AB3F-4315D46A680D}");
        /// <summary>
        /// Client and product type are copied into each leg's cloned exchange property in
        /// OnInitialize, so a change made after initialization does not reach the order commands.
        /// </summary>
        [StrategyParameter("Client", CategoryName = "General", DefaultValue = "", DisplayName = "Client")]
        private string _Client = "";
        [StrategyParameter("ProductType", CategoryName = "General", DefaultValue = "NRML", DisplayName = "ProductType")]
        private string _ProductType = "NRML";
        /// <summary>
        /// Seed for the first entry level. When it is 0, the first market data event with prices
        /// for every leg replaces it with the live entry spread and flags the host to republish the
        /// parameters.
        /// </summary>
        [StrategyParameter("StartPrice", CategoryName = "General", DefaultValue = 5.0, DisplayName = "StartPrice")]
        private double _StartPrice = 5.0;
        /// <summary>
        /// Step between successive entry levels; after a full entry fill the entry level rises by
        /// this amount. Changing it while a position is open shifts the current entry level by the
        /// difference, as OnStrategyParamterChanged shows.
        /// </summary>
        [StrategyParameter("EntryDiff", CategoryName = "General", DefaultValue = 5.0, DisplayName = "EntryDiff")]
        private double _EntryDiff = 5.0;
        /// <summary>
        /// Distance of the exit level below the entry level it is derived from; exit triggers when
        /// the exit spread falls to or below that level.
        /// </summary>
        [StrategyParameter("ExitDiff", CategoryName = "General", DefaultValue = 10.0, DisplayName = "ExitDiff")]
        private double _ExitDiff = 10.0;
        /// <summary>
        /// When true and all legs are flat, the entry level is moved by EntryDiff whenever the
        /// entry spread is more than EntryDiff below it.
        /// </summary>
        [StrategyParameter("EntryTrailing", CategoryName = "General", DefaultValue = false, DisplayName = "EntryTrailing")]
        private bool _EntryTrailing = false;
        /// <summary>
        /// Limits on the summed realized plus unrealized MTM of all legs; MaxLoss is entered as a
        /// positive number and compared against its negative.
        /// </summary>
        [StrategyParameter("MaxProfit", CategoryName = "General", DefaultValue = 10.0, DisplayName = "MaxProfit")]
        private double _MaxProfit = 10.0;
        [StrategyParameter("MaxLoss", CategoryName = "General", DefaultValue = 10.0, DisplayName = "MaxLoss")]
        private double _MaxLoss = 10.0;
        /// <summary>
        /// Number of entry cycles allowed; OnMarketDataEvent squares off instead of entering once
        /// _CompletedCycle has reached it.
        /// </summary>
        [StrategyParameter("Cycle", CategoryName = "General", DefaultValue = 1, DisplayName = "ProfitAfterCycle")]
        private int _Cycle = 1;
        /// <summary>
        /// When true, a square-off fill with every leg flat and the cycle limit reached resets
        /// _CompletedCycle to 0 and trading restarts. The exit-level path in OnMarketDataEvent
        /// forces it to false before its own square-off.
        /// </summary>
        [StrategyParameter("CycleContinue", CategoryName = "General", DefaultValue = false, DisplayName = "CycleContinue")]
        private bool _CycleContinue = false;
        /// <summary>
        /// Multiplies each leg's configured lot count in OnInitialize; the product is both the
        /// leg's spread weight and, times the instrument lot size, its entry quantity.
        /// </summary>
        [StrategyParameter("LotMltiplier", CategoryName = "General", DefaultValue = 1, DisplayName = "LotMltiplier")]
        private int _LotMltiplier = 1;
        /// <summary>
        /// Counts entry cycles started; it is incremented just before the entry orders of a cycle
        /// go out and reset only on the CycleContinue restart path.
        /// </summary>
        [StrategyPublishParameter("CompletedCycle", DefaultValue = 0, Description = "CompletedCycle", DisplayName = "CompletedCycle")]
        private int _CompletedCycle = 0;
        /// <summary>
        /// Levels the spreads are compared with: entry fires when the entry spread is at or above
        /// currentEntryLevel, exit when the exit spread is at or below currentExitLevel. Both at 0
        /// means unset and makes the next running event seed them from _StartPrice.
        /// </summary>
        [StrategyPublishParameter("NextEntryAt", DefaultValue = 0.0, Description = "NextEntryAt", DisplayName = "NextEntryAt")]
        private double currentEntryLevel = 0.0;
        [StrategyPublishParameter("NextExitAt", DefaultValue = 0.0, Description = "NextExitAt", DisplayName = "NextExitAt")]
        private double currentExitLevel = 0.0;
        /// <summary>
        /// Entry spread adds the ask of Buy legs and subtracts the bid of Sell legs, each weighted
        /// by lot/hcf. The exit spread swaps the touch, using bid for Buy legs and ask for Sell
        /// legs.
        /// </summary>
        [StrategyPublishParameter("CurrentValueEntry", DefaultValue = 0.0, Description = "SumOfAskForEntry", DisplayName = "EntrySpread")]
        private double _currentValueEntry = 0.0;
        [StrategyPublishParameter("CurrentValueExit", DefaultValue = 0.0, Description = "SumOfLtpForExit", DisplayName = "ExitSpread")]
        private double _currentValueExit = 0.0;
        /// <summary>
        /// Each leg is a '&amp;'-separated string: OnInitialize reads field 1 as the side ("Buy",
        /// anything else is Sell), field 2 as the lot count and field 3 as the instrument ID. A
        /// value starting with "0" leaves the leg out.
        /// </summary>
        [StrategyParameter("Leg1Symbol", CategoryName = "General", DefaultValue = "0", DisplayName = "Leg1Symbol")]
        private string _leg1Symbol = "0";
        [StrategyParameter("Leg2Symbol", CategoryName = "General", DefaultValue = "0", DisplayName = "Leg2Symbol")]
        private string _leg2Symbol = "0";
        [StrategyParameter("Leg3Symbol", CategoryName = "General", DefaultValue = "0", DisplayName = "Leg3Symbol")]
        private string _leg3Symbol = "0";
        [StrategyParameter("Leg4Symbol", CategoryName = "General", DefaultValue = "0", DisplayName = "Leg4Symbol")]
        private string _leg4Symbol = "0";
        /// <summary>
        /// One entry per configured leg, in leg order 1 to 4; filled only in OnInitialize and
        /// iterated by every pricing, fill and square-off routine.
        /// </summary>
        private List<MultilegSymbolParameters> _multilegSymbolParaList = new List<MultilegSymbolParameters>();
        /// <summary>
        /// Gate checked on every running event before the profit/loss, exit and entry stages. It
        /// starts true so nothing trades until the start-time callback clears it; square-off, end
        /// time, rejections and stopping set it again.
        /// </summary>
        private bool _noMoreTrades = true;
        /// <summary>
        /// Blocks repeated entries: cleared as soon as an entry is placed or an exit triggers, and
        /// set again only after every leg's entry has filled and all commands reset, or when an
        /// Exit or SqrOff fill restarts trading.
        /// </summary>
        private bool _canMakeEntry = true;
        /// <summary>
        /// Diff values the current levels were built with; OnStart copies the parameters here so
        /// OnStrategyParamterChanged can shift open levels by only the change.
        /// </summary>
        private double _EntryDiff_withStrategy = 0.0;
        private double _ExitDiff_withStrategy = 0.0;
        /// <summary>
        /// ID of the pending debounced execution-report callback, 0 while none has been registered.
        /// </summary>
        private long _CallBackIDExecutionReport = 0;
        /// <summary>
        /// One TimerCallback shared by every timer; the state string passed with each timer selects
        /// the action in callBackHandler.
        /// </summary>
        private TimerCallback _cb;
        /// <summary>
        /// Reassigned for each scheduled event (start, end, final stop, delayed profit square-off),
        /// so the field refers only to the most recently created timer.
        /// </summary>
        private Timer _strategystratendTimer;
        /// <summary>
        /// Scratch list of leg lots, refilled on each pricing pass for the GCD calculation.
        /// </summary>
        private List<int> _arrList = new List<int>();

        /// <summary>
        /// Returns no static instruments; the legs are registered at run time in OnInitialize
        /// through RegisterRuntimeIVObject.
        /// </summary>
        public override IVObject[] IVObjects
        {
            get
            {
                List<IVObject> iVObjectList = new List<IVObject>();
                return iVObjectList.ToArray();
            }
        }

        /// <summary>
        /// When flat, levels are rebuilt from StartPrice, or cleared to 0 so the next running event
        /// reseeds them. With an open position the levels keep their place and are shifted only by
        /// how far EntryDiff or ExitDiff moved since the diffs were last recorded.
        /// </summary>
        protected override void OnStrategyParamterChanged()
        {
            base.TraceLogInfo("On Parameter Change");
            if (base.StrategyRunningMode == StrategyMode.Stopped)
            {
                base.TraceLogInfo("But Strategy Stopped...");
            }
            else if (isAllPositionZero())
            {
                base.TraceLogInfo("All Position Zero so setting start price.");
                // Example: StartPrice 100 and ExitDiff 10 give entry level 100 and exit level 90.
                if (_StartPrice != 0)
                {
                    currentEntryLevel = _StartPrice;
                    currentExitLevel = currentEntryLevel - _ExitDiff;
                    base.TraceLogInfo(currentEntryLevel.ToString() + " <---Levels---> " + currentExitLevel.ToString());
                }
                else
                {
                    currentEntryLevel=0;
                    currentExitLevel=0;
                    base.TraceLogInfo(currentEntryLevel.ToString() + " <---Levels---> " + currentExitLevel.ToString());
                }
            }
            else
            {
                base.TraceLogInfo("Position Not Zero..");
                base.TraceLogInfo(currentEntryLevel.ToString() + " <--- Current Levels---> " + currentExitLevel.ToString());
                base.TraceLogInfo(string.Format("Entry change {0} --> {1} & Exit change {2} --> {3}", _EntryDiff_withStrategy, _EntryDiff, _ExitDiff_withStrategy, _ExitDiff));
                // Both branches add the signed change to the entry level. Example: entry 105 with
                // EntryDiff changed from 5 to 8 becomes 108; changed from 5 to 3 it becomes 103.
                // The new diff is then recorded so a later change applies only its own delta.
                if (_EntryDiff_withStrategy != _EntryDiff)
                {
                    if (_EntryDiff > _EntryDiff_withStrategy)
                    {
                        currentEntryLevel = currentEntryLevel + (_EntryDiff - _EntryDiff_withStrategy);
                    }
                    else
                    {
                        currentEntryLevel = currentEntryLevel - (_EntryDiff_withStrategy - _EntryDiff);
                    }
                    _EntryDiff_withStrategy = _EntryDiff;
                }

                // Exit moves the opposite way, so a larger ExitDiff lowers the exit level.
                // Example: exit 95 with ExitDiff going from 10 to 15 becomes 90; going from 10 to
                // 6 it becomes 99.
                if (_ExitDiff_withStrategy != _ExitDiff)
                {
                    if (_ExitDiff > _ExitDiff_withStrategy)
                    {
                        currentExitLevel = currentExitLevel - (_ExitDiff - _ExitDiff_withStrategy);
                    }
                    else
                    {
                        currentExitLevel = currentExitLevel + (_ExitDiff_withStrategy - _ExitDiff);
                    }
                    _ExitDiff_withStrategy = _ExitDiff;
                }
                base.TraceLogInfo(currentEntryLevel.ToString() + " <--- New Levels---> " + currentExitLevel.ToString());
            }
        }

        /// <summary>
        /// Publishes one action, a square-off button with no input fields.
        /// </summary>
        protected override ActionCommandInfo[] GetActionCommands()
        {
            List<ActionCommandInfo> actionCommandInfoList = new List<ActionCommandInfo>();
            actionCommandInfoList.Add(CreateActionCommand(_guidActionSquareOff, "Square Off", false, new List<ActionCommandFieldInfo>().ToArray()));
            return actionCommandInfoList.ToArray();
        }

        /// <summary>
        /// The button closes every leg's net position with orders tagged SqrOff and then blocks
        /// trading; the SqrOff fill path can still restart cycles when CycleContinue is set and the
        /// cycle limit is reached.
        /// </summary>
        protected override void ExecuteActionCommand(Guid commandStaticID, ActionCommandFieldInfo[] inputFields)
        {
            if (commandStaticID == _guidActionSquareOff)
            {
                TraceLogInfo("SqrOff button Clicked");
                SqrOffPosition("SqrOff");
                _noMoreTrades = true;
            }
        }

        protected override int MarketDataDelayNotifyTimeInSeconds
        {
            get
            {
                return 10;
            }
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Returns true so published parameters are also pushed while stopped;
        /// curruntValuePublisherInStoppedMode keeps the spread values current in that mode.
        /// </summary>
        public override bool RequiredToPublishParameterInStrategyStopMode
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Builds one leg for each of the four leg parameters that does not start with "0", in
        /// order 1 to 4: registers the instrument for bid/ask data, creates a day smart order
        /// command, hooks its traded and cancelled events, reads side and lot, and stamps client
        /// and product type on the command. The four blocks differ only in the parameter and names
        /// they use.
        /// </summary>
        protected override void OnInitialize()
        {
            string errMsg = null;
            // A string that passes this check must have at least four '&' fields with a numeric
            // lot and instrument ID, or the index and Convert calls below throw.
            if (!_leg1Symbol.StartsWith("0")) 
            {
                IVObject iVObject = new IVObject("Leg1Symbol", "Leg1Symbol", true, InstrumentType.Future, (MarketDataType.Ask | MarketDataType.Bid), OrderEventType.DefaultSet);
                base.RegisterRuntimeIVObject(iVObject, base.InstrumentProvider.GetAllInstruments().GetInstrumentFromID(Convert.ToInt64(_leg1Symbol.Split('&')[3])), ref errMsg);

                IOrderCommand smartOrderCommand = base.GetSmartOrderCommand("Leg1Command", TimeInForce.Day, iVObject, OrderPriority.Normal, "Leg1Command");
                
                // Every leg's command reports to the same two handlers, which work from the
                // event's order command and the shared leg list.
                smartOrderCommand.OnOrderTraded += new SmartOrderTradedEventHandler(onFilledPartiallyFilledExecution);
                smartOrderCommand.OnOrderCancelled += new SmartOrderCancelledEventHandler(onCancelledExecution);
                
                OrderSide side = _leg1Symbol.Split('&')[1] == "Buy" ? OrderSide.Buy : OrderSide.Sell;
                int lot = Convert.ToInt32(_leg1Symbol.Split('&')[2]);
                // Example: lot field 3 with LotMltiplier 2 stores lot 6.
                lot = _LotMltiplier * lot;
            

                MultilegSymbolParameters multiLegSym = new MultilegSymbolParameters(iVObject, lot, side, smartOrderCommand);
                _multilegSymbolParaList.Add(multiLegSym);
                
                base.TraceLogInfo("ProductType Setting");
                // The host's exchange property is cloned before the client ID and product type are
                // written, and the clone is set only on this leg's command.
                ClientExchangeProperty iVUserEx = this.GetUserExchangeProperty(base.GetIVInfo(multiLegSym.iVObject).IVInstrument).Clone();
                iVUserEx.ExchangeClientID = _Client;
                iVUserEx.KeyInfo1 = _ProductType;
                multiLegSym.iOrderCommand.SetUserExchangeProperty(iVUserEx);
            }

            if (!_leg2Symbol.StartsWith("0"))
            {
                IVObject iVObject = new IVObject("Leg2Symbol", "Leg2Symbol", true, InstrumentType.Future, (MarketDataType.Ask | MarketDataType.Bid), OrderEventType.DefaultSet);
                base.RegisterRuntimeIVObject(iVObject, base.InstrumentProvider.GetAllInstruments().GetInstrumentFromID(Convert.ToInt64(_leg2Symbol.Split('&')[3])), ref errMsg);

                IOrderCommand smartOrderCommand = base.GetSmartOrderCommand("Leg2Command", TimeInForce.Day, iVObject, OrderPriority.Normal, "Leg2Command");
                
                smartOrderCommand.OnOrderTraded += new SmartOrderTradedEventHandler(onFilledPartiallyFilledExecution);
                smartOrderCommand.OnOrderCancelled += new SmartOrderCancelledEventHandler(onCancelledExecution);
                
                OrderSide side = _leg2Symbol.Split('&')[1] == "Buy" ? OrderSide.Buy : OrderSide.Sell;
                int lot = Convert.ToInt32(_leg2Symbol.Split('&')[2]);
                lot = _LotMltiplier * lot;

                MultilegSymbolParameters multiLegSym = new MultilegSymbolParameters(iVObject, lot, side, smartOrderCommand);
                _multilegSymbolParaList.Add(multiLegSym);
                
                base.TraceLogInfo("ProductType Setting");
                ClientExchangeProperty iVUserEx = this.GetUserExchangeProperty(base.GetIVInfo(multiLegSym.iVObject).IVInstrument).Clone();
                iVUserEx.ExchangeClientID = _Client;
                iVUserEx.KeyInfo1 = _ProductType;
                multiLegSym.iOrderCommand.SetUserExchangeProperty(iVUserEx);
            }

            if (!_leg3Symbol.StartsWith("0"))
            {
                IVObject iVObject = new IVObject("Leg3Symbol", "Leg3Symbol", true, InstrumentType.Future, (MarketDataType.Ask | MarketDataType.Bid), OrderEventType.DefaultSet);
                base.RegisterRuntimeIVObject(iVObject, base.InstrumentProvider.GetAllInstruments().GetInstrumentFromID(Convert.ToInt64(_leg3Symbol.Split('&')[3])), ref errMsg);

                IOrderCommand smartOrderCommand = base.GetSmartOrderCommand("Leg3Command", TimeInForce.Day, iVObject, OrderPriority.Normal, "Leg3Command");
                
                smartOrderCommand.OnOrderTraded += new SmartOrderTradedEventHandler(onFilledPartiallyFilledExecution);
                smartOrderCommand.OnOrderCancelled += new SmartOrderCancelledEventHandler(onCancelledExecution);
                
                OrderSide side = _leg3Symbol.Split('&')[1] == "Buy" ? OrderSide.Buy : OrderSide.Sell;
                int lot = Convert.ToInt32(_leg3Symbol.Split('&')[2]);
                lot = _LotMltiplier * lot;

                MultilegSymbolParameters multiLegSym = new MultilegSymbolParameters(iVObject, lot, side, smartOrderCommand);
                _multilegSymbolParaList.Add(multiLegSym);
                
                base.TraceLogInfo("ProductType Setting");
                ClientExchangeProperty iVUserEx = this.GetUserExchangeProperty(base.GetIVInfo(multiLegSym.iVObject).IVInstrument).Clone();
                iVUserEx.ExchangeClientID = _Client;
                iVUserEx.KeyInfo1 = _ProductType;
                multiLegSym.iOrderCommand.SetUserExchangeProperty(iVUserEx);
            }


            if (!_leg4Symbol.StartsWith("0"))
            {
                IVObject iVObject = new IVObject("Leg4Symbol", "Leg4Symbol", true, InstrumentType.Future, (MarketDataType.Ask | MarketDataType.Bid), OrderEventType.DefaultSet);
                base.RegisterRuntimeIVObject(iVObject, base.InstrumentProvider.GetAllInstruments().GetInstrumentFromID(Convert.ToInt64(_leg4Symbol.Split('&')[3])), ref errMsg);

                IOrderCommand smartOrderCommand = base.GetSmartOrderCommand("Leg4Command", TimeInForce.Day, iVObject, OrderPriority.Normal, "Leg4Command");
                
                smartOrderCommand.OnOrderTraded += new SmartOrderTradedEventHandler(onFilledPartiallyFilledExecution);
                smartOrderCommand.OnOrderCancelled += new SmartOrderCancelledEventHandler(onCancelledExecution);
                
                OrderSide side = _leg4Symbol.Split('&')[1] == "Buy" ? OrderSide.Buy : OrderSide.Sell;
                int lot=Convert.ToInt32(_leg4Symbol.Split('&')[2]);
                lot = _LotMltiplier * lot;

                MultilegSymbolParameters multiLegSym = new MultilegSymbolParameters(iVObject, lot, side, smartOrderCommand);
                _multilegSymbolParaList.Add(multiLegSym);
                
                base.TraceLogInfo("ProductType Setting");
                ClientExchangeProperty iVUserEx = this.GetUserExchangeProperty(base.GetIVInfo(multiLegSym.iVObject).IVInstrument).Clone();
                iVUserEx.ExchangeClientID = _Client;
                iVUserEx.KeyInfo1 = _ProductType;
                multiLegSym.iOrderCommand.SetUserExchangeProperty(iVUserEx);
            }

            base.TraceLogInfo(" Strategy loaded with leg:"+_multilegSymbolParaList.Count);
            // The shared timer callback is created here and OnStart builds the first timer from
            // it; the one-second one-time callback starts the stopped-mode spread publisher.
            _cb = new TimerCallback(callBackHandler);

            //runtime Value Publish in need
            OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(new OneTimeCallbackHandler(curruntValuePublisherInStoppedMode), null, OneTimeCallbackIntervalType.Seconds, 1);
        }

        /// <summary>
        /// Recomputes the published entry and exit spreads once a second while stopped,
        /// re-registering itself at the end of each pass. The chain ends when the strategy is no
        /// longer stopped, and also when any leg lacks a bid or ask, because that return comes
        /// before the re-registration.
        /// </summary>
        private void curruntValuePublisherInStoppedMode(long callbackID, object stateObject)
        {
            if (base.StrategyRunningMode == StrategyMode.Stopped)
            {               
                _arrList.Clear();
                foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
                {
                    _arrList.Add(mLeg.lot);
                    if (base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestBidPrice == 0 || base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestAskPrice == 0)
                    {
                        base.TraceLogInfo("Feed till 5th depth OR Touch line not available for all symbol ");
                        return;
                    }
                }

                int[] myList = this._arrList.ToArray();
                int n = myList.Length;
                // Weights are lot/hcf, which divide exactly because hcf divides every lot.
                // Example: lots 2 and 4 give hcf 2 and weights 1 and 2.
                int hcf = findGCD(myList, n);

                _currentValueEntry = 0;
                foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
                {
                    // Example: a Buy leg of weight 1 with ask 101 and a Sell leg of weight 2 with
                    // bid 50 give entry spread 101 - 100 = 1.
                    _currentValueEntry = mLeg.side == OrderSide.Buy ? _currentValueEntry + (base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestAskPrice * (mLeg.lot / hcf)) : _currentValueEntry - (base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestBidPrice * (mLeg.lot / hcf));
                }
                _currentValueExit = 0;
                foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
                {
                    // Same legs on the other touch: Buy bid 100 and Sell ask 50.5 give exit spread
                    // 100 - 101 = -1.
                    _currentValueExit = mLeg.side == OrderSide.Buy ? _currentValueExit + (base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestBidPrice * (mLeg.lot / hcf)) : _currentValueExit - (base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestAskPrice * (mLeg.lot / hcf));
                }
                OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(new OneTimeCallbackHandler(curruntValuePublisherInStoppedMode), null, OneTimeCallbackIntervalType.Seconds, 1);
            }
        }

        /// <summary>
        /// Handles cancellations and rejections of any leg's order. Only a price-range reject is
        /// retried automatically; all other rejects are logged and may alert or stop the strategy
        /// below.
        /// </summary>
        private void onCancelledExecution(SmartOrderOrderCancellationAcceptedEventArgs eventArgs)
        {
            if (eventArgs.OrderCommand.CurrentOrder == null)
            {
                base.TraceLogInfo(" Order rejected but currentOrder is Null ");
            }
            else
            {
                base.TraceLogInfo("Order Rejected Type: "+ eventArgs.OrderCommand.CurrentOrder.RejectType.ToString());
                base.TraceLogInfo(" Order Rejected Reason: "+ eventArgs.OrderCancelledEventArgs.CancelRejectReason);
                // The reject reason is matched as a literal substring, so any other wording sends
                // the order down the else path.
                if (eventArgs.OrderCancelledEventArgs.CancelRejectReason.Contains("The Price is out of the current execution range"))
                {
                    base.TraceLogInfo("ReAttempt Here for qty:" + eventArgs.OrderCommand.CurrentOrder.LeavesQuantity);
                    OrderSide side = eventArgs.OrderCommand.CurrentOrder.OrderSide;
                    OrderType typ = eventArgs.OrderCommand.CurrentOrder.OrderType;
                    int qty = eventArgs.OrderCommand.CurrentOrder.LeavesQuantity;
                    // Example: a Buy at 120.50 is resent at 120.45 and a Sell at 120.50 at 120.55,
                    // for LeavesQuantity rather than the original quantity, keeping side and order
                    // type.
                    double price = eventArgs.OrderCommand.CurrentOrder.OrderSide == OrderSide.Buy ? eventArgs.OrderCommand.CurrentOrder.OrderPrice-0.05 : eventArgs.OrderCommand.CurrentOrder.OrderPrice+0.05;
                    string err;
                    // Reset clears the command before the new order is set on it.
                    eventArgs.OrderCommand.Reset(out err);
                    eventArgs.OrderCommand.Set(true, side, typ, qty, price, 0);
                }
                else
                {
                    // Only Entry-tagged rejects act further: with _CompletedCycle at 0 an error
                    // alert is raised and the strategy keeps running, otherwise the strategy stops
                    // with instrument, reason and price in the message.
                    if(eventArgs.OrderCommand.CurrentOrder.OrderTag=="Entry")
                    {
                        if(_CompletedCycle==0)
                        {
                            base.RaiseAlert("Initial Entry rejected for: "+ eventArgs.OrderCommand.CurrentOrder.InstrumentName +" with reason "+ eventArgs.OrderCancelledEventArgs.CancelRejectReason+" at price "+ eventArgs.OrderCommand.CurrentOrder.OrderPrice.ToString(), AlertSeverity.Error, true);
                        }
                        else
                        {
                            base.StopWithReason("Auto Stop Reason:Entry rejected for: "+ eventArgs.OrderCommand.CurrentOrder.InstrumentName +" with reason "+ eventArgs.OrderCancelledEventArgs.CancelRejectReason+" at price "+ eventArgs.OrderCommand.CurrentOrder.OrderPrice.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Arms the start timer and restores saved levels. The timer is created disabled, the diffs
        /// in force are recorded for later parameter changes, levels are read from the per-instance
        /// settings, and only then is the timer set to fire.
        /// </summary>
        protected override bool OnStart(out string errorString)
        {
            errorString = string.Empty;
            base.TraceLogInfo("Strategy OnStart ");

            _strategystratendTimer = new Timer(this._cb, "StartTimeReached", Timeout.Infinite, Timeout.Infinite);
            _EntryDiff_withStrategy = _EntryDiff;
            _ExitDiff_withStrategy = _ExitDiff;
            // ParseExact with no date part yields today's date, so this is milliseconds from now
            // to today's start time, negative once that time has passed. Example: start 09:15:00
            // at 09:14:30 gives 30000.
            int diffTime = (int)(DateTime.ParseExact(_startTime, "HH:mm:ss", null).Subtract(DateTime.Now)).TotalMilliseconds;

            // Settings hold "entryLevel&exitLevel". A first run saves "0&0"; later runs parse both
            // numbers, and 0&0 makes the first running event seed the levels from StartPrice.
            if (this.GetStrategySettings(this.GetStrategyInstanceInfo().InstanceName) == null)
            {
                base.TraceLogInfo("No ReEntry Data Info");
                this.SaveStrategySettings(this.GetStrategyInstanceInfo().InstanceName, "0&0");
                
            }
            else
            {
                base.TraceLogInfo("Alredy reEntry data:"+this.GetStrategySettings(this.GetStrategyInstanceInfo().InstanceName));
                currentEntryLevel = double.Parse(((string)this.GetStrategySettings(this.GetStrategyInstanceInfo().InstanceName)).Split('&')[0]);
                currentExitLevel = double.Parse(((string)this.GetStrategySettings(this.GetStrategyInstanceInfo().InstanceName)).Split('&')[1]);
                base.TraceLogInfo(currentEntryLevel.ToString() + " <---Levels---> " + currentExitLevel.ToString());
            }

           
            // A start time already passed fires after 1 ms, so a strategy started mid-session
            // opens trading at once.
            if (diffTime < 0)
            {
                base.TraceLogInfo("Strategy start immidiate");
                _strategystratendTimer.Change(1, Timeout.Infinite);
            }
            else
            {
                base.TraceLogInfo("Strategy OnStart after " + (diffTime / 1000));
                _strategystratendTimer.Change(diffTime, Timeout.Infinite);
            }

            return true;
        }

        /// <summary>
        /// Dispatches on the timer state string, compared case-insensitively in the current
        /// culture: StartTimeReached opens trading, resets the commands and arms the end timer;
        /// EndTimeReached blocks trading and schedules FinalStop 30 seconds later; FinalStop stops
        /// the strategy; Profit and Loss square off with tags Exit and Loss and re-arm the end
        /// timer. Other or non-string states do nothing.
        /// </summary>
        private void callBackHandler(object obj)
        {
            base.TraceLogInfo(" In Call back ");
            if (obj != null)
            {
                if (obj is string)
                {
                    if (((string)obj).Equals("StartTimeReached", StringComparison.CurrentCultureIgnoreCase))
                    {
                        base.TraceLogInfo("StartTime reached ");
                        _noMoreTrades = false;
                        allReset();
                        setEndTimecallBack();
                    }
                    else if (((string)obj).Equals("EndTimeReached", StringComparison.CurrentCultureIgnoreCase))
                    {

                        base.TraceLogInfo("Strategy End time reached ");
                        _noMoreTrades = true;
                        // New trades are blocked at once; Stop itself runs only when the 30-second
                        // FinalStop timer fires.
                        _strategystratendTimer = new Timer(this._cb, "FinalStop", Timeout.Infinite, Timeout.Infinite);
                        _strategystratendTimer.Change(30000, Timeout.Infinite);
                    }
                    else if (((string)obj).Equals("FinalStop", StringComparison.CurrentCultureIgnoreCase))
                    {
                        base.TraceLogInfo("Reached for final stop");
                        base.Stop("EndTime Reached");
                    }
                    else if (((string)obj).Equals("Profit", StringComparison.CurrentCultureIgnoreCase))
                    {
                        base.TraceLogInfo("SqureOff Off Profit callback");
                        // Scheduled 4 seconds after the exit level was hit while the commands
                        // could not all be reset; re-arming the end timer afterwards keeps end
                        // time handled because the timer field was replaced.
                        SqrOffPosition("Exit");
                        setEndTimecallBack();
                    }
                    else if (((string)obj).Equals("Loss", StringComparison.CurrentCultureIgnoreCase))
                    {
                        base.TraceLogInfo("SqureOff Off Loss callback");
                        SqrOffPosition("Loss");
                        setEndTimecallBack();
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new timer for EndTimeReached from now to today's end time, or 1 ms if that
        /// time has already passed. Called at start time and after the delayed Profit and Loss
        /// square-offs.
        /// </summary>
        private void setEndTimecallBack()
        {
            _strategystratendTimer = new Timer(this._cb, "EndTimeReached", Timeout.Infinite, Timeout.Infinite);
            // Example: end 15:25:00 at 15:20:00 gives 300000 ms.
            int diffTime = (int)(DateTime.ParseExact(_endTime, "HH:mm:ss", null).Subtract(DateTime.Now)).TotalMilliseconds;
            if (diffTime < 0)
            {
                base.TraceLogInfo("Strategy End immidiate");
                _strategystratendTimer.Change(1, Timeout.Infinite);
            }
            else
            {
                base.TraceLogInfo("Strategy End after " + diffTime);
                _strategystratendTimer.Change(diffTime, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Sums MTM and builds both spreads, which are published even while stopped. When running
        /// it then, in order, seeds unset levels, handles replace-pending and rejected orders,
        /// honours the no-more-trades gate, checks profit and loss limits, tests the exit level
        /// while a position is open, trails the entry level while flat, and finally tests the entry
        /// level. Each stage that acts returns, so later stages wait for the next event.
        /// </summary>
        protected override void OnMarketDataEvent(StrategyMarketDataEventArgs eventArgs)
        {
            double PL = 0;
            // _arrList is shared with the stopped-mode publisher and cleared on each pass, so it
            // holds only this pass's lots in leg order.
            _arrList.Clear();
            foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
            {
                PL = PL + base.GetIVInfo(mLeg.iVObject).RealizedMTM + base.GetIVInfo(mLeg.iVObject).UnrealizedMTM;
                _arrList.Add(mLeg.lot);
                // Returns before any trading logic if any leg's touch has a zero bid or ask, so
                // decisions are made only when every leg is priced.
                if (base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestBidPrice == 0 || base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestAskPrice == 0)
                {
                    base.TraceLogInfo("Feed Touch line not available for all symbol ");
                    return;
                }
            }

            int[] myList = this._arrList.ToArray();
            int n = myList.Length;
            // findGCD needs at least one leg. Example: lots 3, 6 and 9 give 3 and weights 1, 2 and
            // 3.
            int hcf = findGCD(myList, n);
            _currentValueEntry = 0;
            foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
            {
                _currentValueEntry = mLeg.side == OrderSide.Buy ? _currentValueEntry + (base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestAskPrice * (mLeg.lot / hcf)) : _currentValueEntry - (base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestBidPrice * (mLeg.lot / hcf));
            }

            // A StartPrice of 0 is replaced by the first complete entry spread, even while
            // stopped, and the host is flagged to show the new parameter value.
            if (_StartPrice == 0)
            {
                _StartPrice = _currentValueEntry;
                base.TraceLogInfo("Setting current price as Strart Price");
                base.RequiredToNotifyInputParameterChanged = true;
            }


            _currentValueExit = 0;
            foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
            {
                _currentValueExit = mLeg.side == OrderSide.Buy ? _currentValueExit + (base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestBidPrice * (mLeg.lot / hcf)) : _currentValueExit - (base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestAskPrice * (mLeg.lot / hcf));
            }
            // While stopped only the spreads are refreshed and nothing below runs.
            if (base.StrategyRunningMode == StrategyMode.Stopped)
            {
                
            }
            else
            {
                try
                {
                    //setting levels 1st Time
                    if (currentEntryLevel == 0 && currentExitLevel == 0)
                    {
                        // Example: StartPrice 12 and ExitDiff 10 give entry level 12 and exit
                        // level 2.
                        currentEntryLevel = _StartPrice;
                        currentExitLevel = currentEntryLevel - _ExitDiff;
                        base.TraceLogInfo(currentEntryLevel.ToString() + " <---Levels set 1st Time---> " + currentExitLevel.ToString());
                    }
                    //while running repricing logic 
                    bool foundRejectedPrice = false;
                    // Orders in a pending-replace state are re-sent on every event at the current
                    // touch, Sell at the bid and Buy at the ask, keeping their side, type and
                    // quantity.
                    foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
                    {
                        if (mLeg.iOrderCommand.CurrentOrder != null)
                        {
                            if (mLeg.iOrderCommand.CurrentOrder.OrderStatus == OrderStatus.PendingUpdateReplace || mLeg.iOrderCommand.CurrentOrder.OrderStatus == OrderStatus.PendingReplace || mLeg.iOrderCommand.CurrentOrder.OrderStatus == OrderStatus.PendingCancelReplace)
                            {
                                mLeg.iOrderCommand.Set(true, mLeg.iOrderCommand.CurrentOrder.OrderSide, mLeg.iOrderCommand.CurrentOrder.OrderType, mLeg.iOrderCommand.CurrentOrder.OrderQuantity, mLeg.iOrderCommand.CurrentOrder.OrderSide == OrderSide.Sell ? base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetBidPriceAt(0) : base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetAskPriceAt(0), 0);
                            }
                            else if (mLeg.iOrderCommand.CurrentOrder.OrderStatus == OrderStatus.Rejected)
                            {
                                // All legs are scanned before acting on a reject, so every pending
                                // replace is still repriced on this event.
                                foundRejectedPrice = true;
                                base.TraceLogInfo(base.GetIVInfo(mLeg.iVObject).InstrumentName + " Found rejected order of price: " + mLeg.iOrderCommand.CurrentOrder.OrderPrice);
                            }
                        }
                    }
                    // On a rejected leg trading stops and the strategy unwinds: each leg whose
                    // current order is Filled and not already a Reversal gets an opposite order
                    // for the same quantity at the touch. The Reversal tag keeps a filled reversal
                    // from being reversed again on later events while the rejected leg remains.
                    if (foundRejectedPrice)
                    {
                        _noMoreTrades = true;
                        foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
                        {
                            //Create Reversal opposite Order for Filled order
                            if (mLeg.iOrderCommand.CurrentOrder != null && mLeg.iOrderCommand.CurrentOrder.OrderStatus == OrderStatus.Filled && mLeg.iOrderCommand.CurrentOrder.OrderTag != "Reversal")
                            {
                                OrderSide side = mLeg.iOrderCommand.CurrentOrder.OrderSide == OrderSide.Buy ? OrderSide.Sell : OrderSide.Buy;
                                OrderType typ = mLeg.iOrderCommand.CurrentOrder.OrderType;
                                int qty = mLeg.iOrderCommand.CurrentOrder.OrderQuantity;
                                string err;
                                // Reset, tag, then Set, in this order, so the new order carries
                                // the Reversal tag.
                                mLeg.iOrderCommand.Reset(out err);
                                mLeg.iOrderCommand.SetOrderTag("Reversal");
                                mLeg.iOrderCommand.Set(true, side, typ, qty, side == OrderSide.Sell ? base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetBidPriceAt(0) : base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetAskPriceAt(0), 0);
                                base.TraceLogInfo("Reversing Order for " + base.GetIVInfo(mLeg.iVObject).InstrumentName);
                            }
                        }
                        return;
                    }
                    //stop abide total condition
                    if (_noMoreTrades)
                    {
                        // Trading is closed before start time, after end time, after square-offs
                        // and after rejections; only the repricing above still runs.
                        return;
                    }
                    //Max Profit and Max Loss entry
                    if (PL > _MaxProfit || PL < _MaxLoss * -1)
                    {
                        // Example: with MaxProfit 10 and MaxLoss 10, PL 10.5 or -10.5 triggers the
                        // exit; exactly 10 or -10 does not.
                        base.TraceLogInfo("Max PL Reached As current PL is: "+PL);
                        SqrOffPosition("Exit");
                        _noMoreTrades = true;
                        return;
                    }

                    // Evaluated once per event and used by both the exit and trailing checks.
                    bool allPositionIsZero = isAllPositionZero();

                    //exit Logic                    
                    if (!allPositionIsZero)
                    {
                        // Exit applies only while a position is open. Example: exit level 90 and
                        // exit spread 89.5 trigger it.
                        if (currentExitLevel >= _currentValueExit)
                        {
                                base.TraceLogInfo("CalCulated ExitValue:"+ _currentValueExit);
                                foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
                                {
                                    base.TraceLogInfo(base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestAskPrice + " <--Ask First Depth Bid--> " + base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestBidPrice);
                                    base.TraceLogInfo(base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetAskPriceAt(0) + " <--Ask Last Depth Bid--> " + base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetBidPriceAt(0));
                                }

                                base.TraceLogInfo("Bwlow Exit Level");
                                _noMoreTrades = true;
                                _canMakeEntry = false;
                                // If every command resets, the legs are squared off now with tag
                                // SqrOff and CycleContinue turned off, so the SqrOff fill handler
                                // schedules the final stop instead of a new cycle. If any reset
                                // fails, Set(false, ...) is called on each leg that has an order
                                // and a Profit square-off is scheduled 4 seconds later.
                                if (allReset())
                                {
                                    //event to SqrOff on Complte Reset without more new order
                                    _CycleContinue = false;
                                    SqrOffPosition("SqrOff");
                                }
                                else
                                {
                                    foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
                                    {
                                        if (mLeg.iOrderCommand.CurrentOrder != null)
                                        {
                                            mLeg.iOrderCommand.Set(false, 0, OrderType.Limit, 0, 0, 0);
                                        }
                                    }
                                    _strategystratendTimer = new Timer(this._cb, "Profit", Timeout.Infinite, Timeout.Infinite);
                                    _strategystratendTimer.Change(4000, Timeout.Infinite);
                                    base.TraceLogInfo("call back after 4 sec");
                                }
                            return;
                        }
                    }
                    
                    //entry trailing on closed position
                    if (_EntryTrailing && allPositionIsZero)
                    {
                        // Example: entry level 100, EntryDiff 5 and entry spread 94, which is
                        // below 95, move entry to 105 and exit to 105 - ExitDiff. The check runs
                        // on every event, so the level moves again while the condition still
                        // holds.
                        if (_currentValueEntry < (currentEntryLevel - _EntryDiff))
                        {
                            currentEntryLevel = currentEntryLevel + _EntryDiff;
                            currentExitLevel = currentEntryLevel - _ExitDiff;
                            base.TraceLogInfo("Trailing to: "+currentEntryLevel);
                            base.TraceLogInfo("New Exit level : "+ currentExitLevel);
                        }
                    }

                    //Entry level 
                    if (_canMakeEntry)
                    {
                        // Example: entry level 105 and entry spread 105.2 trigger an entry.
                        if (currentEntryLevel <= _currentValueEntry)
                        {
                                base.TraceLogInfo("CalCulated EntryValue:" +_currentValueEntry);
                                foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
                                {
                                base.TraceLogInfo(base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestAskPrice + " <--Ask First Depth Bid--> " + base.GetIVInfo(mLeg.iVObject).MarketDataContainer.BestBidPrice);
                                base.TraceLogInfo(base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetAskPriceAt(0) + " <--Ask Last Depth Bid--> " + base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetBidPriceAt(0));
                            }
                            // Cleared before any order goes out so later events cannot place a
                            // second entry; the full-fill handler sets it again.
                            _canMakeEntry = false;
                            // Example: with Cycle 1 the first entry makes _CompletedCycle 1, and
                            // the next trigger squares off instead of entering.
                            if (_CompletedCycle >= _Cycle)
                            {
                                _noMoreTrades = true;
                                SqrOffPosition("SqrOff");
                                return;
                            }
                            _CompletedCycle++;
                            base.TraceLogInfo("Cycle " + _CompletedCycle);
                            //run entry loop
                            foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
                            {
                                base.TraceLogInfo("Pacing Entry Order for " + mLeg.iVObject.Name);
                                mLeg.iOrderCommand.SetOrderTag("Entry");
                                // Quantity is lot times the instrument lot size. Entry orders are
                                // limits at the near touch, Buy at the bid and Sell at the ask,
                                // and the tag is set before Set so their fills come back as Entry.
                                mLeg.iOrderCommand.Set(true, mLeg.side, OrderType.Limit, mLeg.lot * base.GetIVInfo(mLeg.iVObject).LotSize, mLeg.side == OrderSide.Buy ? base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetBidPriceAt(0) : base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetAskPriceAt(0), 0);
                                base.TraceLogInfo("Side:" + mLeg.side);
                                base.TraceLogInfo("Price:" + (mLeg.side == OrderSide.Buy ? base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetBidPriceAt(0) : base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetAskPriceAt(0)));
                            }
                        }
                    }

                }
                catch (Exception exc)
                {
                    // Exceptions in the trading stages are logged with the stack trace only and
                    // this event is dropped; the next event runs the stages again.
                    TraceLogError(string.Format("OnMarketDataEvent. Reason : {0}", exc.StackTrace));
                }
            }
        }
        
        /// <summary>
        /// Debounces trade reports: each report unregisters the pending callback and schedules a
        /// new one 100 ms out with its own arguments, so a burst of fills is handled once, from the
        /// last report.
        /// </summary>
        private void onFilledPartiallyFilledExecution(SmartOrderTradedEventArgs eventArgs)
        {
            if (_CallBackIDExecutionReport != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_CallBackIDExecutionReport);
            }
            _CallBackIDExecutionReport = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(new OneTimeCallbackHandler(onExecutionReportHandler), eventArgs, OneTimeCallbackIntervalType.Milliseconds, 100);
            base.TraceLogInfo("*** onExecutionReport id***" + _CallBackIDExecutionReport.ToString());
        }        

        /// <summary>
        /// Acts only when the reported order has no quantity left. Entry fills wait until every
        /// leg's current order is Filled, then step both levels and reset the commands for the next
        /// entry; any other tag is treated as an exit.
        /// </summary>
        private void onExecutionReportHandler(long callbackID, object stateObject)
        {
            SmartOrderTradedEventArgs smartOrderFilledArg = (SmartOrderTradedEventArgs)stateObject;
            if (smartOrderFilledArg.OrderCommand.CurrentOrder != null)
            {
                if (smartOrderFilledArg.OrderCommand.CurrentOrder.LeavesQuantity == 0)
                {

                    if (smartOrderFilledArg.OrderCommand.CurrentOrder.OrderTag == "Entry")
                    {
                        base.TraceLogInfo("Its Entry Order Filled");
                        bool allFilled = true;
                        // A leg with no current order counts as not filled, so an entry completes
                        // only when every leg has a filled order.
                        foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
                        {
                            if (mLeg.iOrderCommand.CurrentOrder == null)
                            {
                                allFilled = false;
                                break;
                            }
                            if (mLeg.iOrderCommand.CurrentOrder.OrderStatus.Equals(OrderStatus.Filled))
                            {
                                allFilled = true;
                            }
                            else
                            {
                                allFilled = false;
                                break;
                            }
                        }
                        if (allFilled)
                        {
                            //set new level
                            base.TraceLogInfo("Resetting for ReEntry");
                            // Exit is taken from the entry level before it steps up. Example:
                            // entry 100, EntryDiff 5 and ExitDiff 10 give exit 90 and next entry
                            // 105.
                            currentExitLevel = currentEntryLevel - _ExitDiff;
                            currentEntryLevel = currentEntryLevel + _EntryDiff;
                            base.TraceLogInfo(currentEntryLevel.ToString() + " <---Levels---> " + currentExitLevel.ToString());
                            //position Reset
                            bool resetResult = allReset();
                            // Entry is re-enabled only if every command reset; otherwise
                            // _canMakeEntry stays false.
                            if (resetResult)
                            {
                                _canMakeEntry = true;
                            }
                            else
                            {
                                base.TraceLogInfo("All not reset");
                            }
                        }
                        else
                        {
                            base.TraceLogInfo("allFilled: " + allFilled);
                        }
                    }
                    else
                    {
                        base.TraceLogInfo("Its Exit order Filled");
                        string exitType = smartOrderFilledArg.OrderCommand.CurrentOrder.OrderTag;
                        bool allFilled = true;
                        // Unlike the entry check, legs with no current order are skipped here, so
                        // only legs that placed an order must be Filled.
                        foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
                        {
                            if (mLeg.iOrderCommand.CurrentOrder != null)
                            {
                                if (!(mLeg.iOrderCommand.CurrentOrder.OrderStatus.Equals(OrderStatus.Filled)))
                                {
                                    allFilled = false;
                                    break;
                                }
                            }
                        }

                        // Tags other than Exit and SqrOff, such as Loss or Reversal, reach no
                        // branch below, so their fills change no levels or flags.
                        if (allFilled)
                        {
                            bool allPositionIsZero =isAllPositionZero();
                            base.TraceLogInfo("allPositionZero:" + allPositionIsZero);
                            if (allPositionIsZero)
                            {
                                // Exit-tagged fills, from the profit/loss limit or the delayed
                                // Profit callback, restart trading with levels rebuilt from the
                                // exit level. Example: exit 90, ExitDiff 10 and EntryDiff 5 give
                                // entry 80 and exit 95.
                                if (exitType == "Exit")
                                {
                                    currentEntryLevel = currentExitLevel - _ExitDiff;
                                    currentExitLevel = currentExitLevel + _EntryDiff;
                                    base.TraceLogInfo(currentEntryLevel.ToString() + " <---Levels---> " + currentExitLevel.ToString());
                                    _canMakeEntry = true;
                                    _noMoreTrades = false;
                                    bool resetResult = allReset();
                                    base.TraceLogInfo("All Reset:" + resetResult);
                                }
                                else if (exitType == "SqrOff")
                                {
                                    // After a flat square-off, trading restarts with a fresh cycle
                                    // count only when CycleContinue is set and the cycle limit was
                                    // reached; otherwise the strategy stops 30 seconds later
                                    // through FinalStop.
                                    if (_CycleContinue && (_CompletedCycle >= _Cycle))
                                    {
                                        // Same stepping as a full entry fill. Example: entry 100
                                        // with EntryDiff 5 and ExitDiff 10 gives exit 90 and entry
                                        // 105.
                                        currentExitLevel = currentEntryLevel - _ExitDiff;
                                        currentEntryLevel = currentEntryLevel + _EntryDiff;
                                        base.TraceLogInfo(currentEntryLevel.ToString() + " <---Levels---> " + currentExitLevel.ToString());
                                        _CompletedCycle = 0;
                                        _canMakeEntry = true;
                                        _noMoreTrades = false;
                                        bool resetResult = allReset();
                                        base.TraceLogInfo("All Reset:" + resetResult);
                                    }
                                    else
                                    {
                                        _strategystratendTimer = new Timer(this._cb, "FinalStop", Timeout.Infinite, Timeout.Infinite);
                                        _strategystratendTimer.Change(30000, Timeout.Infinite);
                                    }
                                }
                            }
                            else
                            {
                                // Legs still hold positions: an Exit fill restarts exactly as in
                                // the flat case, while a SqrOff fill sends another square-off for
                                // whatever remains.
                                if (exitType == "Exit")
                                {
                                    currentEntryLevel = currentExitLevel - _ExitDiff;
                                    currentExitLevel = currentExitLevel + _EntryDiff;
                                    base.TraceLogInfo(currentEntryLevel.ToString() + " <---Levels---> " + currentExitLevel.ToString());
                                    _canMakeEntry = true;
                                    _noMoreTrades = false;
                                    bool resetResult = allReset();
                                    base.TraceLogInfo("All Reset:" + resetResult);
                                }
                                else if (exitType == "SqrOff")
                                {
                                    SqrOffPosition("SqrOff");
                                }
                            }
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Resets every leg's order command in leg order and stops at the first failure, returning
        /// false and leaving later legs untouched. An empty leg list returns true.
        /// </summary>
        private bool allReset()
        {
            bool allSymbolReset = true;
            string errorMsg;
            foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
            {
                allSymbolReset = mLeg.iOrderCommand.Reset(out errorMsg);
                if (!allSymbolReset)
                {
                    base.TraceLogInfo("Not Reset reason:" + errorMsg);
                    return allSymbolReset;
                }
            }
            return allSymbolReset;
        }

        /// <summary>
        /// True when every leg's net position is 0, and also for an empty leg list.
        /// </summary>
        private bool isAllPositionZero()
        {
            foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
            {
                if (base.GetInstrumentStatistics(mLeg.iVObject).NetPosition != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Closes each leg's net position with a limit order at the touch, tagged with orderTag. A
        /// leg whose command cannot be reset is skipped, except that an Open State error on an
        /// order still pending new or replace re-sends that order at the touch. Returns the error
        /// text from the last Reset call, or NoPosition if no leg ran.
        /// </summary>
        private string SqrOffPosition(string orderTag)
        {
            base.TraceLogInfo("orderTag:"+orderTag);
            string err = "NoPosition";
            foreach (MultilegSymbolParameters mLeg in _multilegSymbolParaList)
            {                
                base.TraceLogInfo(orderTag+" Exit placing for:" + mLeg.iVObject.Name);
                if (!mLeg.iOrderCommand.Reset(out err))
                {
                    base.TraceLogInfo(mLeg.iVObject.Name+" Reset err:" + err);
                    // Only the Open State error gets special handling; if it comes with no current
                    // order, the leg falls through to the position check below.
                    if (err.Contains("Open State"))
                    {
                        base.TraceLogInfo("Agress Open State");
                        if (mLeg.iOrderCommand.CurrentOrder != null)
                        {
                            // The price is picked from the leg's configured side, Sell at the bid
                            // and Buy at the ask, while the order keeps its own side, type and
                            // quantity.
                            if (mLeg.iOrderCommand.CurrentOrder.OrderStatus == OrderStatus.PendingUpdateReplace || mLeg.iOrderCommand.CurrentOrder.OrderStatus == OrderStatus.PendingNew || mLeg.iOrderCommand.CurrentOrder.OrderStatus == OrderStatus.PendingReplace || mLeg.iOrderCommand.CurrentOrder.OrderStatus == OrderStatus.PendingCancelReplace)
                            {
                                //Modify it
                                base.TraceLogInfo("Agress: Modify");
                                mLeg.iOrderCommand.Set(true, mLeg.iOrderCommand.CurrentOrder.OrderSide, mLeg.iOrderCommand.CurrentOrder.OrderType, mLeg.iOrderCommand.CurrentOrder.OrderQuantity, mLeg.side == OrderSide.Sell ? base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetBidPriceAt(0) : base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetAskPriceAt(0), 0);
                            }
                            else
                            {
                                base.TraceLogInfo("Agress Open State");
                            }
                            continue;
                        }

                    }
                    else
                    {
                        continue;
                    }
                }
                // Legs already flat get no order. Example: a net position of -150 places a Buy
                // limit for 150 at the ask.
                if (base.GetInstrumentStatistics(mLeg.iVObject).NetPosition != 0)
                {
                    base.TraceLogInfo("net Position:"+ base.GetInstrumentStatistics(mLeg.iVObject).NetPosition);
                    mLeg.iOrderCommand.SetOrderTag(orderTag);
                    // The closing side follows the sign of the net position: long sells at the
                    // bid, short buys at the ask. The quantity is the absolute net position.
                    mLeg.iOrderCommand.Set(true, base.GetInstrumentStatistics(mLeg.iVObject).NetPosition > 0 ? OrderSide.Sell : OrderSide.Buy, OrderType.Limit, (int)Math.Abs(base.GetInstrumentStatistics(mLeg.iVObject).NetPosition), base.GetInstrumentStatistics(mLeg.iVObject).NetPosition > 0 ? base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetBidPriceAt(0) : base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetAskPriceAt(0), 0);
                    base.TraceLogInfo("Qty in Set:"+ (int)Math.Abs(base.GetInstrumentStatistics(mLeg.iVObject).NetPosition));
                    base.TraceLogInfo("Price in Set:"+ (base.GetInstrumentStatistics(mLeg.iVObject).NetPosition > 0 ? base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetBidPriceAt(0) : base.GetIVInfo(mLeg.iVObject).MarketDataContainer.GetAskPriceAt(0)));
                }
            }
            return err;
        }

        /// <summary>
        /// Saves the levels only while some leg still holds a position, so a flat stop saves
        /// 0&amp;0 and the next start reseeds from StartPrice. It then cancels all open orders and
        /// blocks trading.
        /// </summary>
        protected override void OnStopping()
        {
            //Save Levels
            if (!isAllPositionZero())
            {
                this.SaveStrategySettings(this.GetStrategyInstanceInfo().InstanceName, (currentEntryLevel).ToString()+"&" +(currentExitLevel).ToString());
                base.TraceLogInfo("Level Saved on Stop: "+this.GetStrategySettings(this.GetStrategyInstanceInfo().InstanceName));
            }
            else
            {
                this.SaveStrategySettings(this.GetStrategyInstanceInfo().InstanceName, (0).ToString() + "&" + (0).ToString());
                base.TraceLogInfo("Level Saved on Stop: " + this.GetStrategySettings(this.GetStrategyInstanceInfo().InstanceName));
            }
            string Error = string.Empty;
            base.CancelAllOpenOrders(0, ref Error);
            _noMoreTrades = true;
        }

        //GCD
        private static int gcd(int a, int b)
        {
            // Euclid's algorithm. Example: gcd(4, 6) calls gcd(2, 4), then gcd(0, 2), which
            // returns 2; gcd(0, 0) returns 0.
            if (a == 0)
                return b;
            return gcd(b % a, a);
        }

        // Function to find gcd of array of 
        // numbers 
        private static int findGCD(int[] arr, int n)
        {
            // Folds gcd over the first n lots and needs n of at least 1 and no more than
            // arr.Length. Example: lots 4, 6 and 9 give 2 after the second lot and 1 after the
            // third.
            int result = arr[0];
            for (int i = 1; i < n; i++)
            {
                result = gcd(arr[i], result);

                // Stops early at 1, since no larger common divisor can follow.
                if (result == 1)
                {
                    return 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Per-leg state built in OnInitialize: the registered instrument handle, the multiplied
        /// lot count, the configured side, and the order command that places every order for this
        /// leg.
        /// </summary>
        private class MultilegSymbolParameters
        {
            public IVObject iVObject { get; set; }
            public int lot { get; set; }
            public OrderSide side { get; set; }
            public IOrderCommand iOrderCommand { get; set; }
            public MultilegSymbolParameters(IVObject iVObject, int lot, OrderSide side, IOrderCommand iOrderCommand)
            {
                this.iVObject = iVObject;
                this.iOrderCommand = iOrderCommand;
                this.side = side;
                this.lot = lot;
            }
        }
    }
}
