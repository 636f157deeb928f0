/*
 * Enums for the CRM plugin's options and error codes. Most members carry an EnumMarkup attribute
 * pairing them with a resource class and a lowercase parameter string, and some also name a label
 * resource. CrmErrors is the exception: it carries no markup, only fixed numbers.
 */
using BelveNex.Core;

namespace BelveNex.Plugins.Crm.Actions
{
    public enum AuditAction {
        [EnumMarkup(ResourceClass = typeof(Resources.Plugins.Crm.R), Parameter = "enable")]
        Enable,
        [EnumMarkup(ResourceClass = typeof(Resources.Plugins.Crm.R), Parameter = "disable")]
        Disable
    }

    /// <summary>
    /// The codes are explicit and not consecutive, so a member's numeric value is set here and does
    /// not depend on its position; adding or reordering members leaves existing codes unchanged.
    /// </summary>
    public enum CrmErrors
    {
        FileNotExist = 28010,
        FileAlreadyExist = 28022,
        TimeOut= 28029,
        AutoDiscoveryFailed = 28052,
        DestinationAttachmentAlreadyExist = 28053,
        CrmFailed = 31000
    }

    public enum HttpProtocol
    {
        [EnumMarkup(ResourceClass = typeof(Resources.Plugins.Crm.R), Parameter = "https")]
        Https,
        [EnumMarkup(ResourceClass = typeof(Resources.Plugins.Crm.R), Parameter = "http")]
        Http
    }

    public enum Provider
    {
        [EnumMarkup(ResourceClass = typeof(Resources.Plugins.Crm.R), Parameter = "custom")]
        Custom,
        /// <summary>
        /// Unlike Custom, this member names its own label resource, and its parameter string keeps
        /// the underscore form "session_based".
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(Resources.Plugins.Crm.R), LabelResource = "EnumLabelSessionBased", Parameter = "session_based")]
        Session_Based
    }

    public enum ProxyType
    {
        /// <summary>
        /// The proxy members take their resources from Resources.Plugins.C rather than
        /// Resources.Plugins.Crm.R, each with its own label resource.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(Resources.Plugins.C), LabelResource = "EnumLabelProxyDefault", Parameter = "default")]
        Default,
        [EnumMarkup(ResourceClass = typeof(Resources.Plugins.C), LabelResource = "EnumLabelProxyNone", Parameter = "none")]
        None,
        [EnumMarkup(ResourceClass = typeof(Resources.Plugins.C), LabelResource = "EnumLabelProxyHttp", Parameter = "http")]
        Http
    }

    public enum QueryType
    {
        [EnumMarkup(ResourceClass = typeof(Resources.Plugins.Crm.R), Parameter = "expression")]
        Expression,
        [EnumMarkup(ResourceClass = typeof(Resources.Plugins.Crm.R), Parameter = "fetchxml")]
        FetchXml
    }
}
