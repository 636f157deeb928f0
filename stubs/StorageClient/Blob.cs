/*
 * Stand-in for the 1.x Azure storage client, which no registry serves: the blob and container
 * names the plug-in's BlobClient is written against, handing on to the served 9.3.3 library.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using V9 = Microsoft.WindowsAzure.Storage;

namespace Microsoft.WindowsAzure.StorageClient
{
	public enum BlobContainerPublicAccessType
	{
		Off,
		Container,
		Blob
	}

	[Flags]
	public enum SharedAccessPermissions
	{
		None = 0,
		Read = 1,
		Write = 2,
		Delete = 4,
		List = 8
	}

	public class SharedAccessPolicy
	{
		public DateTime? SharedAccessStartTime { get; set; }
		public DateTime? SharedAccessExpiryTime { get; set; }
		public SharedAccessPermissions Permissions { get; set; }

		/// <summary>The permissions as the service writes them, for example "rl".</summary>
		public static string PermissionsToString(SharedAccessPermissions permissions)
		{
			return V9.Blob.SharedAccessBlobPolicy.PermissionsToString((V9.Blob.SharedAccessBlobPermissions)permissions);
		}

		internal V9.Blob.SharedAccessBlobPolicy ToV9()
		{
			return new V9.Blob.SharedAccessBlobPolicy
			{
				SharedAccessStartTime = SharedAccessStartTime.HasValue ? new DateTimeOffset(SharedAccessStartTime.Value.ToUniversalTime()) : (DateTimeOffset?)null,
				SharedAccessExpiryTime = SharedAccessExpiryTime.HasValue ? new DateTimeOffset(SharedAccessExpiryTime.Value.ToUniversalTime()) : (DateTimeOffset?)null,
				Permissions = (V9.Blob.SharedAccessBlobPermissions)Permissions
			};
		}
	}

	public class BlobContainerPermissions
	{
		public BlobContainerPermissions()
		{
			SharedAccessPolicies = new Dictionary<string, SharedAccessPolicy>();
		}

		public BlobContainerPublicAccessType PublicAccess { get; set; }

		public Dictionary<string, SharedAccessPolicy> SharedAccessPolicies { get; private set; }
	}

	public class BlobRequestOptions
	{
		public bool UseFlatBlobListing { get; set; }
		public BlobListingDetails BlobListingDetails { get; set; }
		public DeleteSnapshotsOption DeleteSnapshotsOption { get; set; }
	}

	public class CloudBlobClient
	{
		readonly V9.Blob.CloudBlobClient inner;

		internal CloudBlobClient(V9.Blob.CloudBlobClient inner)
		{
			this.inner = inner;
		}

		public TimeSpan Timeout
		{
			get { return inner.DefaultRequestOptions.ServerTimeout ?? TimeSpan.Zero; }
			set { inner.DefaultRequestOptions.ServerTimeout = value; }
		}

		public CloudBlobContainer GetContainerReference(string containerAddress)
		{
			return new CloudBlobContainer(inner.GetContainerReference(containerAddress));
		}

		public IEnumerable<CloudBlobContainer> ListContainers(string prefix, ContainerListingDetails detailsIncluded)
		{
			V9.Blob.ContainerListingDetails details = (detailsIncluded & ContainerListingDetails.Metadata) != 0
				? V9.Blob.ContainerListingDetails.Metadata : V9.Blob.ContainerListingDetails.None;
			return inner.ListContainers(prefix, details).Select(c => new CloudBlobContainer(c));
		}
	}

	public class BlobContainerProperties
	{
		public string ETag { get; internal set; }
		public DateTime LastModifiedUtc { get; internal set; }
	}

	public class CloudBlobContainer
	{
		readonly V9.Blob.CloudBlobContainer inner;
		NameValueCollection metadata;

		internal CloudBlobContainer(V9.Blob.CloudBlobContainer inner)
		{
			this.inner = inner;
		}

		public string Name { get { return inner.Name; } }

		public Uri Uri { get { return inner.Uri; } }

		public BlobContainerProperties Properties
		{
			get { return new BlobContainerProperties { ETag = inner.Properties.ETag, LastModifiedUtc = inner.Properties.LastModified?.UtcDateTime ?? DateTime.MinValue }; }
		}

		/// <summary>The metadata last fetched or listed; Create and SetMetadata send it whole.</summary>
		public NameValueCollection Metadata
		{
			get { return metadata ?? (metadata = Collection(inner.Metadata)); }
		}

		internal static NameValueCollection Collection(IDictionary<string, string> pairs)
		{
			NameValueCollection collection = new NameValueCollection();
			foreach (KeyValuePair<string, string> pair in pairs)
				collection.Add(pair.Key, pair.Value);
			return collection;
		}

		internal static void CopyTo(NameValueCollection collection, IDictionary<string, string> pairs)
		{
			pairs.Clear();
			foreach (string key in collection.AllKeys)
				pairs[key] = collection[key];
		}

		public void Create()
		{
			CopyTo(Metadata, inner.Metadata);
			inner.Create();
		}

		public void Delete() { inner.Delete(); }

		public void FetchAttributes()
		{
			inner.FetchAttributes();
			metadata = null;
		}

		public void SetMetadata()
		{
			CopyTo(Metadata, inner.Metadata);
			inner.SetMetadata();
		}

		public BlobContainerPermissions GetPermissions()
		{
			V9.Blob.BlobContainerPermissions found = inner.GetPermissions();
			BlobContainerPermissions permissions = new BlobContainerPermissions();
			permissions.PublicAccess = found.PublicAccess == V9.Blob.BlobContainerPublicAccessType.Container ? BlobContainerPublicAccessType.Container
				: found.PublicAccess == V9.Blob.BlobContainerPublicAccessType.Blob ? BlobContainerPublicAccessType.Blob : BlobContainerPublicAccessType.Off;
			foreach (KeyValuePair<string, V9.Blob.SharedAccessBlobPolicy> policy in found.SharedAccessPolicies)
			{
				permissions.SharedAccessPolicies[policy.Key] = new SharedAccessPolicy
				{
					SharedAccessStartTime = policy.Value.SharedAccessStartTime?.UtcDateTime,
					SharedAccessExpiryTime = policy.Value.SharedAccessExpiryTime?.UtcDateTime,
					Permissions = (SharedAccessPermissions)policy.Value.Permissions
				};
			}
			return permissions;
		}

		public void SetPermissions(BlobContainerPermissions permissions)
		{
			V9.Blob.BlobContainerPermissions sent = new V9.Blob.BlobContainerPermissions();
			sent.PublicAccess = permissions.PublicAccess == BlobContainerPublicAccessType.Container ? V9.Blob.BlobContainerPublicAccessType.Container
				: permissions.PublicAccess == BlobContainerPublicAccessType.Blob ? V9.Blob.BlobContainerPublicAccessType.Blob : V9.Blob.BlobContainerPublicAccessType.Off;
			foreach (KeyValuePair<string, SharedAccessPolicy> policy in permissions.SharedAccessPolicies)
				sent.SharedAccessPolicies[policy.Key] = policy.Value.ToV9();
			inner.SetPermissions(sent);
		}

		public CloudBlob GetBlobReference(string blobAddress)
		{
			return new CloudBlob(inner.GetBlockBlobReference(blobAddress));
		}

		/// <summary>Every blob, and without flat listing every first-level directory, page after page.</summary>
		public IEnumerable<IListBlobItem> ListBlobs(BlobRequestOptions options)
		{
			foreach (V9.Blob.IListBlobItem item in inner.ListBlobs(null, options.UseFlatBlobListing, (V9.Blob.BlobListingDetails)options.BlobListingDetails))
			{
				V9.Blob.CloudBlob blob = item as V9.Blob.CloudBlob;
				if (blob != null)
					yield return new CloudBlob(blob);
				else
					yield return new CloudBlobDirectory((V9.Blob.CloudBlobDirectory)item);
			}
		}
	}

	public interface IListBlobItem
	{
		Uri Uri { get; }
	}

	public class CloudBlobDirectory : IListBlobItem
	{
		readonly V9.Blob.CloudBlobDirectory inner;

		internal CloudBlobDirectory(V9.Blob.CloudBlobDirectory inner)
		{
			this.inner = inner;
		}

		public Uri Uri { get { return inner.Uri; } }

		public string Prefix { get { return inner.Prefix; } }
	}

	public class BlobProperties
	{
		readonly V9.Blob.BlobProperties inner;

		internal BlobProperties(V9.Blob.BlobProperties inner)
		{
			this.inner = inner;
		}

		public long Length { get { return inner.Length; } }
		public DateTime LastModifiedUtc { get { return inner.LastModified?.UtcDateTime ?? DateTime.MinValue; } }
		public string CacheControl { get { return inner.CacheControl; } set { inner.CacheControl = value; } }
		public string ContentEncoding { get { return inner.ContentEncoding; } set { inner.ContentEncoding = value; } }
		public string ContentLanguage { get { return inner.ContentLanguage; } set { inner.ContentLanguage = value; } }
		public string ContentMD5 { get { return inner.ContentMD5; } set { inner.ContentMD5 = value; } }
		public string ContentType { get { return inner.ContentType; } set { inner.ContentType = value; } }
	}

	public class CloudBlob : IListBlobItem
	{
		readonly V9.Blob.CloudBlob inner;
		NameValueCollection metadata;

		internal CloudBlob(V9.Blob.CloudBlob inner)
		{
			this.inner = inner;
		}

		V9.Blob.CloudBlockBlob Block { get { return (V9.Blob.CloudBlockBlob)inner; } }

		public string Name { get { return inner.Name; } }

		public Uri Uri { get { return inner.Uri; } }

		public DateTime? SnapshotTime { get { return inner.SnapshotTime?.UtcDateTime; } }

		public BlobProperties Properties { get { return new BlobProperties(inner.Properties); } }

		/// <summary>The metadata last fetched or listed; SetMetadata sends it whole.</summary>
		public NameValueCollection Metadata
		{
			get { return metadata ?? (metadata = CloudBlobContainer.Collection(inner.Metadata)); }
		}

		public void UploadFile(string fileName) { Block.UploadFromFile(fileName); }

		public void UploadText(string content) { Block.UploadText(content); }

		public void DownloadToFile(string fileName) { inner.DownloadToFile(fileName, FileMode.Create); }

		public string DownloadText() { return Block.DownloadText(); }

		public void Delete(BlobRequestOptions options)
		{
			inner.Delete((V9.Blob.DeleteSnapshotsOption)options.DeleteSnapshotsOption);
		}

		/// <summary>Copies the source's content, properties and metadata here and waits until the copy is done.</summary>
		public void CopyFromBlob(CloudBlob source)
		{
			Block.StartCopy(source.Block);
			Block.FetchAttributes();
			while (Block.CopyState.Status == V9.Blob.CopyStatus.Pending)
			{
				Thread.Sleep(200);
				Block.FetchAttributes();
			}
			if (Block.CopyState.Status != V9.Blob.CopyStatus.Success)
				throw new InvalidOperationException(Block.CopyState.StatusDescription);
		}

		public CloudBlob CreateSnapshot()
		{
			return new CloudBlob(Block.CreateSnapshot());
		}

		public void FetchAttributes()
		{
			inner.FetchAttributes();
			metadata = null;
		}

		public void SetProperties() { inner.SetProperties(); }

		public void SetMetadata()
		{
			CloudBlobContainer.CopyTo(Metadata, inner.Metadata);
			inner.SetMetadata();
		}

		/// <summary>The query string that grants the policy's access to this blob, starting with '?'.</summary>
		public string GetSharedAccessSignature(SharedAccessPolicy policy, string groupPolicyIdentifier)
		{
			return inner.GetSharedAccessSignature(policy.ToV9(), groupPolicyIdentifier);
		}
	}
}
