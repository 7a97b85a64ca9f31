// Stand-in for the host platform: the clients of the connected user (ClientRepositoryManager.Clients), from stubs/data/clients.csv.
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

    public class ClientCollection
    {
        private readonly ClientInfo[] _clients;

        internal ClientCollection(string file)
        {
            _clients = File.ReadAllLines(file).Skip(1).Where(l => l.Trim().Length > 0).Select(l =>
            {
                string[] f = l.Split(',');
                string name = f.Length > 1 ? f[1].Trim() : string.Empty;
                int space = name.LastIndexOf(' ');
                return new ClientInfo { ClientID = f[0].Trim(), FirstName = space < 0 ? name : name.Substring(0, space), LastName = space < 0 ? string.Empty : name.Substring(space + 1) };
            }).ToArray();
        }

        public int GetClientsCount() => _clients.Length;

        public ClientInfo GetClientInfo(int index) => _clients[index];

        /// <summary>The client with this id, or null for an unknown id.</summary>
        public ClientInfo GetClientInfo(string clientID) => _clients.FirstOrDefault(c => c.ClientID == clientID);
    }
}
