using System;
using System.Xml.Linq;
using BelveNex.Host;
using BelveNex.Plugins;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Runtime;
using BelveNex.Plugins.Types;
using Xunit;

// Mono's test host now and then crashed while test classes ran side by side; they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Plays the Azure plug-in's steps in the host stand-in against the local Azure Storage server (Azurite), through session 's'.</summary>
	public abstract class AzureSteps
	{
		protected const string DevKey = "Eby8vdM02xNOcqFlqUwJPLlmEtlCDXJ1OUzFT50uSRZ6IFsuFq2UVErCz4I6tq/K1SZFPTOtr/KBHBeksoGMGw==";
		protected readonly TaskPlayer player = new TaskPlayer(new[] { typeof(AzureStorageAction).Assembly, typeof(AzureStorageRunTime).Assembly });
		protected readonly string prefix;

		protected AzureSteps(string letter)
		{
			prefix = letter + Guid.NewGuid().ToString("N").Substring(0, 8);
			player.Context.Output = line => { };
			Run("create_session", "SESSION='s' " + Account(DevKey));
		}

		protected static string Account(string key)
		{
			return "ACCOUNTNAME='devstoreaccount1' PROTOCOL='http' ACCESSKEY='" + new AzureStorageAction().Encrypt(key) + "'"
				+ " BLOBENDPOINT='http://127.0.0.1:10000/devstoreaccount1' QUEUEENDPOINT='http://127.0.0.1:10001/devstoreaccount1'"
				+ " TABLEENDPOINT='http://127.0.0.1:10002/devstoreaccount1'";
		}

		protected void Run(string activity, string parameters, string rows = "")
		{
			player.Play(new AmlParam(XElement.Parse("<AMAZURESTORAGE ACTIVITY='" + activity + "' " + parameters + ">" + rows + "</AMAZURESTORAGE>")));
		}

		protected void OnSession(string activity, string parameters, string rows = "")
		{
			Run(activity, "PROVIDER='session_based' SESSION='s' " + parameters, rows);
		}

		protected DataSet Dataset(string name)
		{
			return player.Context.Datasets[name];
		}

		protected static Enum Fails(Action step)
		{
			return Assert.Throws<ActivityException>(step).Error;
		}
	}
}
