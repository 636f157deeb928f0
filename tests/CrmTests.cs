using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using BelveNex.Host;
using BelveNex.Plugins;
using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Client;
using BelveNex.Plugins.Crm.Runtime;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Types;
using BelveNex.Stubs.CrmServer;
using Microsoft.Xrm.Sdk;
using Xunit;

namespace Tests
{
	/// <summary>The CRM jobs, played by the host stand-in against the CRM server stand-in on a free port of this machine.</summary>
	public class CrmTests : IDisposable
	{
		readonly TaskPlayer player = new TaskPlayer(new[] { typeof(DynamicsCrmAction).Assembly, typeof(CrmRuntime).Assembly });
		readonly ServerHost server;
		readonly string serverAddress;
		readonly string folder = Path.Combine(Path.GetTempPath(), "crm" + Guid.NewGuid().ToString("N").Substring(0, 8));

		public CrmTests()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			serverAddress = "127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			server = new ServerHost(new Uri("http://" + serverAddress + "/"), "contoso");
			Directory.CreateDirectory(folder);
			player.Context.Output = line => { };
			Run("create_session", "SESSION='s' " + Server("contoso"));
		}

		public void Dispose()
		{
			server.Dispose();
		}

		string Server(string organization)
		{
			return "SERVER='" + serverAddress + "' PROTOCOL='http' ORGANIZATION='" + organization + "' USERNAME='admin' PASSWORD='"
				+ new DynamicsCrmAction().Encrypt("secret") + "' AUTODISCOVER='yes'";
		}

		void Run(string activity, string parameters, string rows = "")
		{
			player.Play(new AmlParam(XElement.Parse("<AMDYNAMICSCRM ACTIVITY='" + activity + "' " + parameters + ">" + rows + "</AMDYNAMICSCRM>")));
		}

		void OnSession(string activity, string parameters, string rows = "")
		{
			Run(activity, "PROVIDER='session_based' SESSION='s' " + parameters, rows);
		}

		static string Attribute(string name, string type, string value)
		{
			return "<ATTRIBUTE LOGICALNAME='" + name + "' TYPE='" + type + "' VALUE='" + value + "' />";
		}

		string Create(string entity, string attributes)
		{
			OnSession("create_entity", "ENTITY='" + entity + "' RESULTVARIABLE='id'", attributes);
			return (string)player.Context.Variables["id"];
		}

		object Cell(string dataset, int row, string column)
		{
			DataSet found = player.Context.Datasets[dataset];
			return found.Rows[row][Array.IndexOf(found.Columns, column)];
		}

		static ActivityException Fails(Action step)
		{
			return Assert.Throws<ActivityException>(step);
		}

		[Fact]
		public void SessionFindsTheOrganizationByDiscoveryOrItsAddress()
		{
			Assert.Equal(CrmErrors.AutoDiscoveryFailed, Fails(() => Run("create_session", "SESSION='t' " + Server("fabrikam"))).Error);
			Run("create_session", "SESSION='t' SERVER='" + serverAddress + "' ORGANIZATION='contoso' AUTODISCOVER='no' AUTHTYPE='ActiveDirectory'"
				+ " ORGANIZATIONURI='http://" + serverAddress + "/contoso/XRMServices/2011/Organization.svc'");
			Run("list_entity", "PROVIDER='session_based' SESSION='t' ENTITY='account' RESULTDATASET='accounts'");
			Run("end_session", "SESSION='t'");
			Assert.Throws<SessionNotFoundException>(() => Run("list_entity", "PROVIDER='session_based' SESSION='t' ENTITY='account' RESULTDATASET='accounts'"));
			Assert.Equal(CrmErrors.CrmFailed, Fails(() => Run("list_entity", "SERVER='127.0.0.1:1' ORGANIZATION='contoso' AUTODISCOVER='yes' ENTITY='account' RESULTDATASET='a'")).Error);
		}

		[Fact]
		public void RecordsAreCreatedReadUpdatedListedAndDeleted()
		{
			string contoso = Create("account", Attribute("name", "string", "Contoso") + Attribute("numberofemployees", "int", "120") + Attribute("revenue", "money", "10.5"));
			string fabrikam = Create("account", Attribute("name", "string", "Fabrikam") + Attribute("numberofemployees", "int", "15"));
			player.Context.Variables["size"] = "125";
			OnSession("update_entity", "ENTITY='account' ID='" + contoso + "'", Attribute("numberofemployees", "int", "%size%"));
			OnSession("get_entity", "ENTITY='account' ID='" + contoso + "' COLUMNS='name, numberofemployees' RESULTDATASET='one'");
			Assert.Equal(new[] { "Id", "name", "numberofemployees" }, player.Context.Datasets["one"].Columns);
			Assert.Equal(125, Cell("one", 0, "numberofemployees"));

			OnSession("list_entity", "ENTITY='account' RESULTDATASET='all'");
			Assert.Equal(2, player.Context.Datasets["all"].Rows.Count);
			Assert.Equal(10.5m, Cell("all", 0, "revenue"));
			OnSession("list_entity", "ENTITY='account' QUERY=\"&lt;fetch&gt;&lt;entity name='account'&gt;&lt;attribute name='name' /&gt;&lt;filter&gt;&lt;condition attribute='numberofemployees' operator='lt' value='100' /&gt;&lt;/filter&gt;&lt;/entity&gt;&lt;/fetch&gt;\" RESULTDATASET='small'");
			Assert.Equal("Fabrikam", Cell("small", 0, "name"));
			Assert.Single(player.Context.Datasets["small"].Rows);

			OnSession("delete_entity", "ENTITY='account' ID='" + fabrikam + "'");
			ActivityException missing = Fails(() => OnSession("get_entity", "ENTITY='account' ID='" + fabrikam + "' RESULTDATASET='one'"));
			Assert.Equal(CrmErrors.CrmFailed, missing.Error);
			Assert.Contains("Does Not Exist", missing.Message);
			Assert.Throws<MissingRequiredParameterException>(() => OnSession("delete_entity", "ENTITY='account'"));
		}

		[Fact]
		public void AttributeValuesConvertByTheirType()
		{
			Guid id = Guid.NewGuid();
			Assert.Equal(12, DynamicsCrmClient.ToValue("int", "12"));
			Assert.Equal(2.5m, ((Money)DynamicsCrmClient.ToValue("money", "2.5")).Value);
			Assert.Equal(3, ((OptionSetValue)DynamicsCrmClient.ToValue("OptionSet", "3")).Value);
			Assert.Equal(new DateTime(1815, 12, 10, 0, 0, 0, DateTimeKind.Utc), DynamicsCrmClient.ToValue("datetime", "1815-12-10"));
			var reference = (EntityReference)DynamicsCrmClient.ToValue("lookup", "account:" + id);
			Assert.Equal("account:" + id, DynamicsCrmClient.FromValue(reference));
			Assert.Throws<FormatException>(() => DynamicsCrmClient.ToValue("lookup", id.ToString()));
			Assert.Throws<FormatException>(() => DynamicsCrmClient.ToValue("colour", "red"));

			string contoso = Create("account", Attribute("name", "string", "Contoso") + Attribute("creditonhold", "bool", "true") + Attribute("industrycode", "optionset", "3"));
			string ada = Create("contact", Attribute("lastname", "string", "Lovelace") + Attribute("parentcustomerid", "lookup", "account:" + contoso));
			OnSession("get_entity", "ENTITY='contact' ID='" + ada + "' RESULTDATASET='ada'");
			Assert.Equal("account:" + contoso, Cell("ada", 0, "parentcustomerid"));
			OnSession("get_entity", "ENTITY='account' ID='" + contoso + "' RESULTDATASET='contoso'");
			Assert.Equal(true, Cell("contoso", 0, "creditonhold"));
			Assert.Equal(3, Cell("contoso", 0, "industrycode"));
			Assert.Equal(CrmErrors.CrmFailed, Fails(() => Create("account", Attribute("numberofemployees", "int", "many"))).Error);
		}

		[Fact]
		public void AttachmentsAreUploadedAndDownloaded()
		{
			string contoso = Create("account", Attribute("name", "string", "Contoso"));
			string source = Path.Combine(folder, "order.xml");
			File.WriteAllText(source, "<order id='1' />");
			OnSession("upload_attachment", "SOURCE='" + source + "' MIMETYPE='text/xml' ENTITY='account' ID='" + contoso + "' RESULTVARIABLE='note'");
			string copy = Path.Combine(folder, "copy.xml");
			OnSession("download_attachment", "ID='%note%' DESTINATION='" + copy + "'");
			Assert.Equal("<order id='1' />", File.ReadAllText(copy));

			Assert.Equal(CrmErrors.DestinationAttachmentAlreadyExist, Fails(() => OnSession("download_attachment", "ID='%note%' DESTINATION='" + copy + "'")).Error);
			File.WriteAllText(copy, "old");
			OnSession("download_attachment", "ID='%note%' DESTINATION='" + copy + "' OVERWRITE='yes'");
			Assert.Equal("<order id='1' />", File.ReadAllText(copy));
			Assert.Equal(CrmErrors.FileNotExist, Fails(() => OnSession("upload_attachment", "SOURCE='" + source + ".none' ENTITY='account' ID='" + contoso + "'")).Error);
		}

		[Fact]
		public void WorkflowRunsOnARecord()
		{
			string contoso = Create("account", Attribute("name", "string", "Contoso"));
			string welcome = Create("workflow", Attribute("name", "string", "Welcome"));
			OnSession("start_workflow", "WORKFLOWID='" + welcome + "' ID='" + contoso + "' RESULTVARIABLE='job'");
			OnSession("get_entity", "ENTITY='asyncoperation' ID='%job%' RESULTDATASET='run'");
			Assert.Equal("account:" + contoso, Cell("run", 0, "regardingobjectid"));
			Assert.Equal("Welcome", Cell("run", 0, "name"));
			Assert.Equal(CrmErrors.CrmFailed, Fails(() => OnSession("start_workflow", "WORKFLOWID='" + contoso + "' ID='" + contoso + "'")).Error);
		}

		[Fact]
		public void AuditRecordsChangesWhileOnForTheOrganizationAndTheEntity()
		{
			string before = Create("account", Attribute("name", "string", "Before"));
			OnSession("enable_disable_audit", "AUDITENTITY='yes' ENTITY='account'");
			string contoso = Create("account", Attribute("name", "string", "Contoso"));
			OnSession("enable_disable_audit", "AUDITORGANIZATION='yes'");
			OnSession("update_entity", "ENTITY='account' ID='" + contoso + "'", Attribute("name", "string", "Contoso Ltd"));
			OnSession("update_entity", "ENTITY='account' ID='" + before + "'", Attribute("name", "string", "After"));
			OnSession("enable_disable_audit", "ACTION='disable' AUDITENTITY='yes' ENTITY='account'");
			OnSession("update_entity", "ENTITY='account' ID='" + contoso + "'", Attribute("name", "string", "Contoso plc"));

			OnSession("get_audit_data", "ENTITY='account' ID='" + contoso + "' RESULTDATASET='history'");
			Assert.Single(player.Context.Datasets["history"].Rows);
			Assert.Equal(new object[] { "Update", "name", "Contoso", "Contoso Ltd" }, player.Context.Datasets["history"].Rows[0].Skip(1).ToArray());
			OnSession("get_audit_data", "ENTITY='account' ID='" + before + "' RESULTDATASET='history'");
			Assert.Equal("After", Cell("history", 0, "NewValue"));
			Assert.Equal(CrmErrors.CrmFailed, Fails(() => OnSession("enable_disable_audit", "AUDITENTITY='yes' ENTITY='invoice'")).Error);
		}

		[Fact]
		public void BrowseListsEntitiesAndTheirAttributes()
		{
			var server = new BelveNex.Plugins.Crm.Constructs.ServerConstruct { ServerAddress = serverAddress, Protocol = HttpProtocol.Http, OrganizationName = "contoso", AutoDiscover = true };
			using (var client = new DynamicsCrmClient(server))
			{
				Assert.Contains("contoso", client.Discover().OrganizationNames.Keys);
				client.Connect();
				Assert.Contains("account", client.GetAllMetadatas("").Select(item => item.Name));
				var attributes = client.GetAllMetadatas("account");
				Assert.Equal("money", attributes.Single(item => item.Name == "revenue").Type);
				Assert.All(attributes, item => Assert.Contains(item.Type, BelveNex.Plugins.Crm.Core.Utilities.GetAttributeTypes()));
				Assert.Throws<System.ServiceModel.FaultException<OrganizationServiceFault>>(() => client.GetAllMetadatas("invoice"));
			}
		}

		class Runtime : CrmRuntime
		{
			protected override void ExecuteStep(ExecuteArgs args)
			{
			}

			public void Map(Exception e)
			{
				GetException(e, null);
			}
		}

		[Fact]
		public void FailuresBecomeThePluginsErrors()
		{
			var runtime = new Runtime();
			Assert.Equal(CrmErrors.TimeOut, Fails(() => runtime.Map(new TimeoutException())).Error);
			Assert.Equal(CrmErrors.FileNotExist, Fails(() => runtime.Map(new ActivityException(CrmErrors.FileNotExist, "gone"))).Error);
			ActivityException fault = Fails(() => runtime.Map(new System.ServiceModel.FaultException<OrganizationServiceFault>(new OrganizationServiceFault { Message = "denied" })));
			Assert.Equal(CrmErrors.CrmFailed, fault.Error);
			Assert.EndsWith("denied", fault.Message);
		}
	}
}
