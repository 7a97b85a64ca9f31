/*
 * Holds one order signal (symbol, order mode, bar date and time, bar interval, strategy, quantity
 * and price levels), set once by the constructor behind private setters. IsEqual checks another
 * instance field by field. ToString builds a short underscore-joined key from a few of those
 * fields. Json.NET serializes Symbol through its JsonProperty attribute.
 */
using System;
using Newtonsoft.Json;

namespace AmiFuseSignalSimulator
{
    public class OrderInfo
    {
        /// <summary>
        /// Filled in order with order mode, strategy, symbol, hour and minute; hour 9 and minute 5
        /// end as "9_5", with no zero padding.
        /// </summary>
        private const string returnStringFormatter = "{0}_{1}_{2}_{3}_{4}";
        /// <summary>
        /// A signal names it "name" (the constructor's parameter) or "Symbol".
        /// </summary>
        [JsonProperty]
        public string Symbol { get; private set; }
        public OrderMode OrderMode { get; private set; }
        public int Year { get; private set; }
        public int Month { get; private set; }
        public int Day { get; private set; }
        public int Hour { get; private set; }
        public int Minute { get; private set; }
        public int BarInterval { get; private set; }
        public string StrategyID { get; private set; }
        public int Quantity { get; private set; }
        public double StopLoss { get; private set; }
        public double Profit { get; private set; }

        public double SLTrailing { get; private set; }
        public double LimitPrice { get; private set; }
        public OrderInfo(string name, string orderMode, int year, int month, int day, int hour, int minute, int barInterval, string strategyID, int quantity, double stopLoss, double profit, double slTrailing,double limitPrice)
        {
            this.Symbol = name;
            OrderMode om = OrderMode.None;
            // The parse ignores case and also accepts numeric strings. On an unrecognized string
            // TryParse writes the enum's default (zero) value into om, replacing the None set just
            // above.
            Enum.TryParse<OrderMode>(orderMode, true, out om);
            this.OrderMode = om;
            this.Year = year;
            this.Month = month;
            this.Day = day;
            this.Hour = hour;
            this.Minute = minute;
            this.BarInterval = barInterval;
            this.StrategyID = strategyID;
            this.Quantity = quantity;
            this.StopLoss = stopLoss;
            this.Profit = profit;
            this.SLTrailing = slTrailing;
            this.LimitPrice = limitPrice;
        }

        /// <summary>
        /// Returns true only when all fourteen fields match. Strings compare by value, and doubles
        /// use exact equality, so a NaN price never matches even itself. A null argument throws a
        /// NullReferenceException at the first comparison.
        /// </summary>
        public bool IsEqual(OrderInfo lastOrderInfo)
        {
            bool retVal = true;
            if (this.Symbol != lastOrderInfo.Symbol)
                retVal = false;
            if (this.OrderMode != lastOrderInfo.OrderMode)
                retVal = false;
            if (this.Year != lastOrderInfo.Year)
                retVal = false;
            if (this.Month != lastOrderInfo.Month)
                retVal = false;
            if (this.Day != lastOrderInfo.Day)
                retVal = false;
            if (this.Hour != lastOrderInfo.Hour)
                retVal = false;
            if (this.Minute != lastOrderInfo.Minute)
                retVal = false;
            if (this.BarInterval != lastOrderInfo.BarInterval)
                retVal = false;
            if (this.StrategyID != lastOrderInfo.StrategyID)
                retVal = false;
            if (this.Quantity != lastOrderInfo.Quantity)
                retVal = false;
            if (this.Profit != lastOrderInfo.Profit)
                retVal = false;
            if (this.StopLoss != lastOrderInfo.StopLoss)
                retVal = false;
            if (this.SLTrailing != lastOrderInfo.SLTrailing)
                retVal = false;
            if (this.LimitPrice != lastOrderInfo.LimitPrice)
                retVal = false;

            return retVal;
        }

        /// <summary>
        /// Year, month, day, interval, quantity and prices are left out, so orders that differ only
        /// in those fields give the same string.
        /// </summary>
        public override string ToString()
        {
            return string.Format(returnStringFormatter,
                this.OrderMode.ToString(),
                this.StrategyID,
                this.Symbol,
                this.Hour,
                this.Minute);
        }
    }
}
