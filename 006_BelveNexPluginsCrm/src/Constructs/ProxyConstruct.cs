/*
 * Holds proxy settings (server, type, credentials and port), which a ServerConstruct carries in
 * its Proxy property.
 */
using System;
using BelveNex.Plugins.Crm.Actions;

namespace BelveNex.Plugins.Crm.Constructs
{
    public class ProxyConstruct
    {
        private string server;

        public string Server
        {
            get { return server; }
            set { server = value; }
        }
        private ProxyType type;

        public ProxyType Type
        {
            get { return type; }
            set { type = value; }
        }
        private string username;

        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        private string password;

        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        /// <summary>
        /// Port is an int that stays 0 until set; this class does not apply the textual default
        /// "808" from Parameters.
        /// </summary>
        private int port;

        public int Port
        {
            get { return port; }
            set { port = value; }
        }
    }
}
