/*
 * Holds what discovery returns as the result type of CrmClient.Discover: organization names as
 * string pairs, plus the discovery address, home realm address and endpoint type, all kept as
 * text.
 */
using System.Collections.Generic;

namespace BelveNex.Plugins.Crm.Constructs
{
    public class DiscoverCrmConstruct
    {
        /// <summary>
        /// Starts as null rather than an empty dictionary, so readers must check it before
        /// enumerating.
        /// </summary>
        private Dictionary<string, string> organizationNames;

        public Dictionary<string, string> OrganizationNames
        {
            get { return organizationNames; }
            set { organizationNames = value; }
        }
        private string discoveryUri;

        public string DiscoveryUri
        {
            get { return discoveryUri; }
            set { discoveryUri = value; }
        }
        private string homeRealmUri;

        public string HomeRealmUri
        {
            get { return homeRealmUri; }
            set { homeRealmUri = value; }
        }
        private string endpointType;

        public string EndpointType
        {
            get { return endpointType; }
            set { endpointType = value; }
        }
    }
}
