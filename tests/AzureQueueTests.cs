using System;
using System.Collections.Generic;
using System.IO;
using BelveNex.Plugins;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Types;
using Xunit;

namespace Tests
{
	/// <summary>The queue jobs.</summary>
	public class AzureQueueTests : AzureSteps
	{
		public AzureQueueTests() : base("q")
		{
		}

		[Fact]
		public void SessionServesTheStepsUntilItEnds()
		{
			OnSession("create_queue", "QUEUE='" + prefix + "'");
			Assert.Throws<SessionInUseException>(() => Run("create_session", "SESSION='s' " + Account(DevKey)));
			Run("end_session", "SESSION='s'");
			Assert.Throws<SessionNotFoundException>(() => OnSession("delete_queue", "QUEUE='" + prefix + "'"));
			Run("delete_queue", Account(DevKey) + " QUEUE='" + prefix + "'");
			string queueOnly = "ACCOUNTNAME='devstoreaccount1' PROTOCOL='http' ACCESSKEY='" + new AzureStorageAction().Encrypt(DevKey) + "' QUEUEENDPOINT='http://127.0.0.1:10001/devstoreaccount1'";
			Run("create_queue", queueOnly + " QUEUE='" + prefix + "'");
			Run("delete_queue", queueOnly + " QUEUE='" + prefix + "'");
		}

		[Fact]
		public void QueuesAreCreatedListedWithMetadataClearedAndDeleted()
		{
			OnSession("create_queue", "QUEUE='" + prefix + "-a'");
			OnSession("create_queue", "QUEUE='" + prefix + "-b'");
			OnSession("set_queue_metadata", "QUEUE='" + prefix + "-a'", "<METADATA NAME='owner' VALUE='sales' />");
			OnSession("set_queue_metadata", "QUEUE='" + prefix + "-a'", "<METADATA NAME='region' VALUE='emea' />");
			Assert.Throws<VariableNotFoundException>(() => OnSession("set_queue_metadata", "QUEUE='" + prefix + "-b' CLEARMETADATA='yes'", "<METADATA NAME='owner' VALUE='%who%' />"));
			player.Context.Variables["who"] = "service";
			OnSession("set_queue_metadata", "QUEUE='" + prefix + "-b' CLEARMETADATA='yes'", "<METADATA NAME='owner' VALUE='%who%' />");
			OnSession("put_message", "QUEUE='" + prefix + "-b' TEXT='x'");
			OnSession("list_queue", "PREFIX='" + prefix + "' LISTING='Metadata' RESULTDATASET='queues'");

			List<object[]> rows = Dataset("queues").Rows;
			Assert.Equal(2, rows.Count);
			Assert.Equal(prefix + "-a", rows[0][0]);
			Assert.Equal("owner=sales\r\nregion=emea\r\n".Replace("\r\n", Environment.NewLine), rows[0][4]);
			Assert.Equal(1, rows[1][2]);
			Assert.Equal("owner=service" + Environment.NewLine, rows[1][4]);

			OnSession("clear_queue", "QUEUE='" + prefix + "-b'");
			OnSession("peek_messages", "QUEUE='" + prefix + "-b' RESULTDATASET='left'");
			Assert.Empty(Dataset("left").Rows);
			OnSession("delete_queue", "QUEUE='" + prefix + "-a'");
			OnSession("delete_queue", "QUEUE='" + prefix + "-b'");
			OnSession("list_queue", "PREFIX='" + prefix + "' RESULTDATASET='queues'");
			Assert.Empty(Dataset("queues").Rows);
		}

		[Fact]
		public void MessagesArePutPeekedReadSavedAndDeleted()
		{
			string folder = Path.Combine(Path.GetTempPath(), prefix);
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "order.xml"), "<order id='2' />");
			OnSession("create_queue", "QUEUE='" + prefix + "'");
			OnSession("put_message", "QUEUE='" + prefix + "' TEXT='order 1' TIMETOLIVE='3600'");
			OnSession("put_message", "QUEUE='" + prefix + "' FILE='" + Path.Combine(folder, "order.xml") + "'");
			Assert.Throws<ActivityException>(() => OnSession("put_message", "QUEUE='" + prefix + "' FILE='" + Path.Combine(folder, "none.xml") + "'"));

			OnSession("peek_messages", "QUEUE='" + prefix + "' RESULTDATASET='peeked'");
			Assert.Equal(new object[] { "order 1", "<order id='2' />" }, new[] { Dataset("peeked").Rows[0][1], Dataset("peeked").Rows[1][1] });
			Assert.Equal(0, Dataset("peeked").Rows[0][3]);

			string saved = Path.Combine(folder, "first.txt");
			OnSession("get_message", "QUEUE='" + prefix + "' VISIBILITY='60' DELETE='no' FILE='" + saved + "' RESULTDATASET='message'");
			Assert.Equal("order 1", File.ReadAllText(saved));
			Assert.Throws<ActivityException>(() => OnSession("get_message", "QUEUE='" + prefix + "' FILE='" + saved + "' RESULTDATASET='message'"));
			OnSession("delete_message", "QUEUE='" + prefix + "' ID='%message.Id%' POSTRECEIPT='%message.PopReceipt%'");

			OnSession("get_all_message", "QUEUE='" + prefix + "' FOLDER='" + folder + "' SAVEMODE='unique' RESULTDATASET='all'");
			object id = Dataset("all").Rows[0][0];
			Assert.Single(Dataset("all").Rows);
			Assert.Equal("<order id='2' />", File.ReadAllText(Path.Combine(folder, (string)id)));
			OnSession("peek_messages", "QUEUE='" + prefix + "' RESULTDATASET='peeked'");
			Assert.Empty(Dataset("peeked").Rows);
			OnSession("delete_queue", "QUEUE='" + prefix + "'");
		}

		[Fact]
		public void StorageFailuresBecomeThePluginsErrors()
		{
			OnSession("create_queue", "QUEUE='" + prefix + "'");
			OnSession("delete_queue", "QUEUE='" + prefix + "'");
			Assert.Equal(AzureStorageError.ResourceNotExist, Fails(() => OnSession("delete_queue", "QUEUE='" + prefix + "'")));
			Assert.Equal(AzureStorageError.AzureStorageFailed, Fails(() => OnSession("create_queue", "QUEUE='Bad_Queue'")));
			Assert.Equal(AzureStorageError.AuthenticationFailure, Fails(() => Run("create_queue", Account(Convert.ToBase64String(new byte[64])) + " QUEUE='" + prefix + "'")));
			Assert.Throws<MissingRequiredParameterException>(() => OnSession("delete_message", "QUEUE='" + prefix + "' POSTRECEIPT='r'"));
		}
	}
}
