/*
 * Carries one strategy instance's inputs as read-only properties: the instrument's identity
 * (exchange, symbol, type, expiry, option type, strike), the trade side, pair and client, and then
 * the strategy's tuning values. The constructor copies each argument into the property of the same
 * name, without checks or conversion. Code outside the class can only read the values.
 */
using CYTEVIO.Base.Common;

namespace CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTJobbingX5
{
    /// <summary>
    /// One row of the script file: the instrument and the settings of one strategy instance. The
    /// values are set only in the constructor, in the order of the file's columns.
    /// </summary>
    class InstanceObjectInfo
    {
        /// <summary>
        /// These fields identify the instrument and who trades it. StrikePrice and OptType are
        /// stored whatever InstType is, so they are set even for an instrument without options.
        /// </summary>
        public ExchangeSegment Exchange { get; private set; }
        public string SymbolName { get; private set; }
        public InstrumentType InstType { get; private set; }
        /// <summary>
        /// In the instrument master's form, e.g. "31Dec2026".
        /// </summary>
        public string Expiry { get; private set; }
        public OptionType OptType { get; private set; }
        public double StrikePrice { get; private set; }
        /// <summary>
        /// 1 is buy; any other value is sell.
        /// </summary>
        public int OrderSide { get; private set; }
        public int PairID { get; private set; }
        public string ClientID { get; private set; }

        /// <summary>
        /// The tuning values are stored exactly as given. No sign, range or percentage check
        /// happens here, so any limit has to be enforced where the value is read.
        /// </summary>
        public int FailureCount { get; private set; }
        public int MaxOpenPosition { get; private set; }
        public double ScalpEntryDiffPer { get; private set; }
        public double ScalpSLDiffPer { get; private set; }
        public double ScalpLastSL { get; private set; }
        public bool JobbingWithoutScalping { get; private set; }
        public double JobbingEntryDiffPer { get; private set; }
        public double JobbingEntryVirtualTrigger { get; private set; }
        public double JobbingSLPer { get; private set; }
        public double JobbingProfitPer { get; private set; }
        /// <summary>
        /// Both times stay unparsed strings. A malformed time is accepted here and only fails
        /// wherever it is parsed.
        /// </summary>
        public string StartTime { get; private set; }
        public string SquareOffTime { get; private set; }
        public double JumpDifference { get; private set; }
        public double JumpTrigger { get; private set; }

        /// <summary>
        /// Arguments are positional and follow the property order. Many neighbours share a type,
        /// such as the run of doubles from scalpEntryDiffPer to jobbingProfitPer. Swapping two of
        /// them still compiles but stores each value in the wrong property.
        /// </summary>
        public InstanceObjectInfo(ExchangeSegment exchange, string symbolName, InstrumentType instType, string expiry, OptionType optType, double strikePrice,
            int orderSide, int pairID, string clientID, int failureCount, int maxOpenPosition, double scalpEntryDiffPer, double scalpSLDiffPer, double scalpLastSL,
            bool jobbingWithoutScalping, double jobbingEntryDiffPer, double jobbingEntryVirtualTrigger, double jobbingSLPer, double jobbingProfitPer,
            string startTime, string squareOffTime, double jumpDifference, double jumpTrigger)
        {
            this.Exchange = exchange;
            this.SymbolName = symbolName;
            this.InstType = instType;
            this.Expiry = expiry;
            this.OptType = optType;
            this.StrikePrice = strikePrice;
            this.OrderSide = orderSide;
            this.PairID = pairID;
            this.ClientID = clientID;

            // Each assignment targets the property named after its argument, so adding a setting
            // needs a new parameter, property and line here.
            this.FailureCount = failureCount;
            this.MaxOpenPosition = maxOpenPosition;
            this.ScalpEntryDiffPer = scalpEntryDiffPer;
            this.ScalpSLDiffPer = scalpSLDiffPer;
            this.ScalpLastSL = scalpLastSL;
            this.JobbingWithoutScalping = jobbingWithoutScalping;
            this.JobbingEntryDiffPer = jobbingEntryDiffPer;
            this.JobbingEntryVirtualTrigger = jobbingEntryVirtualTrigger;
            this.JobbingSLPer = jobbingSLPer;
            this.JobbingProfitPer = jobbingProfitPer;
            this.StartTime = startTime;
            this.SquareOffTime = squareOffTime;
            this.JumpDifference = jumpDifference;
            this.JumpTrigger = jumpTrigger;
        }
    }
}
