using System;
using System.IO;
using System.Linq;
using System.Net;
using BelveNex.Plugins.Azure.Actions;
using Xunit;

namespace Tests
{
	/// <summary>The blob and container jobs.</summary>
	public class AzureBlobTests : AzureSteps
	{
		readonly string folder;

		public AzureBlobTests() : base("b")
		{
			folder = Path.Combine(Path.GetTempPath(), prefix);
			Directory.CreateDirectory(folder);
			OnSession("create_container", "CONTAINER='" + prefix + "'");
		}

		string Blob(string name, string parameters = "")
		{
			return "CONTAINER='" + prefix + "' BLOB='" + name + "' " + parameters;
		}

		object[] Column(string dataset, int column)
		{
			return Dataset(dataset).Rows.Select(row => row[column]).ToArray();
		}

		[Fact]
		public void ContainersAreCreatedListedAndDeleted()
		{
			OnSession("create_container", "CONTAINER='" + prefix + "-a' ACCESSLEVEL='publiccontainer'", "<METADATA NAME='owner' VALUE='sales' />");
			Assert.Equal(AzureStorageError.ContainerAlreadyExist, Fails(() => OnSession("create_container", "CONTAINER='" + prefix + "-a'")));
			OnSession("blob_listcontainers", "PREFIX='" + prefix + "' LISTING='Metadata' RESULTDATASET='containers'");
			Assert.Equal(new object[] { prefix, prefix + "-a" }, Column("containers", 0));
			Assert.Equal("owner=sales" + Environment.NewLine, Dataset("containers").Rows[1][4]);
			OnSession("blob_listcontainers", "PREFIX='" + prefix + "' RESULTDATASET='containers'");
			Assert.Equal("", Dataset("containers").Rows[1][4]);

			OnSession("get_container_permissions", "CONTAINER='" + prefix + "-a' RESULTVARIABLE='access'");
			Assert.Equal("PublicContainer", player.Context.Variables["access"]);
			OnSession("delete_container", "CONTAINER='" + prefix + "-a'");
			Assert.Equal(AzureStorageError.ContainerNotExist, Fails(() => OnSession("delete_container", "CONTAINER='" + prefix + "-a'")));
			Assert.Equal(AzureStorageError.AzureStorageFailed, Fails(() => OnSession("create_container", "CONTAINER='Bad_Container'")));
		}

		[Fact]
		public void ContainerUpdatesAccessMetadataAndPolicies()
		{
			string policy = "<SHAREDACCESSPOLICY NAME='%name%' STARTTIME='2026-01-01T00:00:00Z' EXPIRYTIME='2036-01-01T00:00:00Z' />";
			player.Context.Variables["name"] = "readers";
			OnSession("update_container", "CONTAINER='" + prefix + "' ACCESSLEVEL='publicblob'", "<METADATA NAME='a' VALUE='1' />" + policy);
			player.Context.Variables["name"] = "writers";
			OnSession("update_container", "CONTAINER='" + prefix + "'", "<METADATA NAME='b' VALUE='2' />" + policy);
			OnSession("get_container_permissions", "CONTAINER='" + prefix + "' RESULTVARIABLE='access' RESULTDATASET='policies'");
			Assert.Equal("PublicBlob", player.Context.Variables["access"]);
			Assert.Equal(new object[] { "readers", "writers" }, Column("policies", 0).OrderBy(name => name).ToArray());
			Assert.Equal("2036-01-01 00:00:00Z", Dataset("policies").Rows[0][2]);

			OnSession("update_container", "CONTAINER='" + prefix + "' ACCESSLEVEL='private' CLEARMETADATA='yes' CLEARSAP='yes'", "<METADATA NAME='c' VALUE='3' />");
			OnSession("get_container_permissions", "CONTAINER='" + prefix + "' RESULTVARIABLE='access' RESULTDATASET='policies'");
			Assert.Equal("Private", player.Context.Variables["access"]);
			Assert.Empty(Dataset("policies").Rows);
			OnSession("blob_listcontainers", "PREFIX='" + prefix + "' LISTING='Metadata' RESULTDATASET='containers'");
			Assert.Equal("c=3" + Environment.NewLine, Dataset("containers").Rows[0][4]);
		}

		[Fact]
		public void BlobsAreUploadedListedAndDownloaded()
		{
			string file = Path.Combine(folder, "order.xml");
			File.WriteAllText(file, "<order />");
			OnSession("upload_blob", "CONTAINER='" + prefix + "' FILE='" + file + "'");
			OnSession("upload_blob", Blob("2026/summary.txt", "TEXT='total 42'"));
			Assert.Equal(AzureStorageError.FileNotExist, Fails(() => OnSession("upload_blob", "CONTAINER='" + prefix + "' FILE='" + file + ".none'")));

			OnSession("list_blobs", "CONTAINER='" + prefix + "' RESULTDATASET='flat'");
			Assert.Equal(new object[] { "2026/summary.txt", "order.xml" }, Column("flat", 0));
			Assert.Equal(8L, Dataset("flat").Rows[0][2]);
			OnSession("list_blobs", "CONTAINER='" + prefix + "' USEFLATLISTING='no' RESULTDATASET='top'");
			Assert.Equal(new object[] { "2026/", "order.xml" }, Column("top", 0));

			OnSession("donwload_blob", Blob("2026/summary.txt", "RESULTVARIABLE='summary'"));
			Assert.Equal("total 42", player.Context.Variables["summary"]);
			string copy = Path.Combine(folder, "copy.xml");
			OnSession("donwload_blob", Blob("order.xml", "FILE='" + copy + "'"));
			Assert.Equal("<order />", File.ReadAllText(copy));
			File.WriteAllText(copy, "kept");
			Assert.Equal(AzureStorageError.FileAlreadyExist, Fails(() => OnSession("donwload_blob", Blob("order.xml", "FILE='" + copy + "'"))));
			Assert.Equal("kept", File.ReadAllText(copy));
			OnSession("donwload_blob", Blob("order.xml", "FILE='" + copy + "' OVERWRITE='yes'"));
			Assert.Equal("<order />", File.ReadAllText(copy));
			Assert.Equal(AzureStorageError.BlobNotExist, Fails(() => OnSession("donwload_blob", Blob("none.txt", "RESULTVARIABLE='summary'"))));
		}

		[Fact]
		public void BlobsAreSnapshottedCopiedRenamedAndDeleted()
		{
			OnSession("upload_blob", Blob("a.txt", "TEXT='first'"));
			OnSession("snapshot_blob", Blob("a.txt"));
			OnSession("snapshot_blob", Blob("a.txt"));
			OnSession("list_blobs", "CONTAINER='" + prefix + "' LISTING='Snapshots' RESULTDATASET='all'");
			Assert.Equal(3, Dataset("all").Rows.Count);
			Assert.Equal(2, Column("all", 5).Count(time => (string)time != ""));

			Assert.Equal(AzureStorageError.AzureStorageFailed, Fails(() => OnSession("delete_blob", Blob("a.txt"))));
			OnSession("delete_blob", Blob("a.txt", "DELETESNAPSHOT='DeleteSnapshotsOnly'"));
			OnSession("list_blobs", "CONTAINER='" + prefix + "' LISTING='Snapshots' RESULTDATASET='all'");
			Assert.Single(Dataset("all").Rows);

			OnSession("snapshot_blob", Blob("a.txt"));
			OnSession("copy_blob", "SOURCECONTAINER='" + prefix + "' SOURCEBLOB='a.txt' DESTCONTAINER='" + prefix + "' DESTBLOB='b.txt'");
			OnSession("rename_blob", "SOURCECONTAINER='" + prefix + "' SOURCEBLOB='a.txt' DESTCONTAINER='" + prefix + "' DESTBLOB='c.txt' DELETESNAPSHOT='IncludeSnapshots'");
			OnSession("list_blobs", "CONTAINER='" + prefix + "' LISTING='Snapshots' RESULTDATASET='all'");
			Assert.Equal(new object[] { "b.txt", "c.txt" }, Column("all", 0));
			OnSession("donwload_blob", Blob("c.txt", "RESULTVARIABLE='text'"));
			Assert.Equal("first", player.Context.Variables["text"]);
			Assert.Equal(AzureStorageError.BlobNotExist, Fails(() => OnSession("rename_blob", "SOURCECONTAINER='" + prefix + "' SOURCEBLOB='a.txt' DESTCONTAINER='" + prefix + "' DESTBLOB='d.txt'")));
		}

		[Fact]
		public void BlobPropertiesSetHeadersAndMetadata()
		{
			OnSession("upload_blob", Blob("a.txt", "TEXT='x'"));
			OnSession("set_blobproperties", Blob("a.txt", "CONTENTTYPE='text/plain' CACHECONTROL='no-cache'"), "<METADATA NAME='a' VALUE='1' />");
			OnSession("set_blobproperties", Blob("a.txt"), "<METADATA NAME='b' VALUE='2' />");
			OnSession("list_blobs", "CONTAINER='" + prefix + "' LISTING='Metadata' RESULTDATASET='blobs'");
			Assert.Equal("text/plain", Dataset("blobs").Rows[0][3]);
			Assert.Equal("a=1" + Environment.NewLine + "b=2" + Environment.NewLine, Dataset("blobs").Rows[0][6]);

			OnSession("set_blobproperties", Blob("a.txt", "CLEARMETADATA='yes'"));
			OnSession("list_blobs", "CONTAINER='" + prefix + "' LISTING='Metadata' RESULTDATASET='blobs'");
			Assert.Equal("", Dataset("blobs").Rows[0][6]);
			Assert.Equal("text/plain", Dataset("blobs").Rows[0][3]);
		}

		[Fact]
		public void SharedAccessSignatureGrantsItsPermissions()
		{
			OnSession("upload_blob", Blob("a.txt", "TEXT='shared'"));
			string times = "STARTTIME='2026-01-01T00:00:00Z' EXPIRYTIME='2036-01-01T00:00:00Z' ";
			OnSession("access_signature", Blob("a.txt", times + "RESULTVARIABLE='link'"));
			string link = (string)player.Context.Variables["link"];
			Assert.Contains("sp=r", link);
			Assert.Equal("shared", new WebClient().DownloadString(link));
			Assert.Equal(HttpStatusCode.Forbidden, Status("http://127.0.0.1:10000/devstoreaccount1/" + prefix + "/a.txt"));

			OnSession("access_signature", Blob("a.txt", times + "READ='no' WRITE='yes' RESULTVARIABLE='link'"));
			Assert.Contains("sp=w", (string)player.Context.Variables["link"]);
			Assert.Equal(HttpStatusCode.Forbidden, Status((string)player.Context.Variables["link"]));
			OnSession("access_signature", Blob("a.txt", "POLICY='readers' RESULTVARIABLE='link'"));
			Assert.Contains("si=readers", (string)player.Context.Variables["link"]);
		}

		static HttpStatusCode Status(string address)
		{
			var error = Assert.Throws<WebException>(() => new WebClient().DownloadString(address));
			return ((HttpWebResponse)error.Response).StatusCode;
		}
	}
}
