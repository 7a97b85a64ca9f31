// Stand-in for the XTS library the host platform ships (XTS.*): its logger interface, REST server and client,
// JSON settings and data queues. The REST server really listens (HttpListener) and the queues really run.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using XTS.Common.Lib;

namespace XTS.Enums
{
    /// <summary>The XTS logger's levels.</summary>
    public enum LogType
    {
        Error = 5,
    }
}

namespace XTS.Common.Lib
{
    /// <summary>Builds a log line only when the logger writes it.</summary>
    public class MessageFetcher
    {
        private readonly Func<string> _fetch;
        public MessageFetcher(Func<string> fetch) { _fetch = fetch; }
        public override string ToString() => _fetch();
    }

    public interface ILogger
    {
        void WriteLine(XTS.Enums.LogType logType, MessageFetcher messageFetcher);
        void WriteLine(Exception exp);
        void TraceFunctionEntry(string className, string functionName);
        void TraceFunctionExit(string className, string functionName);
    }

    /// <summary>The XTS logger's levels under the name the library's files use unqualified (they import
    /// XTS.Common.Lib, not XTS.Enums): each is the XTS.Enums.LogType value the logger takes.</summary>
    public static class LogType
    {
        public const XTS.Enums.LogType Error = XTS.Enums.LogType.Error;
    }
}

namespace XTS.Common.Lib.Persistence
{
    /// <summary>The JSON settings XTS messages are read and written with (enums by name, either case).</summary>
    public static class XTSJsonSerializerSettings
    {
        public static JsonSerializerSettings Instance { get; } = new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() },
            NullValueHandling = NullValueHandling.Ignore,
        };
    }
}

namespace XTS.Common.Lib.DataQueue
{
    public interface IConcurrentQueue<T>
    {
        void EnqueueItem(T item);
    }

    /// <summary>A queue whose worker thread hands each item, in order, to the process callback (with the count
    /// still waiting); an exception of the callback goes to the exception callback and the worker goes on.</summary>
    public class DataQueue<T> : IConcurrentQueue<T>
    {
        private readonly BlockingCollection<T> _items = new BlockingCollection<T>();
        private readonly Action<T, int> _process;
        private readonly Action<T, Exception> _onException;

        internal DataQueue(string name, Action<T, int> process, Action<T, Exception> onException, ThreadPriority priority, bool start)
        {
            _process = process;
            _onException = onException;
            var worker = new Thread(Work) { Name = name, IsBackground = true, Priority = priority };
            if (start) worker.Start();
        }

        public void EnqueueItem(T item) => _items.Add(item);

        private void Work()
        {
            foreach (T item in _items.GetConsumingEnumerable())
            {
                try { _process(item, _items.Count); }
                catch (Exception ex) { _onException?.Invoke(item, ex); }
            }
        }
    }

    public class DataQueueManager
    {
        public static DataQueueManager Instance { get; } = new DataQueueManager();

        /// <summary>Creates a queue whose worker thread (named <paramref name="name"/>) starts when
        /// <paramref name="startProcessing"/> is set.</summary>
        public IConcurrentQueue<T> CreateQueue<T>(string name, bool startProcessing, Action<T, int> process, Action<T, Exception> onException, ThreadPriority priority, ILogger logger) =>
            new DataQueue<T>(name, process, onException, priority, startProcessing);
    }
}

namespace XTS.RestLib
{
    public enum RestMessageType
    {
        InvalidMessageType = 0,
        BlitzFuseSignal = 1,
    }

    /// <summary>An XTS REST message as POSTed: {"ID":..., "Type":"BlitzFuseSignal", "Data":"&lt;payload JSON&gt;"}.</summary>
    public class RestRequest
    {
        public string ID { get; set; }
        public RestMessageType Type { get; set; }
        public string Data { get; set; }
    }

    public class RestResponse
    {
        public string ID { get; set; }
        public RestMessageType Type { get; set; }
        public bool IsError { get; set; }
        public string Data { get; set; }

        public RestResponse(string id, RestMessageType type, bool isError, string data) { ID = id; Type = type; IsError = isError; Data = data; }
        public RestResponse(string id, RestMessageType type, string data) : this(id, type, false, data) { }
    }

    /// <summary>What a RestServer hands its requests to.</summary>
    public abstract class RestService
    {
        public abstract Task<RestResponse> ProcessRequest(RestRequest inboundRequest);
    }

    /// <summary>Listens on the base address (HttpListener); each POSTed body is read as a RestRequest, given to the
    /// service, and its RestResponse written back as JSON (500 when the service returns none).</summary>
    public class RestServer
    {
        private RestService _service;
        private ILogger _logger;
        private Uri _baseAddress;
        private HttpListener _listener;

        private string _name;

        public void Init(RestService service, ILogger logger, string name, Uri baseAddress)
        {
            _service = service;
            _logger = logger;
            _name = name;
            _baseAddress = baseAddress;
        }

        public bool StartServer(out string errorString)
        {
            errorString = string.Empty;
            try
            {
                _listener = new HttpListener();
                _listener.Prefixes.Add(_baseAddress.ToString());
                _listener.Start();
            }
            catch (Exception ex)
            {
                errorString = ex.Message;
                _listener = null;
                return false;
            }
            new Thread(Listen) { Name = _name, IsBackground = true }.Start();
            return true;
        }

        private void Listen()
        {
            HttpListener listener = _listener;
            while (listener != null && listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                Task.Run(() => Answer(context));
            }
        }

        private async Task Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            RestResponse response = null;
            try
            {
                RestRequest request = JsonConvert.DeserializeObject<RestRequest>(body, XTS.Common.Lib.Persistence.XTSJsonSerializerSettings.Instance);
                response = await _service.ProcessRequest(request);
            }
            catch (Exception ex)
            {
                _logger?.WriteLine(ex);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(response == null ? "" : JsonConvert.SerializeObject(response, XTS.Common.Lib.Persistence.XTSJsonSerializerSettings.Instance));
            context.Response.StatusCode = response == null ? 500 : 200;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    /// <summary>An XTS REST client of one peer: its id, logger and base address.</summary>
    public class RestClient
    {
        private int _clientID;
        private ILogger _logger;
        private Uri _baseAddress;

        public void Init(int clientID, ILogger logger, Uri baseAddress)
        {
            _clientID = clientID;
            _logger = logger;
            _baseAddress = baseAddress;
        }
    }
}
