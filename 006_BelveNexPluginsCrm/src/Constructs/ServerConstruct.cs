/*
 * Holds everything needed to reach one server: address, organization, credentials, protocol,
 * timeout, discovery choices and addresses, authentication type, proxy and an Office 365 flag.
 * CrmClient keeps one in its Server field for derived clients to read.
 */
using BelveNex.Plugins.Crm.Actions;

namespace BelveNex.Plugins.Crm.Constructs
{
    public class ServerConstruct
    {
        private string serverAddress;

        public string ServerAddress
        {
            get { return serverAddress; }
            set { serverAddress = value; }
        }
        private string organizationName;

        public string OrganizationName
        {
            get { return organizationName; }
            set { organizationName = value; }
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
        private string domain;

        public string Domain
        {
            get { return domain; }
            set { domain = value; }
        }
        private HttpProtocol protocol;

        public HttpProtocol Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }
        /// <summary>
        /// Timeout is an int with no default set here, so it is 0 unless assigned; this class does
        /// not apply the "120" text from Parameters.
        /// </summary>
        private int timeout;

        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }
        private bool autoDiscover;

        public bool AutoDiscover
        {
            get { return autoDiscover; }
            set { autoDiscover = value; }
        }
        private string discoveryUri;

        public string DiscoveryUri
        {
            get { return discoveryUri; }
            set { discoveryUri = value; }
        }
        private string organizationUri;

        public string OrganizationUri
        {
            get { return organizationUri; }
            set { organizationUri = value; }
        }
        private string homeRealmUri;

        public string HomeRealmUri
        {
            get { return homeRealmUri; }
            set { homeRealmUri = value; }
        }
        private string authType;

        public string AuthType
        {
            get { return authType; }
            set { authType = value; }
        }
        /// <summary>
        /// The constructor leaves Proxy null, so a server with no proxy has no ProxyConstruct at
        /// all and readers must check for null.
        /// </summary>
        private ProxyConstruct proxy;

        public ProxyConstruct Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }
        private bool isOffice365;

        public bool IsOffice365
        {
            get { return isOffice365; }
            set { isOffice365 = value; }
        }

        /// <summary>
        /// Sets every string property to empty, so code reading a new instance gets empty text
        /// rather than null. Protocol, Timeout, AutoDiscover and IsOffice365 keep their type
        /// defaults, such as 0 and false.
        /// </summary>
        public ServerConstruct()
        {
            ServerAddress = string.Empty;
            OrganizationName = string.Empty;
            Username = string.Empty;
            Password = string.Empty;
            Domain = string.Empty;
            DiscoveryUri = string.Empty;
            OrganizationUri = string.Empty;
            HomeRealmUri = string.Empty;
            AuthType = string.Empty;
        }
    }
}
