// The plug-in's texts, read from R.resx.
using System.Globalization;
using System.Resources;

namespace BelveNex.Resources.Plugins.Crm
{
  public class R
  {
    static readonly ResourceManager resourceManager = new ResourceManager("BelveNex.Resources.Plugins.Crm.R", typeof(R).Assembly);

    public static CultureInfo Culture { get; set; }

    static string Get(string name)
    {
      return resourceManager.GetString(name, Culture);
    }

    public static string ActionDescriptionDynamicsCrm { get { return Get("ActionDescriptionDynamicsCrm"); } }
    public static string ActionKeywordsDynamicsCrm { get { return Get("ActionKeywordsDynamicsCrm"); } }
    public static string ActionTitleDynamicsCrm { get { return Get("ActionTitleDynamicsCrm"); } }
    public static string ActivityKeywordsDynamicsCrmCreateEntity { get { return Get("ActivityKeywordsDynamicsCrmCreateEntity"); } }
    public static string ActivityKeywordsDynamicsCrmCreateSession { get { return Get("ActivityKeywordsDynamicsCrmCreateSession"); } }
    public static string ActivityKeywordsDynamicsCrmDeleteEntity { get { return Get("ActivityKeywordsDynamicsCrmDeleteEntity"); } }
    public static string ActivityKeywordsDynamicsCrmDownloadAttachment { get { return Get("ActivityKeywordsDynamicsCrmDownloadAttachment"); } }
    public static string ActivityKeywordsDynamicsCrmEnableDisableAudit { get { return Get("ActivityKeywordsDynamicsCrmEnableDisableAudit"); } }
    public static string ActivityKeywordsDynamicsCrmEndSession { get { return Get("ActivityKeywordsDynamicsCrmEndSession"); } }
    public static string ActivityKeywordsDynamicsCrmGetAuditData { get { return Get("ActivityKeywordsDynamicsCrmGetAuditData"); } }
    public static string ActivityKeywordsDynamicsCrmGetEntity { get { return Get("ActivityKeywordsDynamicsCrmGetEntity"); } }
    public static string ActivityKeywordsDynamicsCrmListEntity { get { return Get("ActivityKeywordsDynamicsCrmListEntity"); } }
    public static string ActivityKeywordsDynamicsCrmStartWorkflow { get { return Get("ActivityKeywordsDynamicsCrmStartWorkflow"); } }
    public static string ActivityKeywordsDynamicsCrmUpdateEntity { get { return Get("ActivityKeywordsDynamicsCrmUpdateEntity"); } }
    public static string ActivityKeywordsDynamicsCrmUploadAttachment { get { return Get("ActivityKeywordsDynamicsCrmUploadAttachment"); } }
    public static string ActivityLabelDynamicsCrmCreateEntity { get { return Get("ActivityLabelDynamicsCrmCreateEntity"); } }
    public static string ActivityLabelDynamicsCrmCreateSession { get { return Get("ActivityLabelDynamicsCrmCreateSession"); } }
    public static string ActivityLabelDynamicsCrmDeleteEntity { get { return Get("ActivityLabelDynamicsCrmDeleteEntity"); } }
    public static string ActivityLabelDynamicsCrmDownloadAttachment { get { return Get("ActivityLabelDynamicsCrmDownloadAttachment"); } }
    public static string ActivityLabelDynamicsCrmEnableDisableAudit { get { return Get("ActivityLabelDynamicsCrmEnableDisableAudit"); } }
    public static string ActivityLabelDynamicsCrmEndSession { get { return Get("ActivityLabelDynamicsCrmEndSession"); } }
    public static string ActivityLabelDynamicsCrmGetAuditData { get { return Get("ActivityLabelDynamicsCrmGetAuditData"); } }
    public static string ActivityLabelDynamicsCrmGetEntity { get { return Get("ActivityLabelDynamicsCrmGetEntity"); } }
    public static string ActivityLabelDynamicsCrmListEntity { get { return Get("ActivityLabelDynamicsCrmListEntity"); } }
    public static string ActivityLabelDynamicsCrmStartWorkflow { get { return Get("ActivityLabelDynamicsCrmStartWorkflow"); } }
    public static string ActivityLabelDynamicsCrmUpdateEntity { get { return Get("ActivityLabelDynamicsCrmUpdateEntity"); } }
    public static string ActivityLabelDynamicsCrmUploadAttachment { get { return Get("ActivityLabelDynamicsCrmUploadAttachment"); } }
    public static string ActivityRunningCrmCreateEntity { get { return Get("ActivityRunningCrmCreateEntity"); } }
    public static string ActivityRunningCrmCreateSession { get { return Get("ActivityRunningCrmCreateSession"); } }
    public static string ActivityRunningCrmDeleteEntity { get { return Get("ActivityRunningCrmDeleteEntity"); } }
    public static string ActivityRunningCrmDownloadAttachment { get { return Get("ActivityRunningCrmDownloadAttachment"); } }
    public static string ActivityRunningCrmEnableDisableAudit { get { return Get("ActivityRunningCrmEnableDisableAudit"); } }
    public static string ActivityRunningCrmEndSession { get { return Get("ActivityRunningCrmEndSession"); } }
    public static string ActivityRunningCrmGetAuditData { get { return Get("ActivityRunningCrmGetAuditData"); } }
    public static string ActivityRunningCrmGetEntity { get { return Get("ActivityRunningCrmGetEntity"); } }
    public static string ActivityRunningCrmListEntity { get { return Get("ActivityRunningCrmListEntity"); } }
    public static string ActivityRunningCrmStartWorkflow { get { return Get("ActivityRunningCrmStartWorkflow"); } }
    public static string ActivityRunningCrmUpdateEntity { get { return Get("ActivityRunningCrmUpdateEntity"); } }
    public static string ActivityRunningCrmUploadAttachment { get { return Get("ActivityRunningCrmUploadAttachment"); } }
    public static string ActivitySDDynamicsCrmCreateEntity { get { return Get("ActivitySDDynamicsCrmCreateEntity"); } }
    public static string ActivitySDDynamicsCrmCreateSession { get { return Get("ActivitySDDynamicsCrmCreateSession"); } }
    public static string ActivitySDDynamicsCrmDeleteEntity { get { return Get("ActivitySDDynamicsCrmDeleteEntity"); } }
    public static string ActivitySDDynamicsCrmDownloadAttachment { get { return Get("ActivitySDDynamicsCrmDownloadAttachment"); } }
    public static string ActivitySDDynamicsCrmEnableDisableAuditEntity { get { return Get("ActivitySDDynamicsCrmEnableDisableAuditEntity"); } }
    public static string ActivitySDDynamicsCrmEnableDisableAuditOrg { get { return Get("ActivitySDDynamicsCrmEnableDisableAuditOrg"); } }
    public static string ActivitySDDynamicsCrmEndSession { get { return Get("ActivitySDDynamicsCrmEndSession"); } }
    public static string ActivitySDDynamicsCrmGetAuditData { get { return Get("ActivitySDDynamicsCrmGetAuditData"); } }
    public static string ActivitySDDynamicsCrmGetEntity { get { return Get("ActivitySDDynamicsCrmGetEntity"); } }
    public static string ActivitySDDynamicsCrmListEntity { get { return Get("ActivitySDDynamicsCrmListEntity"); } }
    public static string ActivitySDDynamicsCrmServer { get { return Get("ActivitySDDynamicsCrmServer"); } }
    public static string ActivitySDDynamicsCrmSession { get { return Get("ActivitySDDynamicsCrmSession"); } }
    public static string ActivitySDDynamicsCrmStartWorkflow { get { return Get("ActivitySDDynamicsCrmStartWorkflow"); } }
    public static string ActivitySDDynamicsCrmUpdateEntity { get { return Get("ActivitySDDynamicsCrmUpdateEntity"); } }
    public static string ActivitySDDynamicsCrmUploadAttachment { get { return Get("ActivitySDDynamicsCrmUploadAttachment"); } }
    public static string ActivityTitleDynamicsCrmCreateEntity { get { return Get("ActivityTitleDynamicsCrmCreateEntity"); } }
    public static string ActivityTitleDynamicsCrmCreateSession { get { return Get("ActivityTitleDynamicsCrmCreateSession"); } }
    public static string ActivityTitleDynamicsCrmDeleteEntity { get { return Get("ActivityTitleDynamicsCrmDeleteEntity"); } }
    public static string ActivityTitleDynamicsCrmDownloadAttachment { get { return Get("ActivityTitleDynamicsCrmDownloadAttachment"); } }
    public static string ActivityTitleDynamicsCrmEnableDisableAudit { get { return Get("ActivityTitleDynamicsCrmEnableDisableAudit"); } }
    public static string ActivityTitleDynamicsCrmEndSession { get { return Get("ActivityTitleDynamicsCrmEndSession"); } }
    public static string ActivityTitleDynamicsCrmGetAuditData { get { return Get("ActivityTitleDynamicsCrmGetAuditData"); } }
    public static string ActivityTitleDynamicsCrmGetEntity { get { return Get("ActivityTitleDynamicsCrmGetEntity"); } }
    public static string ActivityTitleDynamicsCrmListEntity { get { return Get("ActivityTitleDynamicsCrmListEntity"); } }
    public static string ActivityTitleDynamicsCrmStartWorkflow { get { return Get("ActivityTitleDynamicsCrmStartWorkflow"); } }
    public static string ActivityTitleDynamicsCrmUpdateEntity { get { return Get("ActivityTitleDynamicsCrmUpdateEntity"); } }
    public static string ActivityTitleDynamicsCrmUploadAttachment { get { return Get("ActivityTitleDynamicsCrmUploadAttachment"); } }
    public static string CategoryAttachment { get { return Get("CategoryAttachment"); } }
    public static string CategoryAudit { get { return Get("CategoryAudit"); } }
    public static string CategoryEntity { get { return Get("CategoryEntity"); } }
    public static string CategoryProcess { get { return Get("CategoryProcess"); } }
    public static string CategorySession { get { return Get("CategorySession"); } }
    public static string EnumLabelSessionBased { get { return Get("EnumLabelSessionBased"); } }
    public static string ErrorAutoDiscoveryFailed { get { return Get("ErrorAutoDiscoveryFailed"); } }
    public static string ErrorAutoDiscoveryFailed_f { get { return Get("ErrorAutoDiscoveryFailed_f"); } }
    public static string ErrorCrmFailed { get { return Get("ErrorCrmFailed"); } }
    public static string ErrorFileAlreadyExist { get { return Get("ErrorFileAlreadyExist"); } }
    public static string ErrorFileAlreadyExist_f { get { return Get("ErrorFileAlreadyExist_f"); } }
    public static string ErrorFileNotExist { get { return Get("ErrorFileNotExist"); } }
    public static string ErrorFileNotExist_f { get { return Get("ErrorFileNotExist_f"); } }
    public static string ErrorMissingAttachment { get { return Get("ErrorMissingAttachment"); } }
    public static string ErrorMissingDataset { get { return Get("ErrorMissingDataset"); } }
    public static string ErrorMissingDestination { get { return Get("ErrorMissingDestination"); } }
    public static string ErrorMissingDiscoveryUri { get { return Get("ErrorMissingDiscoveryUri"); } }
    public static string ErrorMissingEntityId { get { return Get("ErrorMissingEntityId"); } }
    public static string ErrorMissingEntityLogicalName { get { return Get("ErrorMissingEntityLogicalName"); } }
    public static string ErrorMissingOrganizationName { get { return Get("ErrorMissingOrganizationName"); } }
    public static string ErrorMissingOrganizationUri { get { return Get("ErrorMissingOrganizationUri"); } }
    public static string ErrorMissingPassword { get { return Get("ErrorMissingPassword"); } }
    public static string ErrorMissingProxyPassword { get { return Get("ErrorMissingProxyPassword"); } }
    public static string ErrorMissingProxyPort { get { return Get("ErrorMissingProxyPort"); } }
    public static string ErrorMissingProxyServer { get { return Get("ErrorMissingProxyServer"); } }
    public static string ErrorMissingProxyUsername { get { return Get("ErrorMissingProxyUsername"); } }
    public static string ErrorMissingQuery { get { return Get("ErrorMissingQuery"); } }
    public static string ErrorMissingResultVariable { get { return Get("ErrorMissingResultVariable"); } }
    public static string ErrorMissingServer { get { return Get("ErrorMissingServer"); } }
    public static string ErrorMissingSession { get { return Get("ErrorMissingSession"); } }
    public static string ErrorMissingSiteName { get { return Get("ErrorMissingSiteName"); } }
    public static string ErrorMissingSpecifiedColumns { get { return Get("ErrorMissingSpecifiedColumns"); } }
    public static string ErrorMissingTimeout { get { return Get("ErrorMissingTimeout"); } }
    public static string ErrorMissingUsername { get { return Get("ErrorMissingUsername"); } }
    public static string ErrorMissingWorkflowId { get { return Get("ErrorMissingWorkflowId"); } }
    public static string ErrorTimeOut { get { return Get("ErrorTimeOut"); } }
  }
}
