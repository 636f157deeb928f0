using System;
using System.IO;
using System.Linq;
using BelveNex.Plugins;
using BelveNex.Plugins.Azure.Actions;
using Xunit;

namespace Tests
{
	/// <summary>The table and entity jobs.</summary>
	public class AzureTableTests : AzureSteps
	{
		public AzureTableTests() : base("t")
		{
			OnSession("create_table", "TABLE='" + prefix + "'");
		}

		void Insert(string partitionKey, string rowKey, string properties)
		{
			OnSession("insert_entity", "TABLE='" + prefix + "' PARTITIONKEY='" + partitionKey + "' ROWKEY='" + rowKey + "'", properties);
		}

		static string Property(string name, string type, string value)
		{
			return "<PROPERTY NAME='" + name + "' TYPE='" + type + "' VALUE='" + value + "' />";
		}

		object Cell(string dataset, int row, string column)
		{
			var found = Dataset(dataset);
			return found.Rows[row][Array.IndexOf(found.Columns, column)];
		}

		[Fact]
		public void TablesAreCreatedListedAndDeleted()
		{
			OnSession("create_table", "TABLE='" + prefix + "b'");
			Assert.Equal(AzureStorageError.ResourceAlreadyExist, Fails(() => OnSession("create_table", "TABLE='" + prefix + "b'")));
			OnSession("list_tables", "PREFIX='" + prefix + "' RESULTDATASET='tables'");
			Assert.Equal(new object[] { prefix, prefix + "b" }, Dataset("tables").Rows.Select(row => row[0]).ToArray());
			OnSession("delete_table", "TABLE='" + prefix + "b'");
			Assert.Equal(AzureStorageError.ResourceNotExist, Fails(() => OnSession("delete_table", "TABLE='" + prefix + "b'")));
			Assert.Equal(AzureStorageError.AzureStorageFailed, Fails(() => OnSession("create_table", "TABLE='1bad'")));
		}

		[Fact]
		public void EntitiesAreInsertedWithTheirTypes()
		{
			Guid id = Guid.NewGuid();
			Insert("p", "1", Property("Text", "string", "a, b") + Property("Count", "int", "12") + Property("Big", "int64", "9000000000")
				+ Property("Price", "decimal", "2.5") + Property("Small", "byte", "7") + Property("Flag", "boolean", "true")
				+ Property("When", "datetime", "2024-03-01T09:30:00Z") + Property("Id", "guid", id.ToString()) + Property("Data", "binary", "AAECAw=="));
			OnSession("list_entities", "TABLE='" + prefix + "' RESULTDATASET='all'");
			Assert.Equal("a, b", Cell("all", 0, "Text"));
			Assert.Equal(12, Cell("all", 0, "Count"));
			Assert.Equal(9000000000L, Cell("all", 0, "Big"));
			Assert.Equal(2.5, Cell("all", 0, "Price"));
			Assert.Equal(7, Cell("all", 0, "Small"));
			Assert.Equal(true, Cell("all", 0, "Flag"));
			Assert.Equal(new DateTime(2024, 3, 1, 9, 30, 0, DateTimeKind.Utc), Cell("all", 0, "When"));
			Assert.Equal(id, Cell("all", 0, "Id"));
			Assert.Equal("AAECAw==", Cell("all", 0, "Data"));

			Assert.Equal(AzureStorageError.ResourceAlreadyExist, Fails(() => Insert("p", "1", "")));
			Assert.Equal(AzureStorageError.AzureStorageFailed, Fails(() => Insert("p", "2", Property("Size", "huge", "1"))));
			Assert.Equal(AzureStorageError.AzureStorageFailed, Fails(() => Insert("p", "2", Property("Small", "byte", "300"))));
			Assert.Throws<MissingRequiredParameterException>(() => OnSession("insert_entity", "TABLE='" + prefix + "' PARTITIONKEY='p'"));
		}

		[Fact]
		public void EntitiesAreFilteredUpdatedMovedAndDeleted()
		{
			Insert("a", "1", Property("Orders", "int", "12") + Property("Name", "string", "Ada"));
			Insert("a", "2", Property("Orders", "int", "3"));
			Insert("b", "1", Property("Orders", "int", "40"));
			OnSession("list_entities", "TABLE='" + prefix + "' QUERY=\"PartitionKey eq 'a' and Orders gt 5\" RESULTDATASET='busy'");
			Assert.Single(Dataset("busy").Rows);
			Assert.Equal("1", Cell("busy", 0, "RowKey"));

			player.Context.Variables["orders"] = "13";
			OnSession("update_entity", "TABLE='" + prefix + "' PARTITIONKEY='a' ROWKEY='1'", Property("Orders", "int", "%orders%"));
			OnSession("update_entity", "TABLE='" + prefix + "' PARTITIONKEY='b' ROWKEY='1' NEWPARTITIONKEY='c'", Property("Name", "string", "Hopper"));
			Assert.Equal(AzureStorageError.ResourceNotExist, Fails(() => OnSession("update_entity", "TABLE='" + prefix + "' PARTITIONKEY='b' ROWKEY='1'")));
			OnSession("list_entities", "TABLE='" + prefix + "' RESULTDATASET='all'");
			Assert.Equal(new object[] { "a", "a", "c" }, Dataset("all").Rows.Select(row => row[0]).ToArray());
			Assert.Equal(13, Cell("all", 0, "Orders"));
			Assert.Equal("Ada", Cell("all", 0, "Name"));
			Assert.Equal(40, Cell("all", 2, "Orders"));
			Assert.Equal("Hopper", Cell("all", 2, "Name"));

			OnSession("delete_entity", "TABLE='" + prefix + "' PARTITIONKEY='c' ROWKEY='1'");
			Assert.Equal(AzureStorageError.ResourceNotExist, Fails(() => OnSession("delete_entity", "TABLE='" + prefix + "' PARTITIONKEY='c' ROWKEY='1'")));
			OnSession("delete_entities", "TABLE='" + prefix + "' QUERY='Orders lt 5'");
			OnSession("list_entities", "TABLE='" + prefix + "' RESULTDATASET='all'");
			Assert.Single(Dataset("all").Rows);
			OnSession("delete_entities", "TABLE='" + prefix + "'");
			OnSession("list_entities", "TABLE='" + prefix + "' RESULTDATASET='all'");
			Assert.Empty(Dataset("all").Rows);
		}

		[Fact]
		public void EntitiesAreDownloadedToAFileAndUploaded()
		{
			string file = Path.Combine(Path.GetTempPath(), prefix + ".csv");
			Insert("a", "1", Property("Name", "string", "Ada, \"Ltd\"") + Property("Orders", "int", "12") + Property("Since", "datetime", "2024-03-01T09:30:00Z"));
			Insert("a", "2", Property("Name", "string", "Babbage"));
			OnSession("download_entities", "TABLE='" + prefix + "' FILE='" + file + "' INCLUDECOLUMNTYPES='yes'");
			Assert.Equal(new[] { "PartitionKey,RowKey,Name:string,Orders:int,Since:datetime", "a,1,\"Ada, \"\"Ltd\"\"\",12,2024-03-01T09:30:00.0000000Z", "a,2,Babbage,," }, File.ReadAllLines(file));
			Assert.Equal(AzureStorageError.FileAlreadyExist, Fails(() => OnSession("download_entities", "TABLE='" + prefix + "' FILE='" + file + "'")));
			OnSession("download_entities", "TABLE='" + prefix + "' FILE='" + file + "' OVERWRITE='yes' INCLUDENULLVALUES='no' USECOLUMNHEADER='no'");
			Assert.Equal(new[] { "a,1,\"Ada, \"\"Ltd\"\"\"", "a,2,Babbage" }, File.ReadAllLines(file));

			File.WriteAllLines(file, new[] { "PartitionKey,RowKey,Name,Orders:int,Since:datetime", "a,1,\"Ada, \"\"Ltd\"\"\",14,2024-03-01T09:30:00.0000000Z", "b,9,Turing,," });
			OnSession("upload_entities", "TABLE='" + prefix + "' FILE='" + file + "'");
			OnSession("list_entities", "TABLE='" + prefix + "' RESULTDATASET='all'");
			Assert.Equal(3, Dataset("all").Rows.Count);
			Assert.Equal("Ada, \"Ltd\"", Cell("all", 0, "Name"));
			Assert.Equal(14, Cell("all", 0, "Orders"));
			Assert.Equal(new DateTime(2024, 3, 1, 9, 30, 0, DateTimeKind.Utc), Cell("all", 0, "Since"));
			Assert.Equal("", Cell("all", 2, "Orders"));

			File.WriteAllLines(file, new[] { "c,1,x" });
			OnSession("upload_entities", "TABLE='" + prefix + "' FILE='" + file + "' USECOLUMNHEADER='no'");
			OnSession("list_entities", "TABLE='" + prefix + "' QUERY=\"PartitionKey eq 'c'\" RESULTDATASET='c'");
			Assert.Equal("x", Cell("c", 0, "Column3"));
			Assert.Equal(AzureStorageError.FileNotExist, Fails(() => OnSession("upload_entities", "TABLE='" + prefix + "' FILE='" + file + ".none'")));
		}
	}
}
