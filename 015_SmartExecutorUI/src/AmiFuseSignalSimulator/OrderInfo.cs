/*
 * Holds one order signal: symbol, order mode, bar date and time, bar interval and strategy id. All
 * of these are set once in the constructor and are read-only afterwards. IsEqual compares two
 * instances field by field. ToString builds an underscore-joined key from only part of those
 * fields.
 */
using System;

namespace AmiFuseSignalSimulator
{
    public class OrderInfo
    {
        /// <summary>
        /// Filled in ToString with mode, strategy id, symbol, hour and minute, so the date fields
        /// and BarInterval never appear. Example: Buy, "S1", "X", 9, 5 gives "Buy_S1_X_9_5", with
        /// no zero padding.
        /// </summary>
        const string returnStringFormatter = "{0}_{1}_{2}_{3}_{4}";

        public string Symbol { get; private set; }

        public OrderMode OrderMode { get; private set; }	// OrderMode
        public int Year { get; private set; }	// Year
        public int Month { get; private set; }	// Month
        public int Day { get; private set; }	// Day
        public int Hour { get; private set; }	// Hour
        public int Minute { get; private set; } // Minute
        public int BarInterval { get; private set; }
        public string StrategyID { get; private set; } //Strategy ID

        public OrderInfo(string name, string orderMode, int year, int month, int day, int hour, int minute, int barInterval, string strategyID)
        {
            Symbol = name;
            OrderMode enumMode = OrderMode.None;
            // The parse ignores case; if it fails, TryParse writes default(OrderMode) into
            // enumMode, replacing the None initializer.
            Enum.TryParse(orderMode, true, out enumMode);
            OrderMode = enumMode;

            Year = year;
            Month = month;
            Day = day;
            Hour = hour;
            Minute = minute;
            BarInterval = barInterval;
            StrategyID = strategyID;
        }

        /// <summary>
        /// Determine if this sample is the same as the last one.
        /// </summary>
        public bool IsEqual(OrderInfo lastOrderInfo)
        {
            // Unlike ToString, the date fields and BarInterval are compared too; lastOrderInfo
            // must not be null, because its members are read directly.
            bool isEqual = true;

            if (Symbol != lastOrderInfo.Symbol) isEqual = false;
            if (OrderMode != lastOrderInfo.OrderMode) isEqual = false;
            if (Year != lastOrderInfo.Year) isEqual = false;
            if (Month != lastOrderInfo.Month) isEqual = false;
            if (Day != lastOrderInfo.Day) isEqual = false;
            if (Hour != lastOrderInfo.Hour) isEqual = false;
            if (Minute != lastOrderInfo.Minute) isEqual = false;
            if (BarInterval != lastOrderInfo.BarInterval) isEqual = false;
            if (StrategyID != lastOrderInfo.StrategyID) isEqual = false;

            return isEqual;
        }

        public override string ToString()
        {
            string returnStr = String.Format(returnStringFormatter,
                                             OrderMode.ToString(),
                                             StrategyID,
                                             Symbol, Hour,
                                             Minute);

            return returnStr;
        }
    }
}
