/*
 * Groups the addresses, endpoint type and credentials for one server connection as public fields;
 * the home realm and both credential objects start as null until assigned.
 */
using System;
using System.Security;
using System.ServiceModel.Description;
using System.ServiceModel;
using Microsoft.Xrm.Sdk.Client;

namespace BelveNex.Plugins.Crm.Constructs
{
    internal class Configuration
    {
        public string ServerAddress;
        public string OrganizationName;
        public Uri DiscoveryUri;
        public Uri OrganizationUri;
        public Uri HomeRealmUri = null;
        public AuthenticationProviderType EndpointType;
        public ClientCredentials DeviceCredentials = null;
        public ClientCredentials Credentials = null;
    }
}
