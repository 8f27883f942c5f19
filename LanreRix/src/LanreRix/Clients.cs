using System.Collections.Generic;

namespace LanreRix
{
    /// <summary>
    /// contains all clients of this user known, by name
    /// </summary>
    public class Clients
    {
        private Dictionary<string, ClientStrk> _clientlist;
        private static Clients instance = new Clients();

        internal Clients()
        {
            _clientlist = new Dictionary<string, ClientStrk>();
        }

        /// <summary>
        /// returns the only instance of Clients
        /// </summary>
        public static Clients GetInstance()
        {
            return Clients.instance;
        }

        public Dictionary<string, ClientStrk> Clientlist
        {
            get { return _clientlist; }
            set { _clientlist = value; }
        }
    }
}
