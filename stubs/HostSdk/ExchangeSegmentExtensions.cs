// Stand-in for the host platform: which instrument types an exchange segment trades (the newer host version's
// ExchangeSegment.GetSupportedInstrumentTypes). The result combines the types' values as flags, as the plugins test it with HasFlag.
using QX.Common.Lib;

namespace CYTEVIO.Common.Lib
{
    public static class ExchangeSegmentExtensions
    {
        public static InstrumentType GetSupportedInstrumentTypes(this ExchangeSegment exchangeSegment)
        {
            switch (exchangeSegment)
            {
                case ExchangeSegment.NSECM:
                case ExchangeSegment.BSECM:
                    return InstrumentType.Equity;
                case ExchangeSegment.NSEFO:
                case ExchangeSegment.BSEFO:
                case ExchangeSegment.MCXFO:
                    return InstrumentType.Futures | InstrumentType.Options;
                case ExchangeSegment.NSECD:
                    return InstrumentType.FUTURECURRENCY | InstrumentType.OPTIONCURRENCY;
                default:
                    return InstrumentType.None;
            }
        }
    }
}
