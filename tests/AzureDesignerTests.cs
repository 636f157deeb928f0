using System.Collections.Generic;
using System.Xml.Linq;
using BelveNex.Host;
using BelveNex.Plugins;
using AzureUtilities = BelveNex.Plugins.Azure.Client.Utilities;
using Xunit;

namespace Tests
{
	public class AzureDesignerTests
	{
		static readonly TaskPlayer Player = new TaskPlayer(new[] { typeof(AzureUtilities).Assembly });

		static string Describe(string step)
		{
			AmlParam p = new AmlParam(XElement.Parse(step));
			return Player.FindActivity(p).GetStepDescription(p);
		}

		[Fact]
		public void DescriptionEndsWithTheAccountOrTheSession()
		{
			Assert.Equal("Create queue \"orders\" using account \"dev1\"",
				Describe("<AMAZURESTORAGE ACTIVITY='create_queue' QUEUE='orders' ACCOUNTNAME='dev1' />"));
			Assert.Equal("Delete queue \"orders\" using session \"s2\"",
				Describe("<amazurestorage activity='DELETE_QUEUE' QUEUE='orders' PROVIDER='Session_Based' SESSION='s2' />"));
			Assert.Equal("List containers into dataset \"c\" using session \"Session1\"",
				Describe("<AMAZURESTORAGE RESULTDATASET='c' PROVIDER='session_based' />"));
		}

		[Fact]
		public void EnumParameterTakesItsMarkupOrItsDefault()
		{
			Assert.Equal("Create container \"box\" with public access \"Private\" using account \"a\"",
				Describe("<AMAZURESTORAGE ACTIVITY='create_container' CONTAINER='box' ACCOUNTNAME='a' />"));
			Assert.Contains("\"PublicContainer\"", Describe("<AMAZURESTORAGE ACTIVITY='create_container' CONTAINER='box' ACCESSLEVEL='publiccontainer' />"));
			Assert.Throws<SyntaxException>(() => Describe("<AMAZURESTORAGE ACTIVITY='create_container' CONTAINER='box' ACCESSLEVEL='open' />"));
		}

		[Fact]
		public void UnknownActivityStopsTheTask()
		{
			Assert.Throws<ActionNotSupportedException>(() => Describe("<AMAZURESTORAGE ACTIVITY='purge_queue' QUEUE='q' />"));
			List<string> output = new List<string>();
			TaskPlayer player = new TaskPlayer(new[] { typeof(AzureUtilities).Assembly });
			player.Context.Output = output.Add;
			Assert.Equal(1, player.PlayTask(new[] { "<AMAZURESTORAGE ACTIVITY='create_table' TABLE='t1' />", "<AMAZURESTORAGE ACTIVITY='nope' />", "<AMAZURESTORAGE ACTIVITY='create_table' TABLE='t2' />" }));
			Assert.StartsWith("[1] Create table \"t1\"", output[0]);
			Assert.Equal("Step 2 failed: error 1001: The activity 'AMAZURESTORAGE nope' is not supported by this action.", output[2]);
			Assert.Equal(3, output.Count);
		}

		[Fact]
		public void NameValidatorsFollowTheStorageRules()
		{
			Assert.True(AzureUtilities.ValidContainerName("$root"));
			Assert.True(AzureUtilities.ValidContainerName("box-1"));
			Assert.False(AzureUtilities.ValidContainerName("ab"));
			Assert.False(AzureUtilities.ValidContainerName("a--b"));
			Assert.False(AzureUtilities.ValidContainerName("Box"));
			Assert.False(AzureUtilities.ValidContainerName("box-"));
			Assert.True(AzureUtilities.ValidQueueName("orders-2"));
			Assert.False(AzureUtilities.ValidQueueName("-orders"));
			Assert.True(AzureUtilities.ValidTableName("People2"));
			Assert.False(AzureUtilities.ValidTableName("2People"));
			Assert.False(AzureUtilities.ValidTableName("pe"));
			Assert.True(AzureUtilities.ValidBlobName("dir/a b.txt"));
			Assert.False(AzureUtilities.ValidBlobName(""));
		}
	}
}
