/*
 * Stand-in for the 1.x Azure storage client, which no registry serves: the account and credential
 * names the plug-in's clients are written against, handing on to the served 9.3.3 library.
 */
using System;
using V9 = Microsoft.WindowsAzure.Storage;

namespace Microsoft.WindowsAzure
{
	public class StorageCredentialsAccountAndKey
	{
		internal readonly V9.Auth.StorageCredentials Inner;

		public StorageCredentialsAccountAndKey(string accountName, string key)
		{
			Inner = new V9.Auth.StorageCredentials(accountName, key);
		}
	}

	public class CloudStorageAccount
	{
		internal readonly V9.CloudStorageAccount Inner;

		/// <summary>
		/// Under Mono a DELETE sent without a length now and then fails with "Error writing headers"
		/// after the server has acted on it, and the retry then finds nothing to delete; an explicit
		/// zero length avoids that.
		/// </summary>
		static CloudStorageAccount()
		{
			V9.OperationContext.GlobalSendingRequest += (sender, e) =>
			{
				if (e.Request.Method == "DELETE")
					e.Request.ContentLength = 0;
			};
		}

		public CloudStorageAccount(StorageCredentialsAccountAndKey credentials, Uri blobEndpoint, Uri queueEndpoint, Uri tableEndpoint)
		{
			Inner = new V9.CloudStorageAccount(credentials.Inner, blobEndpoint, queueEndpoint, tableEndpoint, null);
		}

		public CloudStorageAccount(StorageCredentialsAccountAndKey credentials, bool useHttps)
		{
			Inner = new V9.CloudStorageAccount(credentials.Inner, useHttps);
		}

		public StorageClient.CloudQueueClient CreateCloudQueueClient()
		{
			return new StorageClient.CloudQueueClient(Inner.CreateCloudQueueClient());
		}

		public StorageClient.CloudBlobClient CreateCloudBlobClient()
		{
			return new StorageClient.CloudBlobClient(Inner.CreateCloudBlobClient());
		}

		/// <summary>
		/// The 1.x table client spoke the Atom format, which the local server doesn't parse; tables
		/// are reached through the served library's JSON table client itself.
		/// </summary>
		public V9.Table.CloudTableClient CreateCloudTableClient()
		{
			return Inner.CreateCloudTableClient();
		}
	}
}

namespace Microsoft.WindowsAzure.StorageClient
{
	[Flags]
	public enum QueueListingDetails
	{
		None = 0,
		Metadata = 1,
		All = 1
	}

	[Flags]
	public enum ContainerListingDetails
	{
		None = 0,
		Metadata = 1,
		All = 1
	}

	[Flags]
	public enum BlobListingDetails
	{
		None = 0,
		Snapshots = 1,
		Metadata = 2,
		UncommittedBlobs = 4,
		All = 7
	}

	public enum DeleteSnapshotsOption
	{
		None,
		IncludeSnapshots,
		DeleteSnapshotsOnly
	}

	/// <summary>One page of a listing, with the means to fetch the next.</summary>
	public class ResultSegment<T>
	{
		readonly Func<object, ResultSegment<T>> next;

		internal ResultSegment(System.Collections.Generic.IEnumerable<T> results, object continuationToken, Func<object, ResultSegment<T>> next)
		{
			Results = results;
			ContinuationToken = continuationToken;
			this.next = next;
		}

		public System.Collections.Generic.IEnumerable<T> Results { get; private set; }

		public object ContinuationToken { get; private set; }

		public bool HasMoreResults
		{
			get { return ContinuationToken != null; }
		}

		public ResultSegment<T> GetNext()
		{
			return next(ContinuationToken);
		}
	}
}
