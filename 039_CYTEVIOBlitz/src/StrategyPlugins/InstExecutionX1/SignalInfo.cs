/*
 * Parses one signal text in two passes: first into a tag-to-value dictionary, then each property
 * from its tag. Small converters turn an absent tag into 0, false, null or DateTime.MinValue. A
 * malformed pair, an unknown message type or a badly formatted number or time gives null instead
 * of an exception, so callers test the result for null. DoubleClickEventArgs carries one parsed
 * signal to double-click handlers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CYTEVIO.Blitz.StrategyPlugins.TWAPX1;

namespace CYTEVIO.Blitz.StrategyPlugins.InstExecutionX1
{
    /// <summary>
    /// One received signal: a FIX order request written as tag=value pairs separated by SOH (\u0001)
    /// or '|'. The FIX fields use the standard tags (35 MsgType, 49 SenderCompID, 11 ClOrdID,
    /// 55 Symbol, 54 Side, 38 OrderQty, 44 Price for the ceiling price, 1 Account for the client,
    /// 168 EffectiveTime and 126 ExpireTime as yyyyMMdd-HH:mm:ss); the other values use the
    /// property names as tags, e.g. "MaxOpenSlice=3".
    /// </summary>
    public class SignalInfo
    {
        public FIXOrderRequestType FIX_OrderRequestType { get; set; }
        public string FIX_SenderCompID { get; set; }
        public string FIX_ClientOrderID { get; set; }
        public string Symbol { get; set; }
        public double CeilingPrice { get; set; }
        public string ClientID { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int EntryOrderQty { get; set; }
        public SideMode EntryOrderside { get; set; }
        public bool IncludeFullDayVolume { get; set; }
        public bool IncludeOwnVolume { get; set; }
        public double InitialPOVPer { get; set; }
        public int MaxOpenSlice { get; set; }
        public double MaxPOVPer { get; set; }
        public double MinPOVPer { get; set; }
        public double PercentageOfVolume { get; set; }
        public double NegativeModifyVolPer { get; set; }
        public double NegativePriceChgPer { get; set; }
        public double PositiveModifyVolPer { get; set; }
        public double PositivePriceChgPer { get; set; }
        public int SliceTimeOutSeconds { get; set; }

        /// <summary>Reads one signal's text; null when it is not a FIX order request (no or unknown
        /// MsgType, a pair without '=', or a value of the wrong kind).</summary>
        public static SignalInfo GetSignalInfoObject(string message)
        {
            // Null, empty or whitespace-only text is rejected before splitting.
            if (string.IsNullOrWhiteSpace(message)) return null;
            var fields = new Dictionary<string, string>();
            // Both separators may mix in one text, and empty entries from doubled or trailing
            // separators are dropped, e.g. "35=D|55=X|" yields two pairs.
            foreach (string pair in message.Split(new[] { '\u0001', '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                // Index -1 (no '=') and index 0 (an empty tag such as "=5") both reject the whole
                // message.
                if (equals <= 0) return null;
                // Tag and value are trimmed, so " 38 = 100 " reads as tag 38 with value 100, and a
                // repeated tag keeps its last value. An empty value survives here, so "38=" later
                // fails int.Parse and the message returns null.
                fields[pair.Substring(0, equals).Trim()] = pair.Substring(equals + 1).Trim();
            }
            try
            {
                var info = new SignalInfo();
                // The message type is checked before any other field is read. A missing tag 35
                // gives null from Get and falls to the default case.
                switch (Get(fields, "35"))
                {
                    case "D": info.FIX_OrderRequestType = FIXOrderRequestType.New; break;
                    case "G": info.FIX_OrderRequestType = FIXOrderRequestType.Modify; break;
                    case "F": info.FIX_OrderRequestType = FIXOrderRequestType.Cancel; break;
                    default: return null;
                }
                info.FIX_SenderCompID = Get(fields, "49");
                info.FIX_ClientOrderID = Get(fields, "11");
                info.Symbol = Get(fields, "55");
                info.ClientID = Get(fields, "1");
                // Tag 54 equal to "2" gives Sell; any other value, or no tag 54, gives Buy.
                info.EntryOrderside = Get(fields, "54") == "2" ? SideMode.Sell : SideMode.Buy;
                info.EntryOrderQty = ToInt(Get(fields, "38"));
                info.CeilingPrice = ToDouble(Get(fields, "44"));
                info.StartTime = ToTime(Get(fields, "168"));
                info.EndTime = ToTime(Get(fields, "126"));
                // Only an exact, case-sensitive "Y" sets a flag; "y", "N" or a missing tag all
                // give false.
                info.IncludeFullDayVolume = Get(fields, "IncludeFullDayVolume") == "Y";
                info.IncludeOwnVolume = Get(fields, "IncludeOwnVolume") == "Y";
                info.InitialPOVPer = ToDouble(Get(fields, "InitialPOVPer"));
                info.MaxOpenSlice = ToInt(Get(fields, "MaxOpenSlice"));
                info.MaxPOVPer = ToDouble(Get(fields, "MaxPOVPer"));
                info.MinPOVPer = ToDouble(Get(fields, "MinPOVPer"));
                info.PercentageOfVolume = ToDouble(Get(fields, "PercentageOfVolume"));
                info.NegativeModifyVolPer = ToDouble(Get(fields, "NegativeModifyVolPer"));
                info.NegativePriceChgPer = ToDouble(Get(fields, "NegativePriceChgPer"));
                info.PositiveModifyVolPer = ToDouble(Get(fields, "PositiveModifyVolPer"));
                info.PositivePriceChgPer = ToDouble(Get(fields, "PositivePriceChgPer"));
                info.SliceTimeOutSeconds = ToInt(Get(fields, "SliceTimeOutSeconds"));
                return info;
            }
            catch (FormatException)
            {
                // Raised by int.Parse, double.Parse or ParseExact on text of the wrong shape; only
                // this exception type is turned into null here.
                return null;
            }
        }

        /// <summary>
        /// A missing tag becomes null, which each converter below maps to its default.
        /// </summary>
        private static string Get(Dictionary<string, string> fields, string tag) => fields.TryGetValue(tag, out string value) ? value : null;

        private static int ToInt(string value) => value == null ? 0 : int.Parse(value, CultureInfo.InvariantCulture);

        /// <summary>
        /// The invariant culture fixes the decimal point as '.', so "12.5" reads as 12.5 on any
        /// machine.
        /// </summary>
        private static double ToDouble(string value) => value == null ? 0 : double.Parse(value, CultureInfo.InvariantCulture);

        /// <summary>
        /// The pattern requires all six parts, seconds included, with a dash between date and time.
        /// The result has DateTimeKind.Unspecified, and a missing tag gives DateTime.MinValue.
        /// </summary>
        private static DateTime ToTime(string value) =>
            value == null ? DateTime.MinValue : DateTime.ParseExact(value, "yyyyMMdd-HH:mm:ss", CultureInfo.InvariantCulture);
    }

    /// <summary>The signal a user double-clicked in the signal watch.</summary>
    public class DoubleClickEventArgs : EventArgs
    {
        /// <summary>
        /// Set once by the constructor, so handlers cannot replace the signal.
        /// </summary>
        public SignalInfo SignalInfo { get; }
        public DoubleClickEventArgs(SignalInfo signalInfo) { SignalInfo = signalInfo; }
    }
}
