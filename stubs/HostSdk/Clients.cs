// Stand-in for the host platform: the clients of the connected user, from stubs/data/clients.csv.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CYTEVIO.Blitz.ClientRepository
{
    public class ClientInfo
    {
        public string ClientID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    public class Clients
    {
        private readonly Dictionary<string, ClientInfo> _clients = new Dictionary<string, ClientInfo>();

        /// <summary>The client, or null for an unknown id.</summary>
        public ClientInfo GetClientInfo(string clientID) => clientID != null && _clients.TryGetValue(clientID, out ClientInfo c) ? c : null;

        /// <summary>CSV: ClientID,Name (the name's first word is the first name, the rest the last name).</summary>
        internal static Clients Load(string file)
        {
            var clients = new Clients();
            foreach (string[] f in File.ReadAllLines(file).Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.Split(',')))
            {
                string[] name = (f.Length > 1 ? f[1] : "").Trim().Split(new[] { ' ' }, 2);
                clients._clients[f[0].Trim()] = new ClientInfo { ClientID = f[0].Trim(), FirstName = name[0], LastName = name.Length > 1 ? name[1] : "" };
            }
            return clients;
        }
    }
}
