/*
 * Defines the string keys under which a step's parameters are stored and read, grouped by area
 * (connection and session, blob and container, queue, table, proxy, session naming), plus three
 * default values. The activity classes pass these constants to the parameter object's GetString
 * and Has calls instead of writing key text inline. It is a key's text, not its constant name,
 * that decides which stored value is read. Because these are const, each value is copied into any
 * calling assembly at compile time, so a changed value needs those callers rebuilt.
 */
using System.Collections.Generic;

namespace BelveNex.Plugins.Azure.Actions
{
    public class Parameters
    {
        // Common
        public const string ParamProvider = "PROVIDER";
        public const string ParamProtocol = "PROTOCOL";
        public const string ParamSession = "SESSION";
        public const string ParamAccName = "ACCOUNTNAME";
        public const string ParamAccessKey = "ACCESSKEY";
        public const string ParamBlobEndpoint = "BLOBENDPOINT";
        public const string ParamQueueEndpoint = "QUEUEENDPOINT";
        public const string ParamTableEndpoint = "TABLEENDPOINT";

        // Acitvity
        public const string ParamContainerName = "CONTAINER";
        public const string ParamPrefix = "PREFIX";
        public const string ParamListingDetails = "LISTING";
        public const string ParamAccessLevel = "ACCESSLEVEL";
        // Blob
        public const string ParamClearSAP = "CLEARSAP";
        public const string ParamClearMetaData = "CLEARMETADATA";
        public const string ParamBlobName = "BLOB";
        /// <summary>
        /// FILE is read by the blob download, entity download and entity upload steps. For blob
        /// downloads its presence alone picks the file form of the description over the variable
        /// form.
        /// </summary>
        public const string ParamFile = "FILE";
        public const string ParamOverwrite = "OVERWRITE";
        public const string ParamText = "TEXT";

        public const string ParamUseFlatListing = "USEFLATLISTING";
        /// <summary>
        /// Source and destination keys come in blob and container pairs, so a rename step reads
        /// four separate values rather than one combined path.
        /// </summary>
        public const string ParamSourceBlob = "SOURCEBLOB";
        public const string ParamSourceContainer = "SOURCECONTAINER";
        public const string ParamDestinationBlob = "DESTBLOB";
        public const string ParamDestinationContainer = "DESTCONTAINER";
        public const string ParamDeleteSnapshot = "DELETESNAPSHOT";

        public const string ParamCacheControl = "CACHECONTROL";
        public const string ParamContentEncoding = "CONTENTENCODING";
        public const string ParamContentMD5 = "CONTENTMD5";
        public const string ParamContentType = "CONTENTTYPE";
        public const string ParamContentLanaguge = "CONTENTLANGUAGE";
        public const string ParamPolicy = "POLICY";
        public const string ParamRead = "READ";
        public const string ParamWrite = "WRITE";
        public const string ParamDelete = "DELETE";
        public const string ParamList = "LIST";
        public const string ParamStartTime = "STARTTIME";
        public const string ParamExpiryTime = "EXPIRYTIME";

        // Queue
        public const string ParamQueueName = "QUEUE";
        public const string ParamId = "ID";
        public const string ParamPostReceipt = "POSTRECEIPT";
        public const string ParamMessage = "MESSAGE";
        public const string ParamTimeToLive = "TIMETOLIVE";
        public const string ParamVisibilityTimeout = "VISIBILITY";

        // Blob Sharing
        public const string ParamFolder = "FOLDER";
        public const string ParamSaveMode = "SAVEMODE";

        // Table
        public const string ParamTableName = "TABLE";
        public const string ParamQuery = "QUERY";
        public const string ParamPartitionKey = "PARTITIONKEY";
        public const string ParamRowKey = "ROWKEY";
        public const string ParamNewPartitionKey = "NEWPARTITIONKEY";
        public const string ParamNewRowKey = "NEWROWKEY";
        public const string ParamUseColumnHeader = "USECOLUMNHEADER";
        public const string ParamIncludeNullValues = "INCLUDENULLVALUES";
        public const string ParamIncludeColumnTypes = "INCLUDECOLUMNTYPES";
        public const string ParamTimeout = "TIMOUT";

        /// <summary>
        /// The two result keys differ. RESULTVARIABLE names a single variable (blob download into a
        /// variable, shared access signature). RESULTDATASET names a dataset (all messages, entity
        /// listing, queue listing).
        /// </summary>
        public const string ParamResultVariable = "RESULTVARIABLE";
        public const string ParamDataset = "RESULTDATASET";

        // Proxy and misc
        public const string ParamProxyType = "PROXYTYPE";
        public const string ParamProxyPort = "PROXYPORT";
        public const string ParamProxyServer = "PROXYSERVER";
        public const string ParamProxyUser = "PROXYUSERNAME";
        public const string ParamProxyPassword = "PROXYPASSWORD";

        // session parameters
        public const string ParamName = "NAME";
        public const string ParamNotes = "NOTES";

        /// <summary>
        /// Defaults are kept as strings, matching how parameter values are read through GetString,
        /// so "90" and "808" would need parsing wherever a number is wanted.
        /// </summary>
        public const string Default_Timeout = "90";
        public const string Default_ProxyPort = "808"; 
        public const string Default_None = "None";
    }
}
