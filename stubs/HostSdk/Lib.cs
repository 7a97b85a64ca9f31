// Stand-in for the host platform's common library (QX.Common.Lib): enums, logger and one-time callbacks.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

namespace QX.Common.Lib
{
    // The enums below carry every spelling the plugins use; names of one thing share its value. Mono's
    // ToString picks among equal values by a binary search over the members sorted by value (ties in
    // declaration order), so each tie group is declared in the order that makes ToString give the name
    // the plugins compare with (NSECM, Equity, CE, BUY, ...). Keep that order when adding a name.
    public enum ExchangeSegment
    {
        NSECM = 1, MC_NSECM = NSECM,
        NSEFO = 2, MC_NSEFO = NSEFO, NFO = NSEFO,
        NSECURRENCY = NSECD, NSECD = 3,
        BSECM = 11,
        BSEFO = 12, BFO = BSEFO,
        MCXFO = 51, MCX = MCXFO,
        FOREX = 61,
        COMMODITIES = 62,
    }

    // A flag set: each type has its own bit, as a segment's supported types are ORed together.
    public enum InstrumentType
    {
        None = 0,
        Equity = 1, EQ = Equity,
        Futures = 2, Future = Futures, FUTURE = Futures,
        Options = Option, Option = 4,
        FUTURECURRENCY = 8, OPTIONCURRENCY = 16, FUTOPT = 32, Combined = 64, Commodity = 128, FX = 256, Index = 512, Spot = 1024,
    }

    public enum OptionType
    {
        None = 0,
        CALL = CE, CE = 3, Call = CE,
        PE = 4, PUT = PE,
    }

    public enum OrderSide
    {
        UNDEFINED = None, None = 0,
        Buy = BUY, BUY = 1,
        Sell = SELL, SELL = 2,
        Unsupported = 3,
    }

    public enum LogType
    {
        INFORMATIVE = Information, INFORMATORY = Information, Info = Information, Information = 1, Informational = Information,
        Trace = 2,
        Debug = 3,
        WARNING = Warning, Warning = 4,
        ERROR = Error, Error = 5,
        EXCEPTION = Exception, Exception = 6,
        Fatal = 7, Alert = 8, FILE = 9, ILOG = 10,
    }

    public interface ILogger
    {
        void WriteLine(LogType logType, string message);
    }

    /// <summary>The host's application log: every line goes to the console and to a log file.</summary>
    public class Logger : ILogger, CYTEVIO.Common.Lib.ILogger
    {
        private static readonly object _sync = new object();
        public string LogFile { get; }

        public Logger(string logFile)
        {
            LogFile = logFile;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(logFile)));
        }

        public void WriteLine(LogType logType, string message) => Write(logType.ToString(), message);

        public void WriteLine(CYTEVIO.Common.Lib.LogType logType, string message) => Write(logType.ToString(), message);

        public void WriteLine(Exception exception) => Write("Exception", exception.ToString());

        public void Write(string level, string message)
        {
            string line = $"{DateTime.Now:HH:mm:ss.fff} [{level}] {message}";
            lock (_sync)
            {
                Console.WriteLine(line);
                try
                {
                    // Shared with other processes writing the same log (the shell, parallel test runs).
                    using (var stream = new FileStream(LogFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete))
                    using (var writer = new StreamWriter(stream)) writer.WriteLine(line);
                }
                catch (IOException) { }
            }
        }
    }

    public enum OneTimeCallbackIntervalType
    {
        Milliseconds = 0, Second = 1,
        Seconds = Second, EverySecond = Second,
    }

    public delegate void OneTimeCallback(long callbackID, object stateObject);

    /// <summary>Runs each registered callback once, on its own thread, after the given interval; what it throws is logged.</summary>
    public class OneTimeCallbackInvoker
    {
        public static OneTimeCallbackInvoker Instance { get; } = new OneTimeCallbackInvoker();
        private long _lastId;
        private readonly ConcurrentDictionary<long, Timer> _timers = new ConcurrentDictionary<long, Timer>();

        public long RegisterOneTimeCallback(OneTimeCallback callback, object stateObject, OneTimeCallbackIntervalType intervalType, int interval)
        {
            long id = Interlocked.Increment(ref _lastId);
            TimeSpan due = intervalType == OneTimeCallbackIntervalType.Milliseconds ? TimeSpan.FromMilliseconds(interval) : TimeSpan.FromSeconds(interval);
            Timer timer = null;
            timer = new Timer(_ =>
            {
                _timers.TryRemove(id, out Timer removed);
                timer.Dispose();
                new Thread(() =>
                {
                    // A callback that throws goes to the host log; the program stays open.
                    try { callback(id, stateObject); }
                    catch (Exception e) { HostStandIn.HostEnvironment.Logger.WriteLine(e); }
                }) { IsBackground = true }.Start();
            }, null, Timeout.Infinite, Timeout.Infinite);
            _timers[id] = timer;
            timer.Change(due, Timeout.InfiniteTimeSpan);
            return id;
        }

        /// <summary>Cancels a callback that has not fired yet; false when it has fired or is unknown.</summary>
        public bool UnRegisterOneTimeCallback(long callbackID)
        {
            if (!_timers.TryRemove(callbackID, out Timer timer)) return false;
            timer.Dispose();
            return true;
        }
    }
}

namespace CYTEVIO.Common.Lib
{
    /// <summary>The newer host version's log levels; the logger writes both versions' levels.</summary>
    public enum LogType
    {
        Information = 1, Trace = 2, Debug = 3, Warning = 4, Error = 5, Exception = 6, Fatal = 7, Alert = 8,
        INFORMATIVE = Information, Info = Information,
        WARNING = Warning,
        ERROR = Error,
        EXCEPTION = Exception,
    }

    public interface ILogger
    {
        void WriteLine(LogType logType, string message);
        void WriteLine(System.Exception exception);
    }
}
