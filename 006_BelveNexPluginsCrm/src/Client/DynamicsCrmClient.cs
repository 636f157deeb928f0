/*
 * The client of a Dynamics CRM server. The constructor turns a ServerConstruct into the internal
 * Configuration: the discovery and organization addresses (the server's standard addresses under
 * auto discovery, otherwise the ones given), the endpoint type from the authentication type and
 * the credentials. Connect opens the organization service, finding the organization's address
 * through discovery first when auto discovery is on; every other call but Discover needs it.
 * Records come back as DataSets with an Id column and one column for each attribute.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Description;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;
using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Constructs;
using BelveNex.Plugins.Types;

namespace BelveNex.Plugins.Crm.Client
{
    public class DynamicsCrmClient : CrmClient
    {
        private readonly Configuration config = new Configuration();

        public DynamicsCrmClient(ServerConstruct server)
        {
            Server = server;
            config.ServerAddress = server.ServerAddress;
            config.OrganizationName = server.OrganizationName;
            string scheme = server.Protocol == HttpProtocol.Http ? "http" : "https";
            config.DiscoveryUri = new Uri(server.AutoDiscover || string.IsNullOrEmpty(server.DiscoveryUri)
                ? string.Format("{0}://{1}/XRMServices/2011/Discovery.svc", scheme, server.ServerAddress) : server.DiscoveryUri);
            config.OrganizationUri = new Uri(server.AutoDiscover || string.IsNullOrEmpty(server.OrganizationUri)
                ? string.Format("{0}://{1}/{2}/XRMServices/2011/Organization.svc", scheme, server.ServerAddress, server.OrganizationName) : server.OrganizationUri);
            if (!string.IsNullOrEmpty(server.HomeRealmUri))
                config.HomeRealmUri = new Uri(server.HomeRealmUri);

            // Office 365 signs in online; a server found by discovery is an on-premises one in its
            // domain; otherwise the step names the type.
            if (server.IsOffice365)
                config.EndpointType = AuthenticationProviderType.OnlineFederation;
            else if (server.AutoDiscover || string.IsNullOrEmpty(server.AuthType))
                config.EndpointType = AuthenticationProviderType.ActiveDirectory;
            else
                config.EndpointType = (AuthenticationProviderType)Enum.Parse(typeof(AuthenticationProviderType), server.AuthType, true);

            config.Credentials = new ClientCredentials();
            if (config.EndpointType == AuthenticationProviderType.ActiveDirectory)
            {
                config.Credentials.Windows.ClientCredential = new NetworkCredential(server.Username, server.Password, server.Domain);
            }
            else
            {
                config.Credentials.UserName.UserName = server.Username;
                config.Credentials.UserName.Password = server.Password;
            }

            // As the Azure client does, an HTTP proxy becomes the process's default proxy, which
            // the channels use.
            if (server.Proxy != null && server.Proxy.Type == ProxyType.Http)
            {
                WebProxy proxy = new WebProxy(server.Proxy.Server, server.Proxy.Port);
                if (!string.IsNullOrEmpty(server.Proxy.Username) && !string.IsNullOrEmpty(server.Proxy.Password))
                    proxy.Credentials = new NetworkCredential(server.Proxy.Username, server.Proxy.Password);
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        public override void Connect()
        {
            if (Server.AutoDiscover)
            {
                string organizationUri;
                DiscoverCrmConstruct found = Discover();
                if (!found.OrganizationNames.TryGetValue(config.OrganizationName, out organizationUri))
                    throw new ActivityException(CrmErrors.AutoDiscoveryFailed, Resources.Plugins.Crm.R.ErrorAutoDiscoveryFailed_f, config.OrganizationName);
                config.OrganizationUri = new Uri(organizationUri);
            }
            serviceProxy = new OrganizationServiceProxy(new ServiceConfiguration<IOrganizationService>(config.OrganizationUri, config.EndpointType), config.Credentials);
            if (Server.Timeout > 0)
                serviceProxy.Timeout = TimeSpan.FromSeconds(Server.Timeout);
            // A first request tells at once whether the server answers and takes the credentials.
            serviceProxy.Execute(new WhoAmIRequest());
        }

        public override DiscoverCrmConstruct Discover()
        {
            using (var discovery = new DiscoveryServiceProxy(new ServiceConfiguration<IDiscoveryService>(config.DiscoveryUri, config.EndpointType), config.Credentials))
            {
                var response = (RetrieveOrganizationsResponse)discovery.Execute(new RetrieveOrganizationsRequest());
                var found = new DiscoverCrmConstruct();
                found.OrganizationNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (OrganizationDetail organization in response.Details)
                    found.OrganizationNames[organization.UniqueName] = organization.Endpoints[EndpointType.OrganizationService];
                found.DiscoveryUri = config.DiscoveryUri.ToString();
                found.HomeRealmUri = config.HomeRealmUri == null ? string.Empty : config.HomeRealmUri.ToString();
                found.EndpointType = config.EndpointType.ToString();
                return found;
            }
        }

        /// <summary>
        /// The records of an entity with the named attributes (all when none are named), or the
        /// records a FetchXML query selects.
        /// </summary>
        public override DataSet List(string entityLogicalName, QueryType queryType, string attributes, string fetchXml)
        {
            QueryBase query;
            if (queryType == QueryType.FetchXml)
                query = new FetchExpression(fetchXml);
            else
                query = new QueryExpression(entityLogicalName) { ColumnSet = Columns(attributes) };
            return ToDataSet(serviceProxy.RetrieveMultiple(query).Entities);
        }

        public override DataSet Get(string entityLogicalName, string entityId, string attributes)
        {
            return ToDataSet(new[] { serviceProxy.Retrieve(entityLogicalName, new Guid(entityId), Columns(attributes)) });
        }

        /// <summary>
        /// Attribute names separated by commas; none means all.
        /// </summary>
        private static ColumnSet Columns(string attributes)
        {
            if (string.IsNullOrWhiteSpace(attributes))
                return new ColumnSet(true);
            return new ColumnSet(attributes.Split(',').Select(name => name.Trim()).Where(name => name.Length > 0).ToArray());
        }

        private static DataSet ToDataSet(IEnumerable<Entity> entities)
        {
            List<string> names = entities.SelectMany(entity => entity.Attributes.Keys).Distinct().ToList();
            DataSet records = new DataSet(new[] { "Id" }.Concat(names).ToArray());
            foreach (Entity entity in entities)
            {
                List<object> values = new List<object> { entity.Id.ToString() };
                foreach (string name in names)
                    values.Add(entity.Contains(name) ? FromValue(entity[name]) : string.Empty);
                records.Rows.Add(records.CreateRow(values.ToArray()));
            }
            return records;
        }

        /// <summary>
        /// A value as a dataset holds it: amounts, option values and references as plain values,
        /// a reference as "entity:id", which a lookup attribute takes back.
        /// </summary>
        public static object FromValue(object value)
        {
            if (value is AliasedValue) return FromValue(((AliasedValue)value).Value);
            if (value is Money) return ((Money)value).Value;
            if (value is OptionSetValue) return ((OptionSetValue)value).Value;
            if (value is EntityReference) return ((EntityReference)value).LogicalName + ":" + ((EntityReference)value).Id;
            return value ?? string.Empty;
        }

        /// <summary>
        /// The server's value of an attribute given as text with one of the types
        /// Utilities.GetAttributeTypes names; an unknown type or a value that doesn't parse fails.
        /// </summary>
        public static object ToValue(string type, string value)
        {
            switch (type.ToLowerInvariant())
            {
                case "string": return value;
                case "int": return int.Parse(value, CultureInfo.InvariantCulture);
                case "decimal": return decimal.Parse(value, CultureInfo.InvariantCulture);
                case "double": return double.Parse(value, CultureInfo.InvariantCulture);
                case "money": return new Money(decimal.Parse(value, CultureInfo.InvariantCulture));
                case "bool": return bool.Parse(value);
                case "datetime": return DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
                case "optionset": return new OptionSetValue(int.Parse(value, CultureInfo.InvariantCulture));
                case "guid": return new Guid(value);
                case "lookup":
                    int colon = value.IndexOf(':');
                    if (colon < 0) throw new FormatException("'" + value + "' is not a lookup of the form entity:id.");
                    return new EntityReference(value.Substring(0, colon), new Guid(value.Substring(colon + 1)));
                default:
                    throw new FormatException("'" + type + "' is not an attribute type.");
            }
        }

        /// <summary>
        /// The Utilities.GetAttributeTypes name of a server's attribute type; a type none of them
        /// stands for keeps the server's name.
        /// </summary>
        private static string ToTypeName(AttributeTypeCode? type)
        {
            switch (type)
            {
                case AttributeTypeCode.String: case AttributeTypeCode.Memo: case AttributeTypeCode.EntityName: return "string";
                case AttributeTypeCode.Integer: return "int";
                case AttributeTypeCode.Decimal: return "decimal";
                case AttributeTypeCode.Double: return "double";
                case AttributeTypeCode.Money: return "money";
                case AttributeTypeCode.Boolean: return "bool";
                case AttributeTypeCode.DateTime: return "datetime";
                case AttributeTypeCode.Picklist: case AttributeTypeCode.State: case AttributeTypeCode.Status: return "optionset";
                case AttributeTypeCode.Lookup: case AttributeTypeCode.Customer: case AttributeTypeCode.Owner: return "lookup";
                case AttributeTypeCode.Uniqueidentifier: return "guid";
                default: return type.ToString();
            }
        }

        private static Entity ToEntity(string entityLogicalName, List<AttributeConstruct> attributes)
        {
            Entity entity = new Entity(entityLogicalName);
            foreach (AttributeConstruct attribute in attributes)
                entity[attribute.LogicalName] = ToValue(attribute.Type, attribute.Value);
            return entity;
        }

        public override string Create(string entityLogicalName, List<AttributeConstruct> attributes)
        {
            return serviceProxy.Create(ToEntity(entityLogicalName, attributes)).ToString();
        }

        public override void Update(string entityLogicalName, string entityId, List<AttributeConstruct> attributes)
        {
            Entity entity = ToEntity(entityLogicalName, attributes);
            entity.Id = new Guid(entityId);
            serviceProxy.Update(entity);
        }

        public override void Delete(string entityLogicalName, string entityId)
        {
            serviceProxy.Delete(entityLogicalName, new Guid(entityId));
        }

        /// <summary>
        /// Starts a workflow on a record and returns the id of the job that runs it.
        /// </summary>
        public override string RunWorkflow(string workflowId, string entityId)
        {
            var request = new ExecuteWorkflowRequest { WorkflowId = new Guid(workflowId), EntityId = new Guid(entityId) };
            return ((ExecuteWorkflowResponse)serviceProxy.Execute(request)).Id.ToString();
        }

        /// <summary>
        /// Writes the document of an attachment (a note) to a file.
        /// </summary>
        public override void DownloadAttachment(string entityId, string destination)
        {
            Entity note = serviceProxy.Retrieve("annotation", new Guid(entityId), new ColumnSet("documentbody"));
            File.WriteAllBytes(destination, Convert.FromBase64String(note.GetAttributeValue<string>("documentbody") ?? string.Empty));
        }

        /// <summary>
        /// Attaches a file to a record as a note and returns the note's id.
        /// </summary>
        public override string UploadAttachment(string fileName, string mimeType, string parentId, string parentLogicalName)
        {
            Entity note = new Entity("annotation");
            note["subject"] = Path.GetFileName(fileName);
            note["filename"] = Path.GetFileName(fileName);
            note["mimetype"] = mimeType;
            note["documentbody"] = Convert.ToBase64String(File.ReadAllBytes(fileName));
            note["objectid"] = new EntityReference(parentLogicalName, new Guid(parentId));
            return serviceProxy.Create(note).ToString();
        }

        public override void EnableEntityAuditing(string entityLogicalName, bool flag)
        {
            var found = (RetrieveEntityResponse)serviceProxy.Execute(new RetrieveEntityRequest { LogicalName = entityLogicalName, EntityFilters = EntityFilters.Entity });
            EntityMetadata metadata = found.EntityMetadata;
            metadata.IsAuditEnabled = new BooleanManagedProperty(flag);
            serviceProxy.Execute(new UpdateEntityRequest { Entity = metadata });
        }

        public override void EnableOrganizationAuditing(bool flag)
        {
            var me = (WhoAmIResponse)serviceProxy.Execute(new WhoAmIRequest());
            Entity organization = new Entity("organization");
            organization.Id = me.OrganizationId;
            organization["isauditenabled"] = flag;
            serviceProxy.Update(organization);
        }

        /// <summary>
        /// The changes the audit recorded for a record: one row for each changed attribute.
        /// </summary>
        public override DataSet GetAuditRecords(string entityLogicalName, string entityId)
        {
            var request = new RetrieveRecordChangeHistoryRequest { Target = new EntityReference(entityLogicalName, new Guid(entityId)) };
            var history = (RetrieveRecordChangeHistoryResponse)serviceProxy.Execute(request);
            DataSet records = new DataSet(new[] { "CreatedOn", "Action", "Attribute", "OldValue", "NewValue" });
            foreach (AttributeAuditDetail detail in history.AuditDetailCollection.AuditDetails.OfType<AttributeAuditDetail>())
            {
                Entity record = detail.AuditRecord;
                object action = record.FormattedValues.Contains("action") ? record.FormattedValues["action"] : FromValue(record.GetAttributeValue<OptionSetValue>("action"));
                IEnumerable<string> names = (detail.NewValue ?? new Entity()).Attributes.Keys.Union((detail.OldValue ?? new Entity()).Attributes.Keys);
                foreach (string name in names)
                {
                    records.Rows.Add(records.CreateRow(record.GetAttributeValue<DateTime>("createdon"), action, name,
                        detail.OldValue != null && detail.OldValue.Contains(name) ? FromValue(detail.OldValue[name]) : string.Empty,
                        detail.NewValue != null && detail.NewValue.Contains(name) ? FromValue(detail.NewValue[name]) : string.Empty));
                }
            }
            return records;
        }

        /// <summary>
        /// The attributes of an entity: name, type and display name; without an entity, the
        /// server's entities.
        /// </summary>
        public override List<ItemConstruct> GetAllMetadatas(string entityLogicalName)
        {
            if (string.IsNullOrEmpty(entityLogicalName))
            {
                var all = (RetrieveAllEntitiesResponse)serviceProxy.Execute(new RetrieveAllEntitiesRequest { EntityFilters = EntityFilters.Entity });
                return all.EntityMetadata.Select(entity => new ItemConstruct { Name = entity.LogicalName, Type = "entity", Description = string.Empty }).ToList();
            }
            var found = (RetrieveEntityResponse)serviceProxy.Execute(new RetrieveEntityRequest { LogicalName = entityLogicalName, EntityFilters = EntityFilters.Attributes });
            return found.EntityMetadata.Attributes.Select(attribute => new ItemConstruct
            {
                Name = attribute.LogicalName,
                Type = ToTypeName(attribute.AttributeType),
                Description = attribute.DisplayName != null && attribute.DisplayName.UserLocalizedLabel != null ? attribute.DisplayName.UserLocalizedLabel.Label : string.Empty
            }).ToList();
        }
    }
}
