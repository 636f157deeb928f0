/*
 * Defines the string keys under which step parameters are read, as the activity classes do when
 * they pass them to AmlParam getters, plus three textual defaults. Each key is a compile-time
 * constant, so its text is copied into every assembly that uses it. Changing a value means
 * rebuilding those assemblies as well, and a key changed on one side only will read nothing.
 */
using BelveNex.Core.Plugin;
using BelveNex.Core.Automation;

namespace BelveNex.Plugins.Crm.Actions
{
    public class Parameters
    {
        public const string ParamProvider = "PROVIDER";
        public const string ParamProtocol = "PROTOCOL";
        public const string ParamServer = "SERVER";
        public const string ParamUsername = "USERNAME";
        public const string ParamPassword = "PASSWORD";
        public const string ParamDomainName = "DOMAIN";
        public const string ParamOrganization = "ORGANIZATION";
        public const string ParamAuditOrganization = "AUDITORGANIZATION";
        public const string ParamAuditEntity = "AUDITENTITY";
        public const string ParamDiscoveryUri = "DISCOVERYURI";
        public const string ParamOrganizationUri = "ORGANIZATIONURI";
        public const string ParamHomeRealmUri = "HOMEREALMURI";
        public const string ParamAuthType = "AUTHTYPE";
        public const string ParamTimeout = "TIMOUT";
        public const string ParamResultVariable = "RESULTVARIABLE";
        /// <summary>
        /// Despite the constant's name, the key for the result dataset variable is "RESULTDATASET";
        /// GetEntityActivity reads it to name where the fetched record goes.
        /// </summary>
        public const string ParamDataset = "RESULTDATASET";
        public const string ParamProxyType = "PROXYTYPE";
        public const string ParamProxyPort = "PROXYPORT";
        public const string ParamProxyServer = "PROXYSERVER";
        public const string ParamProxyUser = "PROXYUSERNAME";
        public const string ParamProxyPassword = "PROXYPASSWORD";
        public const string ParamAutoDiscover = "AUTODISCOVER";
        public const string ParamColumns = "COLUMNS";
        public const string ParamQueryType = "QUERYTYPE";
        public const string ParamQuery = "QUERY";
        public const string ParamEntity = "ENTITY";
        public const string ParamEntityId = "ID";
        public const string ParamSource = "SOURCE";
        public const string ParamMimeType = "MIMETYPE";
        public const string ParamWorkflowId = "WORKFLOWID";
        public const string ParamDestination = "DESTINATION";
        public const string ParamOverwrite = "OVERWRITE";
        public const string ParamSiteName = "SITENAME";
        public const string ParamNotes = "NOTES";
        public const string ParamAction = "ACTION";
        public const string ParamOffice365 = "Office365";
        /// <summary>
        /// Defaults are held as strings, so a numeric one such as "120" or "808" must be parsed
        /// before use, whereas ServerConstruct.Timeout and ProxyConstruct.Port are ints.
        /// </summary>
        public const string Default_Timeout = "120";
        public const string Default_AuthType = "LiveId";
        public const string Default_ProxyPort = "808";
    }
}
