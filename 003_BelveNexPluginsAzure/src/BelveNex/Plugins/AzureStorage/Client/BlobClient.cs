/*
 * Wraps a storage account's blob service so that automation actions can manage containers and
 * blobs and get results back as tables, as QueueClient does for queues. ConnectToAzureStorage must
 * run first, because it builds the single blob client that every other method reads. Listing
 * methods build a table with fixed column names; metadata is flattened into one text cell with one
 * key=value pair per line.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.WindowsAzure.StorageClient;
using BelveNex.Plugins.Types;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Constructs;
using Belvenex.Plugins.AzureStorage.Constructs;

namespace Belvenex.Plugins.AzureStorage.Client
{
    /// <summary>
    /// Holds one connection's state, so each instance talks to the one account it was last
    /// connected to.
    /// </summary>
    public class BlobClient
    {
        #region "Properties"
        private CloudBlobClient blobClient;
        #endregion
        #region "Methods"

        /// <summary>
        /// Connect Azure storage
        /// </summary>
        /// <param name="config"></param>
        public void ConnectToAzureStorage(AzureStorgeConfigConstruct config)
        {
            blobClient = QueueClient.CreateStorageAccount(config).CreateCloudBlobClient();

            // A zero or negative timeout leaves the client's own timeout in place.
            if (config.Timeout > 0 && config.Timeout != 90)//90 sec is the default
            {
                blobClient.Timeout = TimeSpan.FromSeconds(config.Timeout);
            }
        }

        /// <summary>
        /// List all containers whose names start with the prefix
        /// </summary>
        public DataSet ListContainers(string prefix, string listingDetails)
        {
            DataSet resultDataset = new DataSet(new string[] { "Name", "Uri", "LastModified", "ETag", "Metadata" });

            ContainerListingDetails containerListingDetails = new ContainerListingDetails();
            // Text that doesn't parse lists the containers without their metadata.
            Enum.TryParse(listingDetails, true, out containerListingDetails);

            foreach (CloudBlobContainer container in blobClient.ListContainers(prefix, containerListingDetails))
            {
                resultDataset.Rows.Add(resultDataset.CreateRow(
                    container.Name, container.Uri, container.Properties.LastModifiedUtc, container.Properties.ETag, MetadataText(container.Metadata)));
            }
            return resultDataset;
        }

        private static string MetadataText(NameValueCollection metadata)
        {
            StringBuilder metadataText = new StringBuilder();
            foreach (string metadataKey in metadata.Keys)
            {
                metadataText.AppendLine(string.Format("{0}={1}", metadataKey, metadata.Get(metadataKey)));
            }
            return metadataText.ToString();
        }

        /// <summary>
        /// Create a container with its public access level and metadata
        /// </summary>
        public void CreateContainer(string containerName, ContainerPublicAccessType accessType, NameValueCollection metadata)
        {
            CloudBlobContainer container = blobClient.GetContainerReference(containerName);
            container.Metadata.Add(metadata);
            container.Create();

            // A new container is private; any other level is set once it exists.
            if (accessType != ContainerPublicAccessType.Private)
            {
                BlobContainerPermissions permissions = new BlobContainerPermissions();
                permissions.PublicAccess = ToPublicAccess(accessType);
                container.SetPermissions(permissions);
            }
        }

        private static BlobContainerPublicAccessType ToPublicAccess(ContainerPublicAccessType accessType)
        {
            if (accessType == ContainerPublicAccessType.PublicContainer) return BlobContainerPublicAccessType.Container;
            if (accessType == ContainerPublicAccessType.PublicBlob) return BlobContainerPublicAccessType.Blob;
            return BlobContainerPublicAccessType.Off;
        }

        /// <summary>
        /// Update a container's metadata, public access level and shared access policies
        /// </summary>
        public void UpdateContainer(string containerName, UpdateContainerConstruct construct)
        {
            CloudBlobContainer container = blobClient.GetContainerReference(containerName);

            // Like queue metadata: cleared first when asked, and the whole collection sent back.
            if (construct.ClearMetadata || construct.MetaData.Count > 0)
            {
                container.FetchAttributes();
                if (construct.ClearMetadata) container.Metadata.Clear();
                container.Metadata.Add(construct.MetaData);
                container.SetMetadata();
            }

            // A policy of the same name as one the container has replaces it; the others stay
            // unless they are cleared.
            if (construct.UpdatePublicAccess || construct.ClearPolicies || construct.Policies.Count > 0)
            {
                BlobContainerPermissions permissions = container.GetPermissions();
                if (construct.UpdatePublicAccess) permissions.PublicAccess = ToPublicAccess(construct.PublicAccess);
                if (construct.ClearPolicies) permissions.SharedAccessPolicies.Clear();
                foreach (SharedAccessPolicyConstruct policy in construct.Policies)
                {
                    SharedAccessPolicy accessPolicy = new SharedAccessPolicy();
                    accessPolicy.SharedAccessStartTime = ParseTime(policy.StartTime);
                    accessPolicy.SharedAccessExpiryTime = ParseTime(policy.ExpiryTime);
                    permissions.SharedAccessPolicies[policy.Name] = accessPolicy;
                }
                container.SetPermissions(permissions);
            }
        }

        /// <summary>
        /// A time as a step writes it, taken as UTC unless it names its zone; empty text is no time.
        /// </summary>
        private static DateTime? ParseTime(string time)
        {
            if (string.IsNullOrEmpty(time)) return null;
            return DateTime.Parse(time, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        }

        /// <summary>
        /// Delete a container
        /// </summary>
        public void DeleteContainer(string containerName)
        {
            CloudBlobContainer container = blobClient.GetContainerReference(containerName);
            container.Delete();
        }

        /// <summary>
        /// Gets a container's shared access policies, and its public access level as the name of
        /// the plug-in's level
        /// </summary>
        public DataSet GetContainerPermissions(string containerName, out string accessLevel)
        {
            DataSet resultDataset = new DataSet(new string[] { "Name", "StartTime", "ExpiryTime", "Permissions" });

            CloudBlobContainer container = blobClient.GetContainerReference(containerName);
            BlobContainerPermissions permissions = container.GetPermissions();

            if (permissions.PublicAccess == BlobContainerPublicAccessType.Container) accessLevel = ContainerPublicAccessType.PublicContainer.ToString();
            else if (permissions.PublicAccess == BlobContainerPublicAccessType.Blob) accessLevel = ContainerPublicAccessType.PublicBlob.ToString();
            else accessLevel = ContainerPublicAccessType.Private.ToString();

            foreach (KeyValuePair<string, SharedAccessPolicy> policy in permissions.SharedAccessPolicies)
            {
                resultDataset.Rows.Add(resultDataset.CreateRow(
                    policy.Key, TimeText(policy.Value.SharedAccessStartTime), TimeText(policy.Value.SharedAccessExpiryTime),
                    SharedAccessPolicy.PermissionsToString(policy.Value.Permissions)));
            }
            return resultDataset;
        }

        private static string TimeText(DateTime? time)
        {
            return time.HasValue ? time.Value.ToString("u", CultureInfo.InvariantCulture) : string.Empty;
        }

        /// <summary>
        /// List the blobs of a container: flat lists every blob, otherwise the top-level blobs and
        /// directories. Snapshots can only be listed flat.
        /// </summary>
        public DataSet ListBlobs(string containerName, bool useFlat, string listingDetails)
        {
            DataSet resultDataset = new DataSet(new string[] { "Name", "Uri", "Length", "ContentType", "LastModified", "SnapshotTime", "Metadata" });

            BlobListingDetails blobListingDetails = new BlobListingDetails();
            Enum.TryParse(listingDetails, true, out blobListingDetails);

            BlobRequestOptions options = new BlobRequestOptions();
            options.UseFlatBlobListing = useFlat;
            options.BlobListingDetails = blobListingDetails;

            CloudBlobContainer container = blobClient.GetContainerReference(containerName);
            foreach (IListBlobItem item in container.ListBlobs(options))
            {
                CloudBlob blob = item as CloudBlob;
                // A directory has only its name and address.
                if (blob == null)
                {
                    resultDataset.Rows.Add(resultDataset.CreateRow(
                        ((CloudBlobDirectory)item).Prefix, item.Uri, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty));
                    continue;
                }
                resultDataset.Rows.Add(resultDataset.CreateRow(
                    blob.Name, blob.Uri, blob.Properties.Length, blob.Properties.ContentType, blob.Properties.LastModifiedUtc,
                    TimeText(blob.SnapshotTime), MetadataText(blob.Metadata)));
            }
            return resultDataset;
        }

        /// <summary>
        /// Upload a file as the blob of the file's name
        /// </summary>
        public void UploadBlob(string containerName, string filePath)
        {
            CloudBlob blob = blobClient.GetContainerReference(containerName).GetBlobReference(Path.GetFileName(filePath));
            blob.UploadFile(filePath);
        }

        /// <summary>
        /// Upload text as a blob
        /// </summary>
        public void UploadBlobText(string containerName, string blobName, string text)
        {
            CloudBlob blob = blobClient.GetContainerReference(containerName).GetBlobReference(blobName);
            blob.UploadText(text);
        }

        /// <summary>
        /// Download a blob to a file, replacing any file of that name
        /// </summary>
        public void DownloadBlob(string containerName, string blobName, string fileName)
        {
            CloudBlob blob = blobClient.GetContainerReference(containerName).GetBlobReference(blobName);
            blob.DownloadToFile(fileName);
        }

        /// <summary>
        /// Download a blob as text
        /// </summary>
        public string DownloadBlobText(string containerName, string blobName)
        {
            CloudBlob blob = blobClient.GetContainerReference(containerName).GetBlobReference(blobName);
            return blob.DownloadText();
        }

        /// <summary>
        /// Delete a blob; the snapshot option names a DeleteSnapshotsOption, and text that
        /// doesn't parse deletes the blob alone, which fails while it has snapshots.
        /// </summary>
        public void DeleteBlob(string containerName, string blobName, string snapshotOption)
        {
            DeleteSnapshotsOption deleteSnapshotsOption = DeleteSnapshotsOption.None;
            Enum.TryParse(snapshotOption, true, out deleteSnapshotsOption);

            BlobRequestOptions options = new BlobRequestOptions();
            options.DeleteSnapshotsOption = deleteSnapshotsOption;

            CloudBlob blob = blobClient.GetContainerReference(containerName).GetBlobReference(blobName);
            blob.Delete(options);
        }

        /// <summary>
        /// Copy a blob, with its properties and metadata, to another name or container
        /// </summary>
        public void CopyBlob(string sourceContainer, string sourceBlob, string destinationContainer, string destinationBlob)
        {
            CloudBlob source = blobClient.GetContainerReference(sourceContainer).GetBlobReference(sourceBlob);
            CloudBlob destination = blobClient.GetContainerReference(destinationContainer).GetBlobReference(destinationBlob);
            destination.CopyFromBlob(source);
        }

        /// <summary>
        /// Rename a blob: copy it, then delete the source with the snapshot option
        /// </summary>
        public void RenameBlob(string sourceContainer, string sourceBlob, string destinationContainer, string destinationBlob, string snapshotOption)
        {
            CopyBlob(sourceContainer, sourceBlob, destinationContainer, destinationBlob);
            DeleteBlob(sourceContainer, sourceBlob, snapshotOption);
        }

        /// <summary>
        /// Take a snapshot of a blob
        /// </summary>
        public void SnapshotBlob(string containerName, string blobName)
        {
            CloudBlob blob = blobClient.GetContainerReference(containerName).GetBlobReference(blobName);
            blob.CreateSnapshot();
        }

        /// <summary>
        /// Set a blob's headers and metadata
        /// </summary>
        public void SetBlobProperties(string containerName, string blobName, UpdateBlobConstruct construct)
        {
            CloudBlob blob = blobClient.GetContainerReference(containerName).GetBlobReference(blobName);
            // The blob's current headers and metadata are fetched first, so that what the step
            // leaves out keeps its value.
            blob.FetchAttributes();

            if (construct.SetProperty)
            {
                if (!string.IsNullOrEmpty(construct.CacheControl)) blob.Properties.CacheControl = construct.CacheControl;
                if (!string.IsNullOrEmpty(construct.ContentLanguage)) blob.Properties.ContentLanguage = construct.ContentLanguage;
                if (!string.IsNullOrEmpty(construct.ContentEncoding)) blob.Properties.ContentEncoding = construct.ContentEncoding;
                if (!string.IsNullOrEmpty(construct.ContentType)) blob.Properties.ContentType = construct.ContentType;
                if (!string.IsNullOrEmpty(construct.ContentMD5)) blob.Properties.ContentMD5 = construct.ContentMD5;
                blob.SetProperties();
            }

            if (construct.ClearMetadata || construct.MetaData.Count > 0)
            {
                if (construct.ClearMetadata) blob.Metadata.Clear();
                blob.Metadata.Add(construct.MetaData);
                blob.SetMetadata();
            }
        }

        /// <summary>
        /// The address of a blob with a shared access signature: under the container's policy of
        /// the construct's name, or for the construct's times when it has no name.
        /// </summary>
        public string GetSharedAccessSignature(string containerName, string blobName, SharedAccessPolicyConstruct policy, bool read, bool write, bool delete, bool list)
        {
            CloudBlob blob = blobClient.GetContainerReference(containerName).GetBlobReference(blobName);

            SharedAccessPolicy accessPolicy = new SharedAccessPolicy();
            if (read) accessPolicy.Permissions |= SharedAccessPermissions.Read;
            if (write) accessPolicy.Permissions |= SharedAccessPermissions.Write;
            if (delete) accessPolicy.Permissions |= SharedAccessPermissions.Delete;
            if (list) accessPolicy.Permissions |= SharedAccessPermissions.List;

            string policyName = null;
            if (!string.IsNullOrEmpty(policy.Name))
            {
                policyName = policy.Name;
            }
            else
            {
                accessPolicy.SharedAccessStartTime = ParseTime(policy.StartTime);
                accessPolicy.SharedAccessExpiryTime = ParseTime(policy.ExpiryTime);
            }
            return blob.Uri.AbsoluteUri + blob.GetSharedAccessSignature(accessPolicy, policyName);
        }
        #endregion
    }
}
