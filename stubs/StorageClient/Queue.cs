/*
 * Stand-in for the 1.x Azure storage client, which no registry serves: the queue names the
 * plug-in's QueueClient is written against, handing on to the served 9.3.3 library.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using V9 = Microsoft.WindowsAzure.Storage;

namespace Microsoft.WindowsAzure.StorageClient
{
	public class CloudQueueClient
	{
		readonly V9.Queue.CloudQueueClient inner;

		internal CloudQueueClient(V9.Queue.CloudQueueClient inner)
		{
			this.inner = inner;
		}

		public TimeSpan Timeout
		{
			get { return inner.DefaultRequestOptions.ServerTimeout ?? TimeSpan.Zero; }
			set { inner.DefaultRequestOptions.ServerTimeout = value; }
		}

		public CloudQueue GetQueueReference(string queueAddress)
		{
			return new CloudQueue(inner.GetQueueReference(queueAddress));
		}

		public ResultSegment<CloudQueue> ListQueuesSegmented(string prefix, QueueListingDetails detailsIncluded, int maxResults, object continuationToken)
		{
			V9.Queue.Protocol.QueueListingDetails details = (detailsIncluded & QueueListingDetails.Metadata) != 0
				? V9.Queue.Protocol.QueueListingDetails.Metadata : V9.Queue.Protocol.QueueListingDetails.None;
			V9.Queue.QueueResultSegment segment = inner.ListQueuesSegmented(prefix, details, maxResults, (V9.Queue.QueueContinuationToken)continuationToken, null, null);
			return new ResultSegment<CloudQueue>(segment.Results.Select(q => new CloudQueue(q)).ToList(), segment.ContinuationToken,
				token => ListQueuesSegmented(prefix, detailsIncluded, maxResults, token));
		}
	}

	public class CloudQueue
	{
		readonly V9.Queue.CloudQueue inner;
		NameValueCollection metadata;

		internal CloudQueue(V9.Queue.CloudQueue inner)
		{
			this.inner = inner;
		}

		public string Name { get { return inner.Name; } }

		public Uri Uri { get { return inner.Uri; } }

		public bool EncodeMessage
		{
			get { return inner.EncodeMessage; }
			set { inner.EncodeMessage = value; }
		}

		public int? ApproximateMessageCount { get { return inner.ApproximateMessageCount; } }

		/// <summary>The metadata last fetched or listed; SetMetadata sends it back whole.</summary>
		public NameValueCollection Metadata
		{
			get
			{
				if (metadata == null)
				{
					metadata = new NameValueCollection();
					foreach (KeyValuePair<string, string> pair in inner.Metadata)
						metadata.Add(pair.Key, pair.Value);
				}
				return metadata;
			}
		}

		public int RetrieveApproximateMessageCount()
		{
			inner.FetchAttributes();
			return inner.ApproximateMessageCount ?? 0;
		}

		public void Create() { inner.Create(); }

		public void Delete() { inner.Delete(); }

		public void Clear() { inner.Clear(); }

		public void FetchAttributes()
		{
			inner.FetchAttributes();
			metadata = null;
		}

		public void SetMetadata()
		{
			inner.Metadata.Clear();
			foreach (string key in Metadata.AllKeys)
				inner.Metadata[key] = Metadata[key];
			inner.SetMetadata();
		}

		public IEnumerable<CloudQueueMessage> PeekMessages(int messageCount)
		{
			return inner.PeekMessages(messageCount).Select(m => new CloudQueueMessage(m)).ToList();
		}

		public CloudQueueMessage GetMessage()
		{
			return Wrap(inner.GetMessage());
		}

		public CloudQueueMessage GetMessage(TimeSpan visibilityTimeout)
		{
			return Wrap(inner.GetMessage(visibilityTimeout));
		}

		static CloudQueueMessage Wrap(V9.Queue.CloudQueueMessage message)
		{
			return message == null ? null : new CloudQueueMessage(message);
		}

		public void AddMessage(CloudQueueMessage message)
		{
			inner.AddMessage(message.Inner);
		}

		public void AddMessage(CloudQueueMessage message, TimeSpan timeToLive)
		{
			inner.AddMessage(message.Inner, timeToLive);
		}

		public void DeleteMessage(CloudQueueMessage message)
		{
			inner.DeleteMessage(message.Inner);
		}

		public void DeleteMessage(string messageId, string popReceipt)
		{
			inner.DeleteMessage(messageId, popReceipt);
		}
	}

	public class CloudQueueMessage
	{
		internal readonly V9.Queue.CloudQueueMessage Inner;

		internal CloudQueueMessage(V9.Queue.CloudQueueMessage inner)
		{
			Inner = inner;
		}

		public CloudQueueMessage(string content) : this(new V9.Queue.CloudQueueMessage(content))
		{
		}

		public CloudQueueMessage(byte[] content) : this(new V9.Queue.CloudQueueMessage(content))
		{
		}

		public string Id { get { return Inner.Id; } }
		public string PopReceipt { get { return Inner.PopReceipt; } }
		public int DequeueCount { get { return Inner.DequeueCount; } }
		public DateTimeOffset? InsertionTime { get { return Inner.InsertionTime; } }
		public DateTimeOffset? ExpirationTime { get { return Inner.ExpirationTime; } }
		public DateTimeOffset? NextVisibleTime { get { return Inner.NextVisibleTime; } }
		public string AsString { get { return Inner.AsString; } }
		public byte[] AsBytes { get { return Inner.AsBytes; } }
	}
}
