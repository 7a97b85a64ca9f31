// Stand-in for the signal gateway (an outside server): answers the plugins' SOAP registrations with a port.
// Usage: SignalGateway.exe [host] [port]; without them, the EsbHost/EsbPort setting of data/config/SmartExecutorConfig.ini.
using System;
using System.IO;
using System.Linq;
using HostStandIn;

namespace SignalGatewayStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string config = Path.Combine(HostEnvironment.DataDirectory, "config", "SmartExecutorConfig.ini");
            var settings = File.Exists(config)
                ? File.ReadAllLines(config).Select(l => l.Split(new[] { '=' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => p[1].Trim())
                : new System.Collections.Generic.Dictionary<string, string>();
            string host = args.Length > 0 ? args[0] : settings.TryGetValue("EsbHost", out string h) ? h : "127.0.0.1";
            int port = int.Parse(args.Length > 1 ? args[1] : settings.TryGetValue("EsbPort", out string p) ? p : "18457");
            using (var gateway = new SignalGateway(host, port))
            {
                gateway.Start();
                Console.WriteLine($"Signal gateway stand-in on http://{host}:{port}/gateway - Enter stops it.");
                if (Console.ReadLine() == null) System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite); // no console: runs until killed
            }
            return 0;
        }
    }
}
