// The plug-in's texts, read from R.resx, and its icons, blank placeholders embedded beside it.
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace BelveNex.Resources.Plugins.Azure
{
  public class R
  {
    static readonly ResourceManager resourceManager = new ResourceManager("BelveNex.Resources.Plugins.Azure.R", typeof(R).Assembly);

    public static CultureInfo Culture { get; set; }

    static string Get(string name)
    {
      return resourceManager.GetString(name, Culture);
    }

    static Icon GetIcon()
    {
      return new Icon(typeof(R).Assembly.GetManifestResourceStream("BelveNex.Resources.Plugins.Azure.Blank.ico"));
    }

    public static Icon AzureAzureStorgeIcon16 { get { return GetIcon(); } }
    public static Icon AzureAzureStorgeIcon32 { get { return GetIcon(); } }
    public static Icon AzureAzureStorgeIcon48 { get { return GetIcon(); } }
    public static Icon PluginFolderClosed { get { return GetIcon(); } }
    public static Icon PluginFolderOpen { get { return GetIcon(); } }

    public static string ActionDescriptionAzureStorge { get { return Get("ActionDescriptionAzureStorge"); } }
    public static string ActionKeywordsAzureStorge { get { return Get("ActionKeywordsAzureStorge"); } }
    public static string ActionTitleAzureStorge { get { return Get("ActionTitleAzureStorge"); } }
    public static string ActivityKeywordsAzureStorgeBlobCreateContainer { get { return Get("ActivityKeywordsAzureStorgeBlobCreateContainer"); } }
    public static string ActivityKeywordsAzureStorgeBlobDeleteContainer { get { return Get("ActivityKeywordsAzureStorgeBlobDeleteContainer"); } }
    public static string ActivityKeywordsAzureStorgeBlobGetContainerPermissions { get { return Get("ActivityKeywordsAzureStorgeBlobGetContainerPermissions"); } }
    public static string ActivityKeywordsAzureStorgeBlobListContainers { get { return Get("ActivityKeywordsAzureStorgeBlobListContainers"); } }
    public static string ActivityKeywordsAzureStorgeBlobUpdateContainer { get { return Get("ActivityKeywordsAzureStorgeBlobUpdateContainer"); } }
    public static string ActivityKeywordsAzureStorgeClearQueue { get { return Get("ActivityKeywordsAzureStorgeClearQueue"); } }
    public static string ActivityKeywordsAzureStorgeCopyBlob { get { return Get("ActivityKeywordsAzureStorgeCopyBlob"); } }
    public static string ActivityKeywordsAzureStorgeCreateQueue { get { return Get("ActivityKeywordsAzureStorgeCreateQueue"); } }
    public static string ActivityKeywordsAzureStorgeCreateTable { get { return Get("ActivityKeywordsAzureStorgeCreateTable"); } }
    public static string ActivityKeywordsAzureStorgeDeleteBlob { get { return Get("ActivityKeywordsAzureStorgeDeleteBlob"); } }
    public static string ActivityKeywordsAzureStorgeDeleteEntities { get { return Get("ActivityKeywordsAzureStorgeDeleteEntities"); } }
    public static string ActivityKeywordsAzureStorgeDeleteEntity { get { return Get("ActivityKeywordsAzureStorgeDeleteEntity"); } }
    public static string ActivityKeywordsAzureStorgeDeleteMessage { get { return Get("ActivityKeywordsAzureStorgeDeleteMessage"); } }
    public static string ActivityKeywordsAzureStorgeDeleteQueue { get { return Get("ActivityKeywordsAzureStorgeDeleteQueue"); } }
    public static string ActivityKeywordsAzureStorgeDeleteTable { get { return Get("ActivityKeywordsAzureStorgeDeleteTable"); } }
    public static string ActivityKeywordsAzureStorgeDownloadBlob { get { return Get("ActivityKeywordsAzureStorgeDownloadBlob"); } }
    public static string ActivityKeywordsAzureStorgeDownloadEntities { get { return Get("ActivityKeywordsAzureStorgeDownloadEntities"); } }
    public static string ActivityKeywordsAzureStorgeGetAllMessages { get { return Get("ActivityKeywordsAzureStorgeGetAllMessages"); } }
    public static string ActivityKeywordsAzureStorgeGetMessage { get { return Get("ActivityKeywordsAzureStorgeGetMessage"); } }
    public static string ActivityKeywordsAzureStorgeGetSharedAccessSignature { get { return Get("ActivityKeywordsAzureStorgeGetSharedAccessSignature"); } }
    public static string ActivityKeywordsAzureStorgeInsertEntity { get { return Get("ActivityKeywordsAzureStorgeInsertEntity"); } }
    public static string ActivityKeywordsAzureStorgeListBlobs { get { return Get("ActivityKeywordsAzureStorgeListBlobs"); } }
    public static string ActivityKeywordsAzureStorgeListEntities { get { return Get("ActivityKeywordsAzureStorgeListEntities"); } }
    public static string ActivityKeywordsAzureStorgeListQueues { get { return Get("ActivityKeywordsAzureStorgeListQueues"); } }
    public static string ActivityKeywordsAzureStorgeListTables { get { return Get("ActivityKeywordsAzureStorgeListTables"); } }
    public static string ActivityKeywordsAzureStorgePeekMessages { get { return Get("ActivityKeywordsAzureStorgePeekMessages"); } }
    public static string ActivityKeywordsAzureStorgePutMessage { get { return Get("ActivityKeywordsAzureStorgePutMessage"); } }
    public static string ActivityKeywordsAzureStorgeRenameBlob { get { return Get("ActivityKeywordsAzureStorgeRenameBlob"); } }
    public static string ActivityKeywordsAzureStorgeSetBlobProperties { get { return Get("ActivityKeywordsAzureStorgeSetBlobProperties"); } }
    public static string ActivityKeywordsAzureStorgeSetQueueMetaData { get { return Get("ActivityKeywordsAzureStorgeSetQueueMetaData"); } }
    public static string ActivityKeywordsAzureStorgeSnapshotBlob { get { return Get("ActivityKeywordsAzureStorgeSnapshotBlob"); } }
    public static string ActivityKeywordsAzureStorgeUpdateEntity { get { return Get("ActivityKeywordsAzureStorgeUpdateEntity"); } }
    public static string ActivityKeywordsAzureStorgeUploadBlob { get { return Get("ActivityKeywordsAzureStorgeUploadBlob"); } }
    public static string ActivityKeywordsAzureStorgeUploadEntities { get { return Get("ActivityKeywordsAzureStorgeUploadEntities"); } }
    public static string ActivityLabelAzureCreateSession { get { return Get("ActivityLabelAzureCreateSession"); } }
    public static string ActivityLabelAzureEndSession { get { return Get("ActivityLabelAzureEndSession"); } }
    public static string ActivityLabelAzureStorgeBlobCreateContainer { get { return Get("ActivityLabelAzureStorgeBlobCreateContainer"); } }
    public static string ActivityLabelAzureStorgeBlobDeleteContainer { get { return Get("ActivityLabelAzureStorgeBlobDeleteContainer"); } }
    public static string ActivityLabelAzureStorgeBlobGetContainerPermissions { get { return Get("ActivityLabelAzureStorgeBlobGetContainerPermissions"); } }
    public static string ActivityLabelAzureStorgeBlobListContainers { get { return Get("ActivityLabelAzureStorgeBlobListContainers"); } }
    public static string ActivityLabelAzureStorgeBlobUpdateContainer { get { return Get("ActivityLabelAzureStorgeBlobUpdateContainer"); } }
    public static string ActivityLabelAzureStorgeClearQueue { get { return Get("ActivityLabelAzureStorgeClearQueue"); } }
    public static string ActivityLabelAzureStorgeCopyBlob { get { return Get("ActivityLabelAzureStorgeCopyBlob"); } }
    public static string ActivityLabelAzureStorgeCreateQueue { get { return Get("ActivityLabelAzureStorgeCreateQueue"); } }
    public static string ActivityLabelAzureStorgeCreateTable { get { return Get("ActivityLabelAzureStorgeCreateTable"); } }
    public static string ActivityLabelAzureStorgeDeleteBlob { get { return Get("ActivityLabelAzureStorgeDeleteBlob"); } }
    public static string ActivityLabelAzureStorgeDeleteEntities { get { return Get("ActivityLabelAzureStorgeDeleteEntities"); } }
    public static string ActivityLabelAzureStorgeDeleteEntity { get { return Get("ActivityLabelAzureStorgeDeleteEntity"); } }
    public static string ActivityLabelAzureStorgeDeleteMessage { get { return Get("ActivityLabelAzureStorgeDeleteMessage"); } }
    public static string ActivityLabelAzureStorgeDeleteQueue { get { return Get("ActivityLabelAzureStorgeDeleteQueue"); } }
    public static string ActivityLabelAzureStorgeDeleteTable { get { return Get("ActivityLabelAzureStorgeDeleteTable"); } }
    public static string ActivityLabelAzureStorgeDownloadBlob { get { return Get("ActivityLabelAzureStorgeDownloadBlob"); } }
    public static string ActivityLabelAzureStorgeDownloadEntities { get { return Get("ActivityLabelAzureStorgeDownloadEntities"); } }
    public static string ActivityLabelAzureStorgeGetAllMessages { get { return Get("ActivityLabelAzureStorgeGetAllMessages"); } }
    public static string ActivityLabelAzureStorgeGetMessage { get { return Get("ActivityLabelAzureStorgeGetMessage"); } }
    public static string ActivityLabelAzureStorgeGetSharedAccessSignature { get { return Get("ActivityLabelAzureStorgeGetSharedAccessSignature"); } }
    public static string ActivityLabelAzureStorgeInsertEntity { get { return Get("ActivityLabelAzureStorgeInsertEntity"); } }
    public static string ActivityLabelAzureStorgeListBlobs { get { return Get("ActivityLabelAzureStorgeListBlobs"); } }
    public static string ActivityLabelAzureStorgeListEntities { get { return Get("ActivityLabelAzureStorgeListEntities"); } }
    public static string ActivityLabelAzureStorgeListQueues { get { return Get("ActivityLabelAzureStorgeListQueues"); } }
    public static string ActivityLabelAzureStorgeListTables { get { return Get("ActivityLabelAzureStorgeListTables"); } }
    public static string ActivityLabelAzureStorgePeekMessages { get { return Get("ActivityLabelAzureStorgePeekMessages"); } }
    public static string ActivityLabelAzureStorgePutMessage { get { return Get("ActivityLabelAzureStorgePutMessage"); } }
    public static string ActivityLabelAzureStorgeRenameBlob { get { return Get("ActivityLabelAzureStorgeRenameBlob"); } }
    public static string ActivityLabelAzureStorgeSetBlobProperties { get { return Get("ActivityLabelAzureStorgeSetBlobProperties"); } }
    public static string ActivityLabelAzureStorgeSetQueueMetaData { get { return Get("ActivityLabelAzureStorgeSetQueueMetaData"); } }
    public static string ActivityLabelAzureStorgeSnapshotBlob { get { return Get("ActivityLabelAzureStorgeSnapshotBlob"); } }
    public static string ActivityLabelAzureStorgeUpdateEntity { get { return Get("ActivityLabelAzureStorgeUpdateEntity"); } }
    public static string ActivityLabelAzureStorgeUploadBlob { get { return Get("ActivityLabelAzureStorgeUploadBlob"); } }
    public static string ActivityLabelAzureStorgeUploadEntities { get { return Get("ActivityLabelAzureStorgeUploadEntities"); } }
    public static string ActivityRunningAzureCopyBlob { get { return Get("ActivityRunningAzureCopyBlob"); } }
    public static string ActivityRunningAzureCreateQueue { get { return Get("ActivityRunningAzureCreateQueue"); } }
    public static string ActivityRunningAzureCreateTable { get { return Get("ActivityRunningAzureCreateTable"); } }
    public static string ActivityRunningAzureDeleteBlob { get { return Get("ActivityRunningAzureDeleteBlob"); } }
    public static string ActivityRunningAzureDeleteContainer { get { return Get("ActivityRunningAzureDeleteContainer"); } }
    public static string ActivityRunningAzureDeleteMessage { get { return Get("ActivityRunningAzureDeleteMessage"); } }
    public static string ActivityRunningAzureDeleteQueue { get { return Get("ActivityRunningAzureDeleteQueue"); } }
    public static string ActivityRunningAzureDeleteTable { get { return Get("ActivityRunningAzureDeleteTable"); } }
    public static string ActivityRunningAzureGetContainerPermissions { get { return Get("ActivityRunningAzureGetContainerPermissions"); } }
    public static string ActivityRunningAzureGetMessage { get { return Get("ActivityRunningAzureGetMessage"); } }
    public static string ActivityRunningAzureListBlobs { get { return Get("ActivityRunningAzureListBlobs"); } }
    public static string ActivityRunningAzureListTables { get { return Get("ActivityRunningAzureListTables"); } }
    public static string ActivityRunningAzurePeekMessages { get { return Get("ActivityRunningAzurePeekMessages"); } }
    public static string ActivityRunningAzurePutMessage_File { get { return Get("ActivityRunningAzurePutMessage_File"); } }
    public static string ActivityRunningAzurePutMessage_Text { get { return Get("ActivityRunningAzurePutMessage_Text"); } }
    public static string ActivityRunningAzureSetBlobProperties { get { return Get("ActivityRunningAzureSetBlobProperties"); } }
    public static string ActivityRunningAzureSetQueueMetadata { get { return Get("ActivityRunningAzureSetQueueMetadata"); } }
    public static string ActivityRunningAzureUploadBlob { get { return Get("ActivityRunningAzureUploadBlob"); } }
    public static string ActivitySDAzureStorageAccount { get { return Get("ActivitySDAzureStorageAccount"); } }
    public static string ActivitySDAzureStorageCopyBlob { get { return Get("ActivitySDAzureStorageCopyBlob"); } }
    public static string ActivitySDAzureStorageCreateContainer { get { return Get("ActivitySDAzureStorageCreateContainer"); } }
    public static string ActivitySDAzureStorageCreateQueue { get { return Get("ActivitySDAzureStorageCreateQueue"); } }
    public static string ActivitySDAzureStorageCreateSession { get { return Get("ActivitySDAzureStorageCreateSession"); } }
    public static string ActivitySDAzureStorageCreateTable { get { return Get("ActivitySDAzureStorageCreateTable"); } }
    public static string ActivitySDAzureStorageDeleteBlob { get { return Get("ActivitySDAzureStorageDeleteBlob"); } }
    public static string ActivitySDAzureStorageDeleteContainer { get { return Get("ActivitySDAzureStorageDeleteContainer"); } }
    public static string ActivitySDAzureStorageDeleteEntities { get { return Get("ActivitySDAzureStorageDeleteEntities"); } }
    public static string ActivitySDAzureStorageDeleteEntity { get { return Get("ActivitySDAzureStorageDeleteEntity"); } }
    public static string ActivitySDAzureStorageDeleteMessage { get { return Get("ActivitySDAzureStorageDeleteMessage"); } }
    public static string ActivitySDAzureStorageDeleteQueue { get { return Get("ActivitySDAzureStorageDeleteQueue"); } }
    public static string ActivitySDAzureStorageDeleteTable { get { return Get("ActivitySDAzureStorageDeleteTable"); } }
    public static string ActivitySDAzureStorageDownloadBlob { get { return Get("ActivitySDAzureStorageDownloadBlob"); } }
    public static string ActivitySDAzureStorageDownloadBlobIntoVariable { get { return Get("ActivitySDAzureStorageDownloadBlobIntoVariable"); } }
    public static string ActivitySDAzureStorageDownloadEntities { get { return Get("ActivitySDAzureStorageDownloadEntities"); } }
    public static string ActivitySDAzureStorageEndSession { get { return Get("ActivitySDAzureStorageEndSession"); } }
    public static string ActivitySDAzureStorageGetAllMessages { get { return Get("ActivitySDAzureStorageGetAllMessages"); } }
    public static string ActivitySDAzureStorageGetContainerPermissions { get { return Get("ActivitySDAzureStorageGetContainerPermissions"); } }
    public static string ActivitySDAzureStorageGetMessage { get { return Get("ActivitySDAzureStorageGetMessage"); } }
    public static string ActivitySDAzureStorageGetSharedAccessSignature { get { return Get("ActivitySDAzureStorageGetSharedAccessSignature"); } }
    public static string ActivitySDAzureStorageInsertEntity { get { return Get("ActivitySDAzureStorageInsertEntity"); } }
    public static string ActivitySDAzureStorageListBlobs { get { return Get("ActivitySDAzureStorageListBlobs"); } }
    public static string ActivitySDAzureStorageListContainers { get { return Get("ActivitySDAzureStorageListContainers"); } }
    public static string ActivitySDAzureStorageListEntities { get { return Get("ActivitySDAzureStorageListEntities"); } }
    public static string ActivitySDAzureStorageListQueues { get { return Get("ActivitySDAzureStorageListQueues"); } }
    public static string ActivitySDAzureStorageListTables { get { return Get("ActivitySDAzureStorageListTables"); } }
    public static string ActivitySDAzureStoragePeekMessages { get { return Get("ActivitySDAzureStoragePeekMessages"); } }
    public static string ActivitySDAzureStoragePutMessage_File { get { return Get("ActivitySDAzureStoragePutMessage_File"); } }
    public static string ActivitySDAzureStoragePutMessage_Text { get { return Get("ActivitySDAzureStoragePutMessage_Text"); } }
    public static string ActivitySDAzureStorageRenameBlob { get { return Get("ActivitySDAzureStorageRenameBlob"); } }
    public static string ActivitySDAzureStorageSession { get { return Get("ActivitySDAzureStorageSession"); } }
    public static string ActivitySDAzureStorageSetBlobProperties { get { return Get("ActivitySDAzureStorageSetBlobProperties"); } }
    public static string ActivitySDAzureStorageSetQueueMetadata { get { return Get("ActivitySDAzureStorageSetQueueMetadata"); } }
    public static string ActivitySDAzureStorageSnapshotBlob { get { return Get("ActivitySDAzureStorageSnapshotBlob"); } }
    public static string ActivitySDAzureStorageUpdateContainer { get { return Get("ActivitySDAzureStorageUpdateContainer"); } }
    public static string ActivitySDAzureStorageUpdateEntity { get { return Get("ActivitySDAzureStorageUpdateEntity"); } }
    public static string ActivitySDAzureStorageUploadBlob { get { return Get("ActivitySDAzureStorageUploadBlob"); } }
    public static string ActivitySDAzureStorageUploadEntities { get { return Get("ActivitySDAzureStorageUploadEntities"); } }
    public static string ActivitySDAzureStorgeClearQueue { get { return Get("ActivitySDAzureStorgeClearQueue"); } }
    public static string ActivityTitleAzureCreateSession { get { return Get("ActivityTitleAzureCreateSession"); } }
    public static string ActivityTitleAzureEndSession { get { return Get("ActivityTitleAzureEndSession"); } }
    public static string ActivityTitleAzureStorgeBlobCreateContainer { get { return Get("ActivityTitleAzureStorgeBlobCreateContainer"); } }
    public static string ActivityTitleAzureStorgeBlobDeleteContainer { get { return Get("ActivityTitleAzureStorgeBlobDeleteContainer"); } }
    public static string ActivityTitleAzureStorgeBlobGetContainerPermissions { get { return Get("ActivityTitleAzureStorgeBlobGetContainerPermissions"); } }
    public static string ActivityTitleAzureStorgeBlobListContainers { get { return Get("ActivityTitleAzureStorgeBlobListContainers"); } }
    public static string ActivityTitleAzureStorgeBlobUpdateContainer { get { return Get("ActivityTitleAzureStorgeBlobUpdateContainer"); } }
    public static string ActivityTitleAzureStorgeClearQueue { get { return Get("ActivityTitleAzureStorgeClearQueue"); } }
    public static string ActivityTitleAzureStorgeCopyBlob { get { return Get("ActivityTitleAzureStorgeCopyBlob"); } }
    public static string ActivityTitleAzureStorgeCreateQueue { get { return Get("ActivityTitleAzureStorgeCreateQueue"); } }
    public static string ActivityTitleAzureStorgeCreateTable { get { return Get("ActivityTitleAzureStorgeCreateTable"); } }
    public static string ActivityTitleAzureStorgeDeleteBlob { get { return Get("ActivityTitleAzureStorgeDeleteBlob"); } }
    public static string ActivityTitleAzureStorgeDeleteEntities { get { return Get("ActivityTitleAzureStorgeDeleteEntities"); } }
    public static string ActivityTitleAzureStorgeDeleteEntity { get { return Get("ActivityTitleAzureStorgeDeleteEntity"); } }
    public static string ActivityTitleAzureStorgeDeleteMessage { get { return Get("ActivityTitleAzureStorgeDeleteMessage"); } }
    public static string ActivityTitleAzureStorgeDeleteQueue { get { return Get("ActivityTitleAzureStorgeDeleteQueue"); } }
    public static string ActivityTitleAzureStorgeDeleteTable { get { return Get("ActivityTitleAzureStorgeDeleteTable"); } }
    public static string ActivityTitleAzureStorgeDownloadBlob { get { return Get("ActivityTitleAzureStorgeDownloadBlob"); } }
    public static string ActivityTitleAzureStorgeDownloadEntities { get { return Get("ActivityTitleAzureStorgeDownloadEntities"); } }
    public static string ActivityTitleAzureStorgeGetAllMessages { get { return Get("ActivityTitleAzureStorgeGetAllMessages"); } }
    public static string ActivityTitleAzureStorgeGetMessage { get { return Get("ActivityTitleAzureStorgeGetMessage"); } }
    public static string ActivityTitleAzureStorgeGetSharedAccessSignature { get { return Get("ActivityTitleAzureStorgeGetSharedAccessSignature"); } }
    public static string ActivityTitleAzureStorgeInsertEntity { get { return Get("ActivityTitleAzureStorgeInsertEntity"); } }
    public static string ActivityTitleAzureStorgeListBlobs { get { return Get("ActivityTitleAzureStorgeListBlobs"); } }
    public static string ActivityTitleAzureStorgeListEntities { get { return Get("ActivityTitleAzureStorgeListEntities"); } }
    public static string ActivityTitleAzureStorgeListQueues { get { return Get("ActivityTitleAzureStorgeListQueues"); } }
    public static string ActivityTitleAzureStorgeListTables { get { return Get("ActivityTitleAzureStorgeListTables"); } }
    public static string ActivityTitleAzureStorgePeekMessages { get { return Get("ActivityTitleAzureStorgePeekMessages"); } }
    public static string ActivityTitleAzureStorgePutMessage { get { return Get("ActivityTitleAzureStorgePutMessage"); } }
    public static string ActivityTitleAzureStorgeRenameBlob { get { return Get("ActivityTitleAzureStorgeRenameBlob"); } }
    public static string ActivityTitleAzureStorgeSetBlobProperties { get { return Get("ActivityTitleAzureStorgeSetBlobProperties"); } }
    public static string ActivityTitleAzureStorgeSetQueueMetaData { get { return Get("ActivityTitleAzureStorgeSetQueueMetaData"); } }
    public static string ActivityTitleAzureStorgeSnapshotBlob { get { return Get("ActivityTitleAzureStorgeSnapshotBlob"); } }
    public static string ActivityTitleAzureStorgeUpdateEntity { get { return Get("ActivityTitleAzureStorgeUpdateEntity"); } }
    public static string ActivityTitleAzureStorgeUploadBlob { get { return Get("ActivityTitleAzureStorgeUploadBlob"); } }
    public static string ActivityTitleAzureStorgeUploadEntities { get { return Get("ActivityTitleAzureStorgeUploadEntities"); } }
    public static string AzureCategorySession { get { return Get("AzureCategorySession"); } }
    public static string CategoryBlob { get { return Get("CategoryBlob"); } }
    public static string CategoryQueue { get { return Get("CategoryQueue"); } }
    public static string CategoryTable { get { return Get("CategoryTable"); } }
    public static string EnumLabelDoNotSave { get { return Get("EnumLabelDoNotSave"); } }
    public static string EnumLabelSessionBased { get { return Get("EnumLabelSessionBased"); } }
    public static string ErrorAccessDenied { get { return Get("ErrorAccessDenied"); } }
    public static string ErrorAccountNotFound { get { return Get("ErrorAccountNotFound"); } }
    public static string ErrorAuthenticationFailure { get { return Get("ErrorAuthenticationFailure"); } }
    public static string ErrorAzureMissingBlobContents { get { return Get("ErrorAzureMissingBlobContents"); } }
    public static string ErrorAzureMissingBlobName { get { return Get("ErrorAzureMissingBlobName"); } }
    public static string ErrorAzureMissingContainerName { get { return Get("ErrorAzureMissingContainerName"); } }
    public static string ErrorAzureMissingContainertName { get { return Get("ErrorAzureMissingContainertName"); } }
    public static string ErrorAzureMissingDestinationBlob { get { return Get("ErrorAzureMissingDestinationBlob"); } }
    public static string ErrorAzureMissingDestinationContainer { get { return Get("ErrorAzureMissingDestinationContainer"); } }
    public static string ErrorAzureMissingFile { get { return Get("ErrorAzureMissingFile"); } }
    public static string ErrorAzureMissingMessageContents { get { return Get("ErrorAzureMissingMessageContents"); } }
    public static string ErrorAzureMissingMessageId { get { return Get("ErrorAzureMissingMessageId"); } }
    public static string ErrorAzureMissingPolicy { get { return Get("ErrorAzureMissingPolicy"); } }
    public static string ErrorAzureMissingPostReceipt { get { return Get("ErrorAzureMissingPostReceipt"); } }
    public static string ErrorAzureMissingQueueName { get { return Get("ErrorAzureMissingQueueName"); } }
    public static string ErrorAzureMissingSourceBlob { get { return Get("ErrorAzureMissingSourceBlob"); } }
    public static string ErrorAzureMissingSourceContainer { get { return Get("ErrorAzureMissingSourceContainer"); } }
    public static string ErrorAzureMissingTableName { get { return Get("ErrorAzureMissingTableName"); } }
    public static string ErrorAzureMissngDomainDataset { get { return Get("ErrorAzureMissngDomainDataset"); } }
    public static string ErrorAzureStorageFailed { get { return Get("ErrorAzureStorageFailed"); } }
    public static string ErrorAzureStorageMissingAccessKey { get { return Get("ErrorAzureStorageMissingAccessKey"); } }
    public static string ErrorAzureStorageMissingAccountName { get { return Get("ErrorAzureStorageMissingAccountName"); } }
    public static string ErrorBlobAlreadyExist { get { return Get("ErrorBlobAlreadyExist"); } }
    public static string ErrorBlobNotExist { get { return Get("ErrorBlobNotExist"); } }
    public static string ErrorContainerAlreadyExist { get { return Get("ErrorContainerAlreadyExist"); } }
    public static string ErrorContainerNotExist { get { return Get("ErrorContainerNotExist"); } }
    public static string ErrorFileAlreadyExist { get { return Get("ErrorFileAlreadyExist"); } }
    public static string ErrorFileAlreadyExist_f { get { return Get("ErrorFileAlreadyExist_f"); } }
    public static string ErrorFileNotExist { get { return Get("ErrorFileNotExist"); } }
    public static string ErrorFileNotExist_f { get { return Get("ErrorFileNotExist_f"); } }
    public static string ErrorMissingDataset { get { return Get("ErrorMissingDataset"); } }
    public static string ErrorMissingFolder { get { return Get("ErrorMissingFolder"); } }
    public static string ErrorMissingName { get { return Get("ErrorMissingName"); } }
    public static string ErrorMissingPartitionKey { get { return Get("ErrorMissingPartitionKey"); } }
    public static string ErrorMissingProxyPassword { get { return Get("ErrorMissingProxyPassword"); } }
    public static string ErrorMissingProxyPort { get { return Get("ErrorMissingProxyPort"); } }
    public static string ErrorMissingProxyServer { get { return Get("ErrorMissingProxyServer"); } }
    public static string ErrorMissingProxyUsername { get { return Get("ErrorMissingProxyUsername"); } }
    public static string ErrorMissingResultVariable { get { return Get("ErrorMissingResultVariable"); } }
    public static string ErrorMissingRowKey { get { return Get("ErrorMissingRowKey"); } }
    public static string ErrorMissingSession { get { return Get("ErrorMissingSession"); } }
    public static string ErrorMissingTimeout { get { return Get("ErrorMissingTimeout"); } }
    public static string ErrorResourceAlreadyExist { get { return Get("ErrorResourceAlreadyExist"); } }
    public static string ErrorResourceNotExist { get { return Get("ErrorResourceNotExist"); } }
    public static string ErrorServiceTimeout { get { return Get("ErrorServiceTimeout"); } }
    public static string PluginGroup { get { return Get("PluginGroup"); } }
    public static string ActivityRunningAzureCreateSession { get { return Get("ActivityRunningAzureCreateSession"); } }
    public static string ActivityRunningAzureEndSession { get { return Get("ActivityRunningAzureEndSession"); } }
    public static string ActivityRunningAzureListQueues { get { return Get("ActivityRunningAzureListQueues"); } }
    public static string ActivityRunningAzureClearQueue { get { return Get("ActivityRunningAzureClearQueue"); } }
    public static string ActivityRunningAzureGetAllMessages { get { return Get("ActivityRunningAzureGetAllMessages"); } }
    public static string ActivityRunningAzureListContainers { get { return Get("ActivityRunningAzureListContainers"); } }
    public static string ActivityRunningAzureCreateContainer { get { return Get("ActivityRunningAzureCreateContainer"); } }
    public static string ActivityRunningAzureUpdateContainer { get { return Get("ActivityRunningAzureUpdateContainer"); } }
    public static string ActivityRunningAzureDownloadBlob { get { return Get("ActivityRunningAzureDownloadBlob"); } }
    public static string ActivityRunningAzureRenameBlob { get { return Get("ActivityRunningAzureRenameBlob"); } }
    public static string ActivityRunningAzureSnapshotBlob { get { return Get("ActivityRunningAzureSnapshotBlob"); } }
    public static string ActivityRunningAzureGetSharedAccessSignature { get { return Get("ActivityRunningAzureGetSharedAccessSignature"); } }
  }
}
