/*
 * Wraps a storage account's queue service so that automation actions can manage queues and
 * messages and get results back as tables. ConnectToAzureStorage must run first, because it builds
 * the single queue client that every other method reads. Listing and message-reading methods each
 * build a table with fixed column names and fill it row by row through two shared private helpers,
 * one for queues and one for messages. Message readers can also write message bytes to disk, and
 * GetAllMessages uses GetUniqueFileName to avoid overwriting files. Messages are removed only when
 * the caller asks, using the pop receipt returned by the read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.WindowsAzure.StorageClient;
using Microsoft.WindowsAzure;
using System.IO;
using BelveNex.Plugins.Types;
using BelveNex.Plugins.Azure.Actions;

namespace Belvenex.Plugins.AzureStorage.Client
{
    /// <summary>
    /// Holds one connection's state, so each instance talks to the one account it was last
    /// connected to.
    /// </summary>
    public class QueueClient
    {
        #region "Properties"
        /// <summary>
        /// Assigned only in ConnectToAzureStorage; every other method dereferences it, so calling
        /// them before connecting throws a NullReferenceException.
        /// </summary>
        private CloudQueueClient queueClient;
        /// <summary>
        /// Sets the page size for each listing request, not a cap on the total, because ListQueues
        /// keeps following continuation tokens.
        /// </summary>
        private int PageLimit = 10;
        #endregion
        #region "Methods"

        /// <summary>
        /// Connect Azure storage
        /// </summary>
        /// <param name="config"></param>
        public void ConnectToAzureStorage(Belvenex.Plugins.AzureStorage.Constructs.AzureStorgeConfigConstruct config)
        {
            queueClient = CreateStorageAccount(config).CreateCloudQueueClient();

            // A zero or negative timeout leaves the client's own timeout in place.
            if (config.Timeout > 0 && config.Timeout != 90)//90 sec is the default
            {
                queueClient.Timeout = TimeSpan.FromSeconds(config.Timeout);
            }
        }

        /// <summary>
        /// The account the config names, with the config's proxy set up; the blob client connects
        /// through it too.
        /// </summary>
        internal static CloudStorageAccount CreateStorageAccount(Belvenex.Plugins.AzureStorage.Constructs.AzureStorgeConfigConstruct config)
        {
            // The account name and access key sign every request made by the clients built on it.
            StorageCredentialsAccountAndKey credentials = new StorageCredentialsAccountAndKey(config.AccountName, config.AccessKeyID);
            CloudStorageAccount cloudStorageAccount;
            bool useHttps;
            if (config.Protocol == HttpProtocol.Http)
            {
                useHttps = false;
            }
            else
            {
                useHttps = true;
            }
            // If any one custom endpoint is set, the account is built from explicit blob, queue
            // and table URIs and the protocol choice is not used; otherwise the standard endpoints
            // are used with HTTP or HTTPS as chosen.
            if (!string.IsNullOrEmpty(config.BlobEndpoint) || !string.IsNullOrEmpty(config.QueueEndpoint) || !string.IsNullOrEmpty(config.TableEndpoint))
            {
                cloudStorageAccount = new CloudStorageAccount(credentials,
                                        string.IsNullOrEmpty(config.BlobEndpoint) ? null : new Uri(config.BlobEndpoint),
                                        string.IsNullOrEmpty(config.QueueEndpoint) ? null : new Uri(config.QueueEndpoint),
                                        string.IsNullOrEmpty(config.TableEndpoint) ? null : new Uri(config.TableEndpoint));
            }
            else
                cloudStorageAccount = new CloudStorageAccount(credentials, useHttps);

            //Proxy Construct
            BelveNex.Plugins.Azure.Constructs.ProxyConstruct proxy = config.Proxy;
            // Only an HTTP proxy is applied; any other proxy type leaves the current default proxy
            // untouched.
            if (proxy.Type == ProxyType.Http)
            {
                System.Net.WebProxy webProxy = new System.Net.WebProxy(proxy.Server, proxy.Port);
                // Credentials are attached only when both user name and password are given, so a
                // proxy without credentials is used anonymously.
                if (!string.IsNullOrEmpty(proxy.Username) && !string.IsNullOrEmpty(proxy.Password))
                {
                    webProxy.Credentials = new System.Net.NetworkCredential(proxy.Username, proxy.Password);
                }
                // The default proxy is process-wide, so it applies to every later web request in
                // the process, not just this client, and it stays set after this instance is gone.
                System.Net.WebRequest.DefaultWebProxy = webProxy;
            }
            return cloudStorageAccount;
        }

        /// <summary>
        /// List all Queues
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="listingDetails"></param>
        public DataSet ListQueues(string prefix, string listingDetails)
        {
            // The column order here must match the value order passed to CreateRow in
            // WriteQueuesInResultSegment.
            DataSet resultDataset = new DataSet(new string[] { "Name", "Uri", "TotalMessages", "EncodeMessage", "Metadata" });

            QueueListingDetails queueListingDetails = new QueueListingDetails();
            // The parse ignores case; text that doesn't parse leaves the out value at the enum's
            // zero default, and no error is raised.
            Enum.TryParse(listingDetails, true, out queueListingDetails);

            // The first request returns at most PageLimit queues whose names start with the
            // prefix; the continuation token is null, so it starts at the beginning.
            ResultSegment<CloudQueue> resultSegment = queueClient.ListQueuesSegmented(prefix, queueListingDetails, PageLimit, null);

            if (resultSegment != null)
            {
                foreach (CloudQueue queue in resultSegment.Results)
                {
                    WriteQueuesInResultSegment(resultDataset, queue);
                }

                // After the first page, one more page is fetched when the segment reports more
                // results; the loop below then keeps fetching while a continuation token remains.
                if (resultSegment.HasMoreResults)
                {
                    resultSegment = resultSegment.GetNext();
                    foreach (CloudQueue queue in resultSegment.Results)
                    {
                        WriteQueuesInResultSegment(resultDataset, queue);
                    }
                }

                while (resultSegment.ContinuationToken != null)
                {
                    resultSegment = resultSegment.GetNext();
                    foreach (CloudQueue queue in resultSegment.Results)
                    {
                        WriteQueuesInResultSegment(resultDataset, queue);
                    }
                }
            }
            return resultDataset;

        }
        /// <summary>
        /// Produces one queue row; the message count comes from the listing when it was included,
        /// otherwise from an extra server call for this queue.
        /// </summary>
        private static void WriteQueuesInResultSegment(DataSet resultDataset, CloudQueue queue)
        {
            int queueMessageCount;

            if (queue.ApproximateMessageCount != null)
                queueMessageCount = ((int)queue.ApproximateMessageCount);
            else
                queueMessageCount = queue.RetrieveApproximateMessageCount();

            // Metadata is flattened into one text cell with one key=value pair per line, so keys
            // a=1 and b=2 become "a=1", a newline, "b=2", then a trailing newline.
            StringBuilder metadataText = new StringBuilder();
            if (queue.Metadata != null)
            {
                foreach (string metadataKey in queue.Metadata.Keys)
                {
                    metadataText.AppendLine(string.Format("{0}={1}", metadataKey, queue.Metadata.Get(metadataKey)));
                }
            }

            resultDataset.Rows.Add(resultDataset.CreateRow(
                    queue.Name, queue.Uri, queueMessageCount, queue.EncodeMessage, metadataText.ToString()
                    ));
        }
        /// <summary>
        /// Produces one message row whose value order matches the message table columns; any
        /// timestamp the message lacks becomes an empty string rather than null.
        /// </summary>
        private static void WriteMessageInResultSegment(DataSet resultDataset, CloudQueueMessage msg)
        {
            string expirationTime, insertionTime, nextVisibleTime;

            if (msg.ExpirationTime != null) expirationTime = msg.ExpirationTime.ToString();
            else expirationTime = string.Empty;

            if (msg.InsertionTime != null) insertionTime = msg.InsertionTime.ToString();
            else insertionTime = string.Empty;

            if (msg.NextVisibleTime != null) nextVisibleTime = msg.NextVisibleTime.ToString();
            else nextVisibleTime = string.Empty;

            resultDataset.Rows.Add(resultDataset.CreateRow(
                    msg.Id, msg.AsString, msg.PopReceipt, msg.DequeueCount, insertionTime, expirationTime, nextVisibleTime
                    ));
        }
        /// <summary>
        /// Create a queue
        /// </summary>
        /// <param name="queueName"></param>
        public void CreateQueue(string queueName)
        {
            // Getting a reference makes no server call; the service is contacted only by the
            // operation that follows.
            CloudQueue queue = queueClient.GetQueueReference(queueName);
            queue.Create();
        }

        /// <summary>
        /// Delete a queue
        /// </summary>
        /// <param name="queueName"></param>
        public void DeleteQueue(string queueName)
        {
            CloudQueue queue = queueClient.GetQueueReference(queueName);
            queue.Delete();
        }

        /// <summary>
        /// Clear all messages from a queue
        /// </summary>
        /// <param name="queueName"></param>
        public void ClearQueue(string queueName)
        {
            CloudQueue queue = queueClient.GetQueueReference(queueName);
            queue.Clear();
        }

        /// <summary>
        /// Sets the metadata for a queue
        /// </summary>
        /// <param name="queueName"></param>        
        public void SetQueueMetadata(string queueName, System.Collections.Specialized.NameValueCollection metadataList, bool clearMetadata)
        {
            CloudQueue queue = queueClient.GetQueueReference(queueName);
            // get queue properties first because Metadata will throw an exception if queue properties not fetched first from server
            queue.FetchAttributes();

            // With clearMetadata set, the server's existing pairs are replaced entirely; without
            // it, new keys are added, and a key already present keeps its old value with the new
            // one appended, because NameValueCollection.Add merges values under one key.
            if (clearMetadata) queue.Metadata.Clear();

            queue.Metadata.Add(metadataList);

            // The whole local collection is sent, so it becomes the queue's complete metadata.
            queue.SetMetadata();
        }

        /// <summary>
        /// Peek messages in a queue
        /// </summary>
        /// <param name="queueName"></param>
        /// <returns></returns>
        public DataSet PeekMessages(string queueName)
        {
            DataSet resultDataset = new DataSet(new string[] { "Id", "Text", "PopReceipt", "DequeueCount", "InsertionTime", "ExpirationTime", "NextVisibleTime" });

            CloudQueue queue = queueClient.GetQueueReference(queueName);

            // Peeking reads up to 32 messages without hiding or dequeuing them, so other readers
            // still see them.
            IEnumerable<CloudQueueMessage> messages = queue.PeekMessages(32);
            foreach (CloudQueueMessage msg in messages)
            {
                WriteMessageInResultSegment(resultDataset, msg);
            }
            return resultDataset;
        }

        /// <summary>
        /// Gets the first message from the queue
        /// </summary>
        /// <param name="queueName"></param>
        /// <returns></returns>
        public DataSet GetMessage(string queueName, string visibilityTimeout, string fileName, bool delete)
        {
            DataSet resultDataset = new DataSet(new string[] { "Id", "Text", "PopReceipt", "DequeueCount", "InsertionTime", "ExpirationTime", "NextVisibleTime" });

            CloudQueue queue = queueClient.GetQueueReference(queueName);

            CloudQueueMessage msg = null;
            // The visibility timeout arrives as text giving a number of seconds; "30" hides the
            // message for 30 seconds, and non-numeric text makes Convert.ToInt32 throw.
            if (string.IsNullOrEmpty(visibilityTimeout))
            {
                msg = queue.GetMessage();
            }
            else
            {
                TimeSpan visTimeout = TimeSpan.FromSeconds(Convert.ToInt32(visibilityTimeout));
                msg = queue.GetMessage(visTimeout);
            }

            // A null message means no visible message was available, and the method returns an
            // empty table.
            if (msg != null)
            {
                WriteMessageInResultSegment(resultDataset, msg);

                // The raw message bytes are saved before any delete, so a failed write leaves the
                // message on the queue.
                if (!string.IsNullOrEmpty(fileName)) File.WriteAllBytes(fileName, msg.AsBytes);

                // Deleting with the message object uses the pop receipt from this read, so it
                // works only while this read's visibility timeout has not run out.
                if (delete) queue.DeleteMessage(msg);

            }

            return resultDataset;
        }

        /// <summary>
        /// Gets all messages from the queue
        /// </summary>
        /// <param name="queueName"></param>
        /// <returns></returns>
        public DataSet GetAllMessages(string queueName, string visibilityTimeout, bool delete, string folderName, SaveMode saveMode)
        {
            DataSet resultDataset = new DataSet(new string[] { "Id", "Text", "PopReceipt", "DequeueCount", "InsertionTime", "ExpirationTime", "NextVisibleTime" });

            CloudQueue queue = queueClient.GetQueueReference(queueName);

            CloudQueueMessage msg = null;
            HashSet<string> seenIds = new HashSet<string>();
            bool continueLoop = true;
            // Reads one message per pass until none is visible or an already read message comes
            // back; each read message is hidden for its visibility timeout, so the loop ends once
            // every visible message has been taken.
            while (continueLoop)
            {
                if (string.IsNullOrEmpty(visibilityTimeout))
                {
                    msg = queue.GetMessage();
                }
                else
                {
                    TimeSpan visTimeout = TimeSpan.FromSeconds(Convert.ToInt32(visibilityTimeout));
                    msg = queue.GetMessage(visTimeout);
                }

                if (msg != null && seenIds.Add(msg.Id))
                {
                    WriteMessageInResultSegment(resultDataset, msg);

                    if (!string.IsNullOrEmpty(folderName))
                    {
                        // The file is named after the message id, with no extension, inside the
                        // given folder.
                        string fName = Path.Combine(folderName, msg.Id);
                        // Unique keeps existing files and writes under a new numbered name,
                        // Overwrite replaces the existing file, and any other mode writes only
                        // when no file of that name exists yet.
                        if (saveMode == SaveMode.Unique)
                        {
                            fName = GetUniqueFileName(fName);
                            File.WriteAllBytes(fName, msg.AsBytes);
                        }
                        else if (saveMode == SaveMode.Overwrite)
                        {
                            if (File.Exists(fName))
                            {
                                File.Delete(fName);
                            }

                            File.WriteAllBytes(fName, msg.AsBytes);
                        }
                        else
                        {
                            if (!File.Exists(fName)) File.WriteAllBytes(fName, msg.AsBytes);
                        }
                    }

                    if (delete) queue.DeleteMessage(msg);

                }
                else continueLoop = false;
            }

            return resultDataset;
        }

        /// <summary>
        /// Returns the path unchanged when no file exists there; otherwise it adds or increments a
        /// numeric suffix after the last underscore until it finds a free name.
        /// </summary>
        public static string GetUniqueFileName(string fName)
        {
            if (File.Exists(fName))
            {
                bool Exists = false;

                while (!Exists)
                {
                    string file = Path.GetFileNameWithoutExtension(fName);
                    // Position zero counts as no underscore, so a name that starts with "_" is
                    // treated as having no suffix.
                    int startsAt = file.LastIndexOf("_");
                    if (startsAt > 0)
                    {
                        string f = file.Substring(startsAt + 1, file.Length - startsAt - 1);
                        int num = 0;
                        // For "C:\out\abc_1", the suffix "1" parses, giving "C:\out\abc_2"; for
                        // "my_msg", "msg" does not parse, giving "my_msg_1".
                        if (int.TryParse(f, out num))
                        {
                            num++;
                            // The path is rebuilt with a backslash separator, and the loop runs
                            // again from this new name if it is also taken.
                            fName = string.Format(@"{0}\{1}_{2}{3}", Path.GetDirectoryName(fName),
                                                      file.Substring(0, startsAt), num, Path.GetExtension(fName));
                            if (!File.Exists(fName)) Exists = true;
                        }
                        else
                        {
                            fName = string.Format(@"{0}\{1}_1{2}", Path.GetDirectoryName(fName), file, Path.GetExtension(fName));
                            if (!File.Exists(fName)) Exists = true;
                        }
                    }
                    else
                    {
                        // A name with no underscore gets "_1", so "C:\out\abc" becomes
                        // "C:\out\abc_1"; on the next pass that suffix is then incremented.
                        fName = string.Format(@"{0}\{1}_1{2}", Path.GetDirectoryName(fName), file, Path.GetExtension(fName));
                        if (!File.Exists(fName)) Exists = true;
                    }
                }
            }

            return fName;
        }

        /// <summary>
        /// Put a message in the queue
        /// </summary>
        /// <param name="queueName"></param>
        /// <param name="msgContent"></param>
        /// <param name="msgFile"></param>
        /// <param name="timeToLive"></param>
        public void PutMessage(string queueName, string msgContent, string msgFile, string timeToLive)
        {
            CloudQueue queue = queueClient.GetQueueReference(queueName);
            CloudQueueMessage msg = null;
            // Text content takes priority; the file is read only when the text is null or empty,
            // and its bytes become the message body.
            if (!string.IsNullOrEmpty(msgContent)) msg = new CloudQueueMessage(msgContent);
            else msg = new CloudQueueMessage(File.ReadAllBytes(msgFile));

            // The time to live is text giving a number of seconds; when it is empty, the service
            // default applies.
            if (string.IsNullOrEmpty(timeToLive))
            {
                queue.AddMessage(msg);
            }
            else
            {
                System.TimeSpan ttl = TimeSpan.FromSeconds(Convert.ToInt32(timeToLive));
                queue.AddMessage(msg, ttl);
            }

        }

        /// <summary>
        /// Delete message from the queue
        /// </summary>
        /// <param name="queueName"></param>
        /// <param name="id"></param>
        ///  <param name="postReceipt"></param>
        public void DeleteMessage(string queueName, String id, String postReceipt)
        {
            // The id and pop receipt come from an earlier read (the Id and PopReceipt columns),
            // and the delete works only while that read's visibility timeout has not expired.
            CloudQueue queue = queueClient.GetQueueReference(queueName);
            queue.DeleteMessage(id, postReceipt);
        }
        #endregion
    }
}
