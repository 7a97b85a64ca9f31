/*
 * Holds one strategy instance's settings: the traded contract, a buy-side and a sell-side set of
 * scalping parameters, and a group of shared controls. Only the constructor assigns values; every
 * property has a private setter. Callers build one object with all thirty-three arguments and then
 * read the properties.
 */
using CYTEVIO.Common.Lib;
using CYTEVIO.Base.Common;


namespace CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTScalpingX2
{
    /// <summary>
    /// No checks are made on the input, so each value reaches the properties exactly as the caller
    /// passed it.
    /// </summary>
    class InstanceObjectInfo
    {
        /// <summary>
        /// Exchange through OptType describe the contract. Expiry is kept as a raw string and is
        /// never parsed into a date here.
        /// </summary>
        public ExchangeSegment Exchange { get; private set; }
        public int InstanceID { get; private set; }
        public InstrumentType InstType { get; private set; }
        public string SymbolName { get; private set; }
        public string Expiry { get; private set; }
        public double StrikePrice { get; private set; }
        public OptionType OptType { get; private set; }

        /// <summary>
        /// The buy block has the same eight members, in the same order and of the same types, as
        /// the sell block below. Max open position and factor are ints, and the other six are
        /// doubles.
        /// </summary>
        public int BuyMaxOpenPosition { get; private set; }
        /// <summary>
        /// The matching constructor parameter is named as a percentage, but the value is stored
        /// without any scaling.
        /// </summary>
        public double BuyScalpEntryDiffPer { get; private set; }
        public double Buy1JumpDiff { get; private set; }
        public double Buy2JumpDiff { get; private set; }
        public double BuyJumpTrigger { get; private set; }
        public double Buy1LastScalpSL { get; private set; }
        public double Buy2LastScalpSL { get; private set; }
        public int BuyFactor { get; private set; }

        public int SellMaxOpenPosition { get; private set; }
        public double SellScalpEntryDiffPer { get; private set; }
        public double Sell1JumpDiff { get; private set; }
        public double Sell2JumpDiff { get; private set; }
        public double SellJumpTrigger { get; private set; }
        public double Sell1LastScalpSL { get; private set; }
        public double Sell2LastScalpSL { get; private set; }
        public int SellFactor { get; private set; }

        /// <summary>
        /// The rule and threshold fields are plain ints with no range check, so any integer is
        /// accepted.
        /// </summary>
        public int TriggerDecision { get; private set; }
        /// <summary>
        /// Both times stay as caller-supplied strings, and no format is enforced when they are
        /// stored.
        /// </summary>
        public string StartTime { get; private set; }
        public string SquareOffTime { get; private set; }
        public string ClientID { get; private set; }
        public int Capping { get; private set; }
        public int MaxModification { get; private set; }
        public int BuyRule { get; private set; }
        public int PairID { get; private set; }
        public int SLThresholdYellowRule { get; private set; }
        public int SLThresholdGreenRule { get; private set; }

        /// <summary>
        /// Positional arguments follow a different order from the property list. Here capping comes
        /// before maxModification, and the triggerDecision, capping, maxModification and rule group
        /// sits after the sell block but before the time strings. Callers must match this order.
        /// </summary>
        public InstanceObjectInfo(ExchangeSegment exchangeSeg, InstrumentType instType,
            int isntanceID, string symbolName, string expiry, double strikePrice, OptionType optType, int buyMaxPosition, double buyScalpEntryDiffPercentage, double buy1JumpDiff, double buy2JumpDiff, double buyJumpTrigger, double buy1LastScalpSL, double buy2LastScalpSL, int buyFactor,
             int sellMaxPosition, double sellScalpEntryDiffPercentage, double sell1JumpDiff, double sell2JumpDiff, double sellJumpTrigger, double sell1LastScalpSL, double sell2LastScalpSL, int sellFactor,
             int triggerDecision, int capping,
            int maxModification, int buyRule, int pairID, int slThresholdYellowRule, int slThresholdGreenRule, string startTime, string squareOffTime, string clientID)
        {
            // Each argument is copied straight to its property. Null strings and negative counts
            // are kept as they are.
            this.Exchange = exchangeSeg;
            this.InstType = instType;
            this.InstanceID = isntanceID;
            this.SymbolName = symbolName;
            this.Expiry = expiry;
            this.StrikePrice = strikePrice;
            this.OptType = optType;

            this.BuyMaxOpenPosition = buyMaxPosition;
            this.BuyScalpEntryDiffPer = buyScalpEntryDiffPercentage;
            this.Buy1JumpDiff = buy1JumpDiff;
            this.Buy2JumpDiff = buy2JumpDiff;
            this.BuyJumpTrigger = buyJumpTrigger;
            this.Buy1LastScalpSL = buy1LastScalpSL;
            this.Buy2LastScalpSL = buy2LastScalpSL;
            this.BuyFactor = buyFactor;

            this.SellMaxOpenPosition = sellMaxPosition;
            this.SellScalpEntryDiffPer = sellScalpEntryDiffPercentage;
            this.Sell1JumpDiff = sell1JumpDiff;
            this.Sell2JumpDiff = sell2JumpDiff;
            this.SellJumpTrigger = sellJumpTrigger;
            this.Sell1LastScalpSL = sell1LastScalpSL;
            this.Sell2LastScalpSL = sell2LastScalpSL;
            this.SellFactor = sellFactor;

            // triggerDecision through slThresholdGreenRule are seven int parameters in a row. An
            // argument swapped within this run still compiles and simply lands in the wrong
            // property.
            this.TriggerDecision = triggerDecision;
            this.Capping = capping;
            this.MaxModification = maxModification;
            this.BuyRule = buyRule;
            this.PairID = pairID;
            this.SLThresholdYellowRule = slThresholdYellowRule;
            this.SLThresholdGreenRule = slThresholdGreenRule;

            // The three strings come last in the parameter list, and a null value for any of them
            // is stored unchanged.
            this.StartTime = startTime;
            this.SquareOffTime = squareOffTime;
            this.ClientID = clientID;
        }
    }
}
