/*
 * Declares the storage action that the plugin's activities attach to, along with the enums that
 * its parameters and error codes use. The action names ListContainersActivity as its default
 * activity. DeclareExceptions lists the framework exceptions and then one ActivityException for
 * each storage error code, paired with a resource message. Each enum member that carries an
 * EnumMarkup uses its Parameter string as the value written in parameters. AzureStorageError
 * supplies the numeric codes that DeclareExceptions passes on.
 */
using BelveNex.Plugins;
using BelveNex.Resources.Plugins;
using System.Collections.Generic;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Actions
{
    /// <summary>
    /// The attribute names ListContainersActivity as the activity used when none is named, so
    /// renaming or moving that class must be mirrored here.
    /// </summary>
    [Action(Tag = "amazurestorage", DefaultActivity = typeof(BelveNex.Plugins.Azure.Activities.Azure.ListContainersActivity))]
    [ActionMetadata(ResourceClass = typeof(R), HelpId = 0, TitleResource = "ActionTitleAzureStorge",
    DescriptionResource = "ActionDescriptionAzureStorge", KeywordsResource = "ActionKeywordsAzureStorge",
    LicenseNeeded = LicenseType.Standard)]
    public class AzureStorageAction : ActionInfo
    {
        /// <summary>
        /// Passphrase used to encrypt this action's protected parameters.
        /// </summary>
        public override string CryptPassphrase
        {
            get { return "<crypt-passphrase>"; }
        }

        /// <summary>
        /// Adds additional exceptions this action declares.
        /// </summary>
        /// <param name="exceptions">Exception list to declare exceptions to.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // The base declarations are added first, and IList.Add appends, so the plugin's own
            // entries follow them in the order written here.
            base.DeclareExceptions(exceptions);
            exceptions.Add(new ActionNotSupportedException());
            exceptions.Add(new MissingRequiredParameterException());
            exceptions.Add(new VariableNotFoundException());
            exceptions.Add(new VariableUpdateException());
            exceptions.Add(new SessionInUseException());
            exceptions.Add(new SessionNotFoundException());
            exceptions.Add(new DatasetPopulationException());
            exceptions.Add(new SyntaxException());

            // Each storage code is paired with its resource message; a member added to
            // AzureStorageError gets a declared exception only when a matching line is added here.
            exceptions.Add(new ActivityException(AzureStorageError.AccessDenied, R.ErrorAccessDenied));
            exceptions.Add(new ActivityException(AzureStorageError.AccountNotFound, R.ErrorAccountNotFound));
            exceptions.Add(new ActivityException(AzureStorageError.AuthenticationFailure, R.ErrorAuthenticationFailure));
            exceptions.Add(new ActivityException(AzureStorageError.BlobAlreadyExist, R.ErrorBlobAlreadyExist));
            exceptions.Add(new ActivityException(AzureStorageError.BlobNotExist, R.ErrorBlobNotExist));
            exceptions.Add(new ActivityException(AzureStorageError.ContainerAlreadyExist, R.ErrorContainerAlreadyExist));
            exceptions.Add(new ActivityException(AzureStorageError.ContainerNotExist, R.ErrorContainerNotExist));
            exceptions.Add(new ActivityException(AzureStorageError.FileAlreadyExist, R.ErrorFileAlreadyExist));
            exceptions.Add(new ActivityException(AzureStorageError.FileNotExist, R.ErrorFileNotExist));
            exceptions.Add(new ActivityException(AzureStorageError.ResourceNotExist, R.ErrorResourceNotExist));
            exceptions.Add(new ActivityException(AzureStorageError.ResourceAlreadyExist, R.ErrorResourceAlreadyExist));
            exceptions.Add(new ActivityException(AzureStorageError.ServiceTimeout, R.ErrorServiceTimeout));
            exceptions.Add(new ActivityException(AzureStorageError.AzureStorageFailed, R.ErrorAzureStorageFailed));
        }
    }

    /// <summary>
    /// BuildInTypes
    /// </summary>
    public enum BuildInTypes
    {
        /// <summary>
        /// Members have no explicit values, so they number from 0 in order: _string is 0, _int is
        /// 9, _int32 is 11 and _single is 14, and inserting a member shifts every later value. The
        /// leading underscore lets names such as string, bool and int, which are C# keywords, serve
        /// as identifiers.
        /// </summary>
        _string,
        _binary,
        _bool,
        _boolean,
        _byte,
        _datetime,
        _decimal,
        _double,
        _guid,
        _int,
        _int16,
        _int32,
        _int64,
        _sbyte,
        _single,
    }

    /// <summary>
    /// Provider
    /// </summary>
    public enum Provider
    {
        /// <summary>
        /// Custom is written as custom and Session_Based as session_based; only Session_Based also
        /// names a label resource.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "custom")]
        Custom,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "session_based", LabelResource = "EnumLabelSessionBased")]
        Session_Based
    }

    /// <summary>
    /// Container public access types
    /// </summary>
    public enum ContainerPublicAccessType
    {
        /// <summary>
        /// Parameter strings are lowercase with no separators, so PublicContainer is written as
        /// publiccontainer.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "publicblob")]
        PublicBlob,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "publiccontainer")]
        PublicContainer,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "private")]
        Private
    }

    /// <summary>
    /// Http protocol types
    /// </summary>
    public enum HttpProtocol
    {
        /// <summary>
        /// Https is declared first, so it has the value 0 in this enum.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(C), Parameter = "https")]
        Https,
        [EnumMarkup(ResourceClass = typeof(C), Parameter = "http")]
        Http
    }

    /// <summary>
    /// Proxy Types
    /// </summary>
    public enum ProxyType
    {
        /// <summary>
        /// Default is the first member and has the value 0; each member names its own label
        /// resource.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(C), Parameter = "default", LabelResource = "EnumLabelProxyDefault")]
        Default,
        [EnumMarkup(ResourceClass = typeof(C), Parameter = "none", LabelResource = "EnumLabelProxyNone")]
        None,
        [EnumMarkup(ResourceClass = typeof(C), Parameter = "http", LabelResource = "EnumLabelProxyHttp")]
        Http
    }

    public enum SaveMode
    {
        /// <summary>
        /// Donotsave is 0, Unique 1 and Overwrite 2, written as donotsave, unique and overwrite.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "donotsave", LabelResource = "EnumLabelDoNotSave")]
        Donotsave,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "unique")]
        Unique,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "overwrite")]
        Overwrite,
    }

    public enum AzureStorageError
    {
        /// <summary>
        /// Codes run from 35000 to 35011, except the two file codes, which use 7003 and 7011; these
        /// are the numbers that DeclareExceptions pairs with messages.
        /// </summary>
        AzureStorageFailed = 35000,
        AuthenticationFailure = 35001,
        AccountNotFound = 35002,
        ServiceTimeout = 35003,
        AccessDenied = 35004,
        ContainerAlreadyExist = 35005,
        ContainerNotExist = 35006,
        BlobAlreadyExist = 35007,
        BlobNotExist = 35008,
        ResourceAlreadyExist = 35009,
        ResourceNotExist = 35010,
        FileAlreadyExist = 7003,
        FileNotExist = 7011,
        PutMessageFileNotExist = 35011
    }
}
