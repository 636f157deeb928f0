/*
 * Stand-in for a Dynamics CRM server, a whole server product that can't be had here. It serves
 * one in-memory organization through the SDK's own service contracts, as WCF services on the
 * address it is given: the organization service at {address}{organization}/XRMServices/2011/
 * Organization.svc and the discovery service at {address}XRMServices/2011/Discovery.svc, SOAP 1.2
 * with WS-Addressing over plain HTTP, no sign-in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using System.Xml;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Discovery;

namespace BelveNex.Stubs.CrmServer
{
	public class ServerHost : IDisposable
	{
		readonly ServiceHost organizationHost, discoveryHost;

		public ServerHost(Uri address, string organizationName)
		{
			Uri organizationAddress = new Uri(address, organizationName + "/XRMServices/2011/Organization.svc");
			organizationHost = Open(new OrganizationService(organizationId: Guid.NewGuid()), typeof(IOrganizationService), organizationAddress);
			discoveryHost = Open(new DiscoveryService(organizationName, organizationAddress), typeof(IDiscoveryService), new Uri(address, "XRMServices/2011/Discovery.svc"));
		}

		static ServiceHost Open(object service, Type contract, Uri address)
		{
			ServiceHost host = new ServiceHost(service, address);
			Binding binding = new CustomBinding(new TextMessageEncodingBindingElement(MessageVersion.Soap12WSAddressing10, Encoding.UTF8),
				new HttpTransportBindingElement { MaxReceivedMessageSize = int.MaxValue });
			ServiceEndpoint endpoint = host.AddServiceEndpoint(contract, binding, "");
			// Mono ignores the contracts' KnownAssembly attribute: the SDK's types are given to
			// each operation's serializer by hand.
			foreach (OperationDescription operation in endpoint.Contract.Operations)
			{
				operation.Behaviors.Remove<DataContractSerializerOperationBehavior>();
				operation.Behaviors.Add(new KnownTypesBehavior(operation));
			}
			host.Open();
			return host;
		}

		class KnownTypesBehavior : DataContractSerializerOperationBehavior
		{
			static readonly Type[] sdkTypes = new[] { typeof(Entity).Assembly, typeof(WhoAmIRequest).Assembly }.SelectMany(assembly => assembly.GetTypes())
				.Where(type => type.IsPublic && !type.IsAbstract && !type.IsGenericTypeDefinition && type.IsDefined(typeof(DataContractAttribute), false)).ToArray();

			public KnownTypesBehavior(OperationDescription operation) : base(operation)
			{
			}

			public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
			{
				return new DataContractSerializer(type, name, ns, knownTypes.Concat(sdkTypes));
			}

			public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
			{
				return new DataContractSerializer(type, name, ns, knownTypes.Concat(sdkTypes));
			}
		}

		public void Dispose()
		{
			organizationHost.Close();
			discoveryHost.Close();
		}
	}

	/// <summary>Discovery: the one organization and its service's address.</summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
	class DiscoveryService : IDiscoveryService
	{
		readonly string organizationName;
		readonly Uri organizationAddress;

		public DiscoveryService(string organizationName, Uri organizationAddress)
		{
			this.organizationName = organizationName;
			this.organizationAddress = organizationAddress;
		}

		public DiscoveryResponse Execute(DiscoveryRequest request)
		{
			if (!(request is RetrieveOrganizationsRequest))
				throw new FaultException<DiscoveryServiceFault>(new DiscoveryServiceFault { Message = request.GetType().Name + " is not served here." });
			OrganizationDetail organization = new OrganizationDetail { UniqueName = organizationName, FriendlyName = organizationName, UrlName = organizationName };
			organization.Endpoints.Add(EndpointType.OrganizationService, organizationAddress.ToString());
			return new RetrieveOrganizationsResponse { Details = new OrganizationDetailCollection { organization } };
		}
	}

	static class Program
	{
		/// <summary>CrmServer [address [organization]]: serves until it is stopped.</summary>
		static void Main(string[] args)
		{
			Uri address = new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:5555/");
			string organization = args.Length > 1 ? args[1] : "contoso";
			using (new ServerHost(address, organization))
			{
				Console.WriteLine("CRM server stand-in: organization '{0}' at {1}", organization, address);
				System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			}
		}
	}
}
