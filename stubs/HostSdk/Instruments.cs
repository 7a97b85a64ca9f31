// Stand-in for the host platform's instrument master (QX.Base.Common.InstrumentInfo).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using QX.Common.Lib;

namespace QX.Base.Common.InstrumentInfo
{
    public class Instrument
    {
        public long InstrumentID { get; set; }
        /// <summary>The exchange's id of the instrument: the stand-in's instrument master uses one id for both.</summary>
        public long ExchangeInstrumentID => InstrumentID;
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description => DisplayName;
        public ExchangeSegment ExchangeSegment { get; set; }
        public InstrumentType InstrumentType { get; set; }
        public int LotSize { get; set; } = 1;
        public double TickSize { get; set; } = 0.05;
        /// <summary>The decimals of a price of this instrument (those of its tick size).</summary>
        public int DecimalDisplace => Math.Max(0, TickSize.ToString("0.########", CultureInfo.InvariantCulture).SkipWhile(c => c != '.').Count() - 1);

        public override string ToString() => DisplayName;
    }

    public class Equity : Instrument { }

    public class Futures : Instrument
    {
        public DateTime ContractExpiration { get; set; }
        public string ContractExpirationString => ContractExpiration.ToString("ddMMMyyyy", CultureInfo.InvariantCulture);
        public int RemainingExpiryDays => (int)(ContractExpiration.Date - DateTime.Today).TotalDays;
    }

    public class Options : Futures
    {
        public OptionType OptionType { get; set; }
        public double StrikePrice { get; set; }
    }

    /// <summary>The instruments of one kind that a search found.</summary>
    public class InstrumentSearchResult<T> where T : Instrument
    {
        public T[] AvailableInstrument { get; }
        public InstrumentSearchResult(IEnumerable<T> found) { AvailableInstrument = found.ToArray(); }
    }

    public class TypedInstrumentContainer<T> where T : Instrument
    {
        private readonly List<T> _items = new List<T>();
        public T[] AvailableInstrument => _items.ToArray();
        public void Add(T instrument) => _items.Add(instrument);
        public InstrumentSearchResult<T> Find(Func<T, bool> predicate) => new InstrumentSearchResult<T>(_items.Where(predicate));
    }
}
