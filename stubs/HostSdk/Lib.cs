// Stand-in for the host platform's common library (QX.Common.Lib): enums, logger and one-time callbacks.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

namespace QX.Common.Lib
{
    public enum ExchangeSegment
    {
        NSECM = 1, NSEFO = 2, NSECD = 3, BSECM = 11, BSEFO = 12, MCXFO = 51,
    }

    public enum InstrumentType
    {
        Equity = 1, Futures = 2, Option = 3,
    }

    public enum OptionType
    {
        CE = 3, PE = 4,
    }

    public enum OrderSide
    {
        BUY = 1, SELL = 2,
    }

    public enum LogType
    {
        Information, Trace, Debug, Error, ERROR, Exception,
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

        public void Write(string level, string message)
        {
            string line = $"{DateTime.Now:HH:mm:ss.fff} [{level}] {message}";
            lock (_sync)
            {
                Console.WriteLine(line);
                File.AppendAllText(LogFile, line + Environment.NewLine);
            }
        }
    }

    public enum OneTimeCallbackIntervalType
    {
        Second,
    }

    public delegate void OneTimeCallback(long callbackID, object stateObject);

    /// <summary>Runs each registered callback once, on its own thread, after the given interval.</summary>
    public class OneTimeCallbackInvoker
    {
        public static OneTimeCallbackInvoker Instance { get; } = new OneTimeCallbackInvoker();
        private long _lastId;
        private readonly ConcurrentDictionary<long, Timer> _timers = new ConcurrentDictionary<long, Timer>();

        public long RegisterOneTimeCallback(OneTimeCallback callback, object stateObject, OneTimeCallbackIntervalType intervalType, int interval)
        {
            long id = Interlocked.Increment(ref _lastId);
            TimeSpan due = TimeSpan.FromSeconds(interval);
            Timer timer = null;
            timer = new Timer(_ =>
            {
                _timers.TryRemove(id, out Timer removed);
                timer.Dispose();
                new Thread(() => callback(id, stateObject)) { IsBackground = true }.Start();
            }, null, Timeout.Infinite, Timeout.Infinite);
            _timers[id] = timer;
            timer.Change(due, Timeout.InfiniteTimeSpan);
            return id;
        }
    }
}

namespace CYTEVIO.Common.Lib
{
    /// <summary>The newer host version's log levels; the logger writes both versions' levels.</summary>
    public enum LogType
    {
        Error, Exception,
    }

    public interface ILogger
    {
        void WriteLine(LogType logType, string message);
    }
}
