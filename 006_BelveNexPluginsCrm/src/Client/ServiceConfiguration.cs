/*
 * The SDK's service configuration for one of the server's services, made from the address the
 * client already has rather than from the service metadata the server publishes: Mono's metadata
 * importer can't read that metadata (ServiceConfigurationFactory and the proxies' address
 * constructors stop in it). The channel speaks SOAP 1.2 with WS-Addressing over HTTP or HTTPS.
 * Mono also ignores the contract's KnownAssembly attribute, so the SDK's message types are handed
 * to each operation's serializer here.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using System.Xml;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;

namespace BelveNex.Plugins.Crm.Client
{
    internal class ServiceConfiguration<TService> : IServiceConfiguration<TService>, IEndpointSwitch
    {
        private static Type[] knownTypes;

        public ServiceConfiguration(Uri address, AuthenticationProviderType authenticationType)
        {
            AuthenticationType = authenticationType;
            TransportBindingElement transport = address.Scheme == Uri.UriSchemeHttps ? new HttpsTransportBindingElement() : new HttpTransportBindingElement();
            transport.MaxReceivedMessageSize = int.MaxValue;
            Binding binding = new CustomBinding(new TextMessageEncodingBindingElement(MessageVersion.Soap12WSAddressing10, Encoding.UTF8), transport);
            CurrentServiceEndpoint = new ServiceEndpoint(ContractDescription.GetContract(typeof(TService)), binding, new EndpointAddress(address));

            knownTypes = knownTypes ?? new[] { typeof(Entity).Assembly, typeof(WhoAmIRequest).Assembly }.SelectMany(assembly => assembly.GetTypes())
                .Where(type => type.IsPublic && !type.IsAbstract && !type.IsGenericTypeDefinition && type.IsDefined(typeof(DataContractAttribute), false)).ToArray();
            foreach (OperationDescription operation in CurrentServiceEndpoint.Contract.Operations)
            {
                operation.Behaviors.Remove<DataContractSerializerOperationBehavior>();
                operation.Behaviors.Add(new KnownTypesBehavior(operation, knownTypes));
            }
        }

        private class KnownTypesBehavior : DataContractSerializerOperationBehavior
        {
            private readonly Type[] types;

            public KnownTypesBehavior(OperationDescription operation, Type[] types) : base(operation)
            {
                this.types = types;
            }

            public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
            {
                return new DataContractSerializer(type, name, ns, knownTypes.Concat(types));
            }

            public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
            {
                return new DataContractSerializer(type, name, ns, knownTypes.Concat(types));
            }
        }

        public ServiceEndpoint CurrentServiceEndpoint { get; set; }

        public AuthenticationProviderType AuthenticationType { get; private set; }

        public ChannelFactory<TService> CreateChannelFactory(ClientCredentials clientCredentials)
        {
            ChannelFactory<TService> factory = new ChannelFactory<TService>(CurrentServiceEndpoint);
            factory.Endpoint.Behaviors.Remove<ClientCredentials>();
            factory.Endpoint.Behaviors.Add(clientCredentials);
            return factory;
        }

        public ChannelFactory<TService> CreateChannelFactory()
        {
            return new ChannelFactory<TService>(CurrentServiceEndpoint);
        }

        // What the SDK asks of a configuration only for claims-based and Live ID sign-in, which
        // needs the server's published metadata.
        public IssuerEndpoint CurrentIssuer { get; set; }
        public ServiceEndpointDictionary ServiceEndpoints { get { throw new NotSupportedException(); } }
        public IssuerEndpointDictionary IssuerEndpoints { get { throw new NotSupportedException(); } }
        public CrossRealmIssuerEndpointCollection CrossRealmIssuerEndpoints { get { throw new NotSupportedException(); } }
        public PolicyConfiguration PolicyConfiguration { get { throw new NotSupportedException(); } }
        public ChannelFactory<TService> CreateChannelFactory(ClientAuthenticationType clientAuthenticationType) { throw new NotSupportedException(); }
        public ChannelFactory<TService> CreateChannelFactory(TokenServiceCredentialType endpointType) { throw new NotSupportedException(); }
        public SecurityTokenResponse Authenticate(ClientCredentials clientCredentials) { throw new NotSupportedException(); }
        public SecurityTokenResponse Authenticate(SecurityToken securityToken) { throw new NotSupportedException(); }
        public SecurityTokenResponse Authenticate(ClientCredentials clientCredentials, SecurityTokenResponse deviceToken) { throw new NotSupportedException(); }
        public SecurityTokenResponse AuthenticateCrossRealm(ClientCredentials clientCredentials, string appliesTo, Uri crossRealmSts) { throw new NotSupportedException(); }
        public SecurityTokenResponse AuthenticateCrossRealm(SecurityToken securityToken, string appliesTo, Uri crossRealmSts) { throw new NotSupportedException(); }
        public SecurityTokenResponse AuthenticateDevice(ClientCredentials clientCredentials) { throw new NotSupportedException(); }
        public IdentityProvider GetIdentityProvider(string userPrincipalName) { throw new NotSupportedException(); }

        // One address, so there is never another endpoint to switch to.
        public bool EndpointAutoSwitchEnabled { get; set; }
        public Uri AlternateEndpoint { get { return null; } }
        public Uri PrimaryEndpoint { get { return CurrentServiceEndpoint.Address.Uri; } }
        public bool IsPrimaryEndpoint { get { return true; } }
        public bool CanSwitch(Uri currentServiceEndpoint) { return false; }
        public void SwitchEndpoint() { }
        public bool HandleEndpointSwitch() { return false; }
        public event EventHandler<EndpointSwitchEventArgs> EndpointSwitched { add { } remove { } }
        public event EventHandler<EndpointSwitchEventArgs> EndpointSwitchRequired { add { } remove { } }
    }
}
