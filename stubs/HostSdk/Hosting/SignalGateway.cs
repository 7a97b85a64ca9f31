// Stand-in for the signal gateway (an outside server the SmartExecutor plugin registers its signal names with):
// a SOAP endpoint on this machine that takes a sendRequest and answers with the port it assigns the strategy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace HostStandIn
{
    public class GatewayRegistration
    {
        public string StrategyName { get; set; }
        public string InstanceId { get; set; }
        public string UserName { get; set; }
        public List<string> SignalNames { get; set; }
        public int Port { get; set; }
    }

    public class SignalGateway : IDisposable
    {
        private const string GatewayNs = "http://www.symphonyfintech.com/gateway";
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, int> _ports = new Dictionary<string, int>();
        private readonly int _firstSignalPort;
        private Thread _thread;

        /// <summary>Every registration received, in order.</summary>
        public List<GatewayRegistration> Registrations { get; } = new List<GatewayRegistration>();

        /// <summary>Listens on http://host:port/ (the plugin posts to /gateway); strategies get ports from port + 1 on, one per instanceId.</summary>
        public SignalGateway(string host, int port)
        {
            _listener.Prefixes.Add($"http://{host}:{port}/");
            _firstSignalPort = port + 1;
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true, Name = "SignalGateway" };
            _thread.Start();
        }

        public void Stop()
        {
            if (_listener.IsListening) _listener.Stop();
            _listener.Close();
        }

        public void Dispose() => Stop();

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception ex) { Console.WriteLine("SignalGateway: " + ex.Message); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            int status = 200;
            string content;
            try
            {
                var request = new XmlDocument { XmlResolver = null };
                request.LoadXml(body);
                XmlNode parameters = request.SelectSingleNode("//*[local-name()='sendRequest']/*[local-name()='parameters']")
                    ?? throw new InvalidDataException("no sendRequest parameters");
                string Text(string name) => parameters.SelectSingleNode($"*[local-name()='{name}']")?.InnerText;
                var registration = new GatewayRegistration
                {
                    StrategyName = Text("strategyName"),
                    InstanceId = Text("instanceId"),
                    UserName = Text("userName"),
                    SignalNames = parameters.SelectNodes("*[local-name()='signalName']").Cast<XmlNode>().Select(n => n.InnerText).ToList(),
                };
                if (string.IsNullOrEmpty(registration.InstanceId)) throw new InvalidDataException("instanceId is empty");
                lock (Registrations)
                {
                    if (!_ports.TryGetValue(registration.InstanceId, out int port))
                        _ports[registration.InstanceId] = port = _firstSignalPort + _ports.Count;
                    registration.Port = port;
                    Registrations.Add(registration);
                }
                Console.WriteLine($"SignalGateway: {registration.InstanceId} ({registration.UserName}) registered {string.Join(",", registration.SignalNames)} -> port {registration.Port}");
                content = $"<ns2:sendRequestResponse xmlns:ns2='{GatewayNs}'><return>{registration.Port}</return></ns2:sendRequestResponse>";
            }
            catch (Exception ex) when (ex is XmlException || ex is InvalidDataException)
            {
                status = 500;
                content = $"<S:Fault><faultcode>S:Client</faultcode><faultstring>{SecurityElement(ex.Message)}</faultstring></S:Fault>";
            }
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version='1.0' encoding='UTF-8'?><S:Envelope xmlns:S='http://schemas.xmlsoap.org/soap/envelope/'><S:Body>" + content + "</S:Body></S:Envelope>");
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml;charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string SecurityElement(string text) => System.Security.SecurityElement.Escape(text);
    }
}
