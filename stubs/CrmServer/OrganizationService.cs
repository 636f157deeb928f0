/*
 * Stand-in for a Dynamics CRM server: the organization service over an in-memory organization.
 * Records of any entity with their attributes and ids (notes keep their document bodies as
 * attributes); workflows are records, and running one on a record makes a job record of the run;
 * auditing is on for a record's changes when it is on for the organization (its organization
 * record's isauditenabled) and for the entity; the metadata of a few entities. Queries select by
 * the conditions of a query expression or of FetchXML.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;

namespace BelveNex.Stubs.CrmServer
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
	class OrganizationService : IOrganizationService
	{
		readonly Dictionary<string, Dictionary<Guid, Entity>> records = new Dictionary<string, Dictionary<Guid, Entity>>();
		readonly Dictionary<Guid, List<AttributeAuditDetail>> audits = new Dictionary<Guid, List<AttributeAuditDetail>>();
		readonly HashSet<string> auditedEntities = new HashSet<string>();
		readonly Guid organizationId, userId = Guid.NewGuid(), businessUnitId = Guid.NewGuid();

		/// <summary>The entities whose metadata the server has: attribute names and types.</summary>
		static readonly Dictionary<string, Dictionary<string, AttributeTypeCode>> metadata = new Dictionary<string, Dictionary<string, AttributeTypeCode>>
		{
			{ "account", new Dictionary<string, AttributeTypeCode> { { "name", AttributeTypeCode.String }, { "numberofemployees", AttributeTypeCode.Integer },
				{ "revenue", AttributeTypeCode.Money }, { "industrycode", AttributeTypeCode.Picklist }, { "creditonhold", AttributeTypeCode.Boolean }, { "description", AttributeTypeCode.Memo } } },
			{ "contact", new Dictionary<string, AttributeTypeCode> { { "firstname", AttributeTypeCode.String }, { "lastname", AttributeTypeCode.String },
				{ "birthdate", AttributeTypeCode.DateTime }, { "parentcustomerid", AttributeTypeCode.Lookup } } },
			{ "annotation", new Dictionary<string, AttributeTypeCode> { { "subject", AttributeTypeCode.String }, { "filename", AttributeTypeCode.String },
				{ "mimetype", AttributeTypeCode.String }, { "documentbody", AttributeTypeCode.Memo }, { "objectid", AttributeTypeCode.Lookup } } },
			{ "workflow", new Dictionary<string, AttributeTypeCode> { { "name", AttributeTypeCode.String } } },
		};

		public OrganizationService(Guid organizationId)
		{
			this.organizationId = organizationId;
			Entity organization = new Entity("organization", organizationId);
			organization["name"] = "organization";
			organization["isauditenabled"] = false;
			Table("organization")[organizationId] = organization;
		}

		Dictionary<Guid, Entity> Table(string entityName)
		{
			Dictionary<Guid, Entity> table;
			if (!records.TryGetValue(entityName, out table))
				records[entityName] = table = new Dictionary<Guid, Entity>();
			return table;
		}

		static FaultException<OrganizationServiceFault> Fault(string message)
		{
			return new FaultException<OrganizationServiceFault>(new OrganizationServiceFault { ErrorCode = unchecked((int)0x80040217), Message = message }, new FaultReason(message));
		}

		Entity Find(string entityName, Guid id)
		{
			Entity found;
			if (!Table(entityName).TryGetValue(id, out found))
				throw Fault(entityName + " With Id = " + id + " Does Not Exist");
			return found;
		}

		static Entity Copy(Entity entity, ColumnSet columns)
		{
			Entity copy = new Entity(entity.LogicalName, entity.Id);
			foreach (KeyValuePair<string, object> attribute in entity.Attributes)
				if (columns == null || columns.AllColumns || columns.Columns.Contains(attribute.Key))
					copy[attribute.Key] = attribute.Value;
			return copy;
		}

		public Guid Create(Entity entity)
		{
			Guid id = entity.Id == Guid.Empty ? Guid.NewGuid() : entity.Id;
			if (Table(entity.LogicalName).ContainsKey(id))
				throw Fault("A " + entity.LogicalName + " with Id = " + id + " already exists");
			Entity stored = Copy(entity, null);
			stored.Id = id;
			stored["createdon"] = DateTime.UtcNow;
			Table(entity.LogicalName)[id] = stored;
			Audit(stored, 1, "Create", null, entity);
			return id;
		}

		public Entity Retrieve(string entityName, Guid id, ColumnSet columnSet)
		{
			return Copy(Find(entityName, id), columnSet);
		}

		public void Update(Entity entity)
		{
			Entity stored = Find(entity.LogicalName, entity.Id);
			Entity old = new Entity(entity.LogicalName, entity.Id);
			foreach (KeyValuePair<string, object> attribute in entity.Attributes)
			{
				if (stored.Contains(attribute.Key))
					old[attribute.Key] = stored[attribute.Key];
				stored[attribute.Key] = attribute.Value;
			}
			Audit(stored, 2, "Update", old, entity);
		}

		public void Delete(string entityName, Guid id)
		{
			Entity stored = Find(entityName, id);
			Table(entityName).Remove(id);
			Audit(stored, 3, "Delete", stored, null);
		}

		/// <summary>Records a change of a record while auditing is on for the organization and its entity.</summary>
		void Audit(Entity record, int action, string actionName, Entity oldValue, Entity newValue)
		{
			if (!(bool)Table("organization")[organizationId]["isauditenabled"] || !auditedEntities.Contains(record.LogicalName))
				return;
			Entity audit = new Entity("audit", Guid.NewGuid());
			audit["createdon"] = DateTime.UtcNow;
			audit["action"] = new OptionSetValue(action);
			audit["objectid"] = new EntityReference(record.LogicalName, record.Id);
			audit.FormattedValues["action"] = actionName;
			List<AttributeAuditDetail> changes;
			if (!audits.TryGetValue(record.Id, out changes))
				audits[record.Id] = changes = new List<AttributeAuditDetail>();
			changes.Add(new AttributeAuditDetail { AuditRecord = audit, OldValue = oldValue == null ? null : Copy(oldValue, null), NewValue = newValue == null ? null : Copy(newValue, null) });
		}

		public EntityCollection RetrieveMultiple(QueryBase query)
		{
			string entityName;
			ColumnSet columns;
			List<Tuple<string, string, string>> conditions = new List<Tuple<string, string, string>>();
			QueryExpression expression = query as QueryExpression;
			FetchExpression fetch = query as FetchExpression;
			if (expression != null)
			{
				entityName = expression.EntityName;
				columns = expression.ColumnSet;
				foreach (ConditionExpression condition in expression.Criteria.Conditions)
					conditions.Add(Tuple.Create(condition.AttributeName, condition.Operator == ConditionOperator.NotEqual ? "ne" : "eq", Convert.ToString(condition.Values.FirstOrDefault(), CultureInfo.InvariantCulture)));
			}
			else if (fetch != null)
			{
				XElement entity = XElement.Parse(fetch.Query).Element("entity");
				entityName = (string)entity.Attribute("name");
				columns = entity.Element("all-attributes") != null || !entity.Elements("attribute").Any()
					? new ColumnSet(true) : new ColumnSet(entity.Elements("attribute").Select(a => (string)a.Attribute("name")).ToArray());
				foreach (XElement condition in entity.Descendants("condition"))
					conditions.Add(Tuple.Create((string)condition.Attribute("attribute"), (string)condition.Attribute("operator"), (string)condition.Attribute("value")));
			}
			else
			{
				throw Fault(query.GetType().Name + " is not served here.");
			}
			return new EntityCollection(Table(entityName).Values.Where(record => conditions.All(condition => Matches(record, condition))).Select(record => Copy(record, columns)).ToList());
		}

		/// <summary>
		/// Whether a record meets a condition (eq, ne, gt, lt, like with % for any text); numbers
		/// compare as numbers, anything else as text.
		/// </summary>
		static bool Matches(Entity record, Tuple<string, string, string> condition)
		{
			object value = record.Contains(condition.Item1) ? record[condition.Item1] : null;
			if (value is Money) value = ((Money)value).Value;
			if (value is OptionSetValue) value = ((OptionSetValue)value).Value;
			if (value is EntityReference) value = ((EntityReference)value).Id;
			if (condition.Item1 == record.LogicalName + "id") value = record.Id;
			string text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
			decimal left, right;
			int order = decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out left) && decimal.TryParse(condition.Item3, NumberStyles.Any, CultureInfo.InvariantCulture, out right)
				? left.CompareTo(right) : string.Compare(text, condition.Item3, StringComparison.OrdinalIgnoreCase);
			switch (condition.Item2)
			{
				case "eq": return order == 0;
				case "ne": return order != 0;
				case "gt": return order > 0;
				case "lt": return order < 0;
				case "like": return System.Text.RegularExpressions.Regex.IsMatch(text, "^" + System.Text.RegularExpressions.Regex.Escape(condition.Item3).Replace("%", ".*") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				default: throw Fault("The operator '" + condition.Item2 + "' is not served here.");
			}
		}

		public OrganizationResponse Execute(OrganizationRequest request)
		{
			if (request is WhoAmIRequest)
			{
				WhoAmIResponse me = new WhoAmIResponse();
				me.Results["UserId"] = userId;
				me.Results["BusinessUnitId"] = businessUnitId;
				me.Results["OrganizationId"] = organizationId;
				return me;
			}
			ExecuteWorkflowRequest run = request as ExecuteWorkflowRequest;
			if (run != null)
			{
				Entity workflow = Find("workflow", run.WorkflowId);
				Entity target = records.Values.SelectMany(table => table.Values).FirstOrDefault(record => record.Id == run.EntityId);
				if (target == null)
					throw Fault("The record with Id = " + run.EntityId + " Does Not Exist");
				Entity job = new Entity("asyncoperation");
				job["name"] = workflow.GetAttributeValue<string>("name");
				job["workflowactivationid"] = new EntityReference("workflow", run.WorkflowId);
				job["regardingobjectid"] = new EntityReference(target.LogicalName, target.Id);
				job["statuscode"] = new OptionSetValue(30);
				ExecuteWorkflowResponse ran = new ExecuteWorkflowResponse();
				ran.Results["Id"] = Create(job);
				return ran;
			}
			RetrieveEntityRequest describe = request as RetrieveEntityRequest;
			if (describe != null)
			{
				RetrieveEntityResponse described = new RetrieveEntityResponse();
				described.Results["EntityMetadata"] = Describe(describe.LogicalName);
				return described;
			}
			if (request is RetrieveAllEntitiesRequest)
			{
				RetrieveAllEntitiesResponse all = new RetrieveAllEntitiesResponse();
				all.Results["EntityMetadata"] = metadata.Keys.Select(Describe).ToArray();
				return all;
			}
			UpdateEntityRequest change = request as UpdateEntityRequest;
			if (change != null)
			{
				Describe(change.Entity.LogicalName);
				if (change.Entity.IsAuditEnabled != null && change.Entity.IsAuditEnabled.Value)
					auditedEntities.Add(change.Entity.LogicalName);
				else if (change.Entity.IsAuditEnabled != null)
					auditedEntities.Remove(change.Entity.LogicalName);
				return new UpdateEntityResponse();
			}
			RetrieveRecordChangeHistoryRequest history = request as RetrieveRecordChangeHistoryRequest;
			if (history != null)
			{
				Find(history.Target.LogicalName, history.Target.Id);
				AuditDetailCollection details = new AuditDetailCollection();
				List<AttributeAuditDetail> changes;
				if (audits.TryGetValue(history.Target.Id, out changes))
					details.AuditDetails.AddRange(changes);
				RetrieveRecordChangeHistoryResponse found = new RetrieveRecordChangeHistoryResponse();
				found.Results["AuditDetailCollection"] = details;
				return found;
			}
			throw Fault(request.GetType().Name + " is not served here.");
		}

		EntityMetadata Describe(string entityName)
		{
			Dictionary<string, AttributeTypeCode> attributes;
			if (!metadata.TryGetValue(entityName, out attributes))
				throw Fault("Could not find an entity with name " + entityName);
			EntityMetadata entity = new EntityMetadata { LogicalName = entityName, IsAuditEnabled = new BooleanManagedProperty(auditedEntities.Contains(entityName)) };
			// The SDK lets only its deserializer set an entity's attributes.
			typeof(EntityMetadata).GetProperty("Attributes").SetValue(entity, attributes.Select(attribute => Attribute(entityName, attribute.Key, attribute.Value)).ToArray());
			return entity;
		}

		static AttributeMetadata Attribute(string entityName, string name, AttributeTypeCode type)
		{
			AttributeMetadata attribute;
			switch (type)
			{
				case AttributeTypeCode.Integer: attribute = new IntegerAttributeMetadata(); break;
				case AttributeTypeCode.Money: attribute = new MoneyAttributeMetadata(); break;
				case AttributeTypeCode.Picklist: attribute = new PicklistAttributeMetadata(); break;
				case AttributeTypeCode.Boolean: attribute = new BooleanAttributeMetadata(); break;
				case AttributeTypeCode.Memo: attribute = new MemoAttributeMetadata(); break;
				case AttributeTypeCode.DateTime: attribute = new DateTimeAttributeMetadata(); break;
				case AttributeTypeCode.Lookup: attribute = new LookupAttributeMetadata(); break;
				default: attribute = new StringAttributeMetadata(); break;
			}
			attribute.LogicalName = name;
			attribute.DisplayName = new Label(name, 1033);
			return attribute;
		}

		public void Associate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities)
		{
			throw Fault("Associate is not served here.");
		}

		public void Disassociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities)
		{
			throw Fault("Disassociate is not served here.");
		}
	}
}
