// Stand-in for the host platform's client repository (CYTEVIO.Blitz.ClientRepository): instrument master,
// clients, the connected user and market data, loaded from stubs/data.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using QX.Base.Common.InstrumentInfo;
using QX.Common.Lib;

namespace CYTEVIO.Blitz.ClientRepository
{
    public class ClientRepositoryManager
    {
        private static readonly Lazy<ClientRepositoryManager> _instance = new Lazy<ClientRepositoryManager>(() => new ClientRepositoryManager(HostStandIn.HostEnvironment.DataDirectory));
        public static ClientRepositoryManager Instance => _instance.Value;

        public InstrumentContainer InstrumentContainer { get; }
        public ConnectedUserInfo ConnectedUserInfo { get; }
        public MarketDataProcessor MarketDataProcessor { get; }
        public ClientCollection Clients { get; } = new ClientCollection(Path.Combine(HostStandIn.HostEnvironment.DataDirectory, "clients.csv"));
        public StrategyCollection Strategies { get; } = new StrategyCollection();
        /// <summary>The server's settings: the exchange segments it loads are those of the instrument master.</summary>
        public ServerApplicationSettings SeverApplicationSettings => _serverApplicationSettings ?? (_serverApplicationSettings = new ServerApplicationSettings(InstrumentContainer.AvailableInstrument.Select(i => i.ExchangeSegment).Distinct()));
        private ServerApplicationSettings _serverApplicationSettings;

        private ClientRepositoryManager(string dataDirectory)
        {
            InstrumentContainer = InstrumentContainer.Load(Path.Combine(dataDirectory, "instruments.csv"));
            ConnectedUserInfo = ConnectedUserInfo.Load(Path.Combine(dataDirectory, "clients.csv"));
            MarketDataProcessor = new MarketDataProcessor(InstrumentContainer);
        }
    }

    public class ConnectedUserInfo
    {
        public string UserID { get; set; } = "user1";
        public string[] AssignedClients { get; set; } = new string[0];
        /// <summary>The segments the user may trade; null: every segment.</summary>
        public ExchangeSegment[] AllowedExchangeSegments { get; set; }

        public bool IsExchangeSegmentAllowed(ExchangeSegment exchangeSegment) => AllowedExchangeSegments == null || AllowedExchangeSegments.Contains(exchangeSegment);

        internal static ConnectedUserInfo Load(string file)
        {
            var clients = File.ReadAllLines(file).Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.Split(',')[0].Trim()).ToArray();
            return new ConnectedUserInfo { AssignedClients = clients };
        }
    }

    public class InstrumentContainer
    {
        public TypedInstrumentContainer<Equity> EquityInstrumentContainer { get; } = new TypedInstrumentContainer<Equity>();
        public TypedInstrumentContainer<Futures> FutureInstrumentContainer { get; } = new TypedInstrumentContainer<Futures>();
        public TypedInstrumentContainer<Options> OptionsInstrumentContainer { get; } = new TypedInstrumentContainer<Options>();
        private readonly Dictionary<long, Instrument> _byId = new Dictionary<long, Instrument>();
        private readonly Dictionary<long, double> _initialPrices = new Dictionary<long, double>();

        public Instrument[] AvailableInstrument => _byId.Values.ToArray();

        public Instrument GetInstrumentFromID(long instrumentID) => _byId.TryGetValue(instrumentID, out var i) ? i : null;

        internal double InitialPrice(long instrumentID) => _initialPrices.TryGetValue(instrumentID, out var p) ? p : 0;

        /// <summary>CSV: InstrumentID,ExchangeSegment,InstrumentType,Name,Expiry(yyyy-MM-dd),OptionType,Strike,LotSize,TickSize,LastPrice</summary>
        internal static InstrumentContainer Load(string file)
        {
            var container = new InstrumentContainer();
            foreach (string line in File.ReadAllLines(file).Skip(1))
            {
                string[] f = line.Split(',');
                if (f.Length < 10) continue;
                var type = (InstrumentType)Enum.Parse(typeof(InstrumentType), f[2]);
                Instrument instrument;
                if (type == InstrumentType.Equity) instrument = new Equity();
                else if (type == InstrumentType.Futures) instrument = new Futures();
                else if (type == InstrumentType.FUTURECURRENCY) instrument = new Futures();
                else instrument = new Options { OptionType = (OptionType)Enum.Parse(typeof(OptionType), f[5]), StrikePrice = double.Parse(f[6], CultureInfo.InvariantCulture) };
                if (instrument is Futures future) future.ContractExpiration = DateTime.ParseExact(f[4], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                instrument.InstrumentID = long.Parse(f[0]);
                instrument.ExchangeSegment = (ExchangeSegment)Enum.Parse(typeof(ExchangeSegment), f[1]);
                instrument.InstrumentType = type;
                instrument.Name = f[3];
                instrument.LotSize = int.Parse(f[7]);
                instrument.TickSize = double.Parse(f[8], CultureInfo.InvariantCulture);
                instrument.DisplayName = instrument is Options o ? $"{o.Name} {o.ContractExpirationString} {o.OptionType} {o.StrikePrice}"
                    : instrument is Futures fu ? $"{fu.Name} {fu.ContractExpirationString}" : instrument.Name;
                container._byId[instrument.InstrumentID] = instrument;
                container._initialPrices[instrument.InstrumentID] = double.Parse(f[9], CultureInfo.InvariantCulture);
                if (instrument is Options op) container.OptionsInstrumentContainer.Add(op);
                else if (instrument is Futures fut) container.FutureInstrumentContainer.Add(fut);
                else container.EquityInstrumentContainer.Add((Equity)instrument);
            }
            return container;
        }
    }

    /// <summary>The latest quote of one instrument.</summary>
    public class MarketDataContainer
        : IClientMarketDataContainer
    {
        public long InstrumentID { get; internal set; }
        public double LastPrice { get; internal set; }
        public double BestBidPrice { get; internal set; }
        public double BestAskPrice { get; internal set; }
        /// <summary>Price at a depth of the book; the stand-in quotes only the touch (depth 0).</summary>
        public double GetBidPriceAt(int depth) => depth == 0 ? BestBidPrice : 0;
        public double GetAskPriceAt(int depth) => depth == 0 ? BestAskPrice : 0;
    }

    /// <summary>Quotes of the instruments: they start at the instrument master's price (0 = no tick yet), are set by the shell or a test, and reach every subscriber.</summary>
    public class MarketDataProcessor
    {
        private readonly InstrumentContainer _instruments;
        private readonly ConcurrentDictionary<long, MarketDataContainer> _quotes = new ConcurrentDictionary<long, MarketDataContainer>();
        private readonly ConcurrentDictionary<string, Tuple<Instrument, Action<MarketDataContainer>>> _subscriptions = new ConcurrentDictionary<string, Tuple<Instrument, Action<MarketDataContainer>>>();

        /// <summary>Raised after a quote changes.</summary>
        public event Action<MarketDataContainer> QuoteChanged;

        internal MarketDataProcessor(InstrumentContainer instruments) { _instruments = instruments; }

        public void Subscribe(Instrument instrument, string subscriptionKey, Action<MarketDataContainer> onQuote = null)
        {
            _subscriptions[subscriptionKey] = Tuple.Create(instrument, onQuote);
        }

        public void Unsubscribe(string subscriptionKey) => _subscriptions.TryRemove(subscriptionKey, out var removed);

        public bool IsSubscribed(long instrumentID) => _subscriptions.Values.Any(s => s.Item1.InstrumentID == instrumentID);

        public MarketDataContainer GetMarketDataContainer(long instrumentID) => _quotes.GetOrAdd(instrumentID, id =>
        {
            double price = _instruments.InitialPrice(id);
            return new MarketDataContainer { InstrumentID = id, LastPrice = price, BestBidPrice = price, BestAskPrice = price };
        });

        /// <summary>Sets an instrument's quote (the shell's quote box and the tests call this).</summary>
        public void SetQuote(long instrumentID, double lastPrice, double bid = 0, double ask = 0)
        {
            MarketDataContainer quote = GetMarketDataContainer(instrumentID);
            quote.LastPrice = lastPrice;
            quote.BestBidPrice = bid == 0 ? lastPrice : bid;
            quote.BestAskPrice = ask == 0 ? lastPrice : ask;
            foreach (var subscription in _subscriptions.Values.Where(s => s.Item1.InstrumentID == instrumentID))
                subscription.Item2?.Invoke(quote);
            QuoteChanged?.Invoke(quote);
        }
    }
}
