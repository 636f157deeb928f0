/*
 * The base of the Azure Storage runtimes. It builds the account a step connects to, from the
 * step's own connection parameters or from the session that create_session stored, and turns a
 * failed storage call into the plug-in's ActivityException.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Belvenex.Plugins.AzureStorage.Constructs;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Constructs;
using BelveNex.Plugins.Azure.Data;
using BelveNex.Plugins.Runtime;
using Microsoft.WindowsAzure.Storage;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Runtime
{
    public abstract class AzureStorageRunTime : ActivityRuntimeBase
    {
        /// <summary>
        /// The account of a step: the session it names when its provider is session based,
        /// otherwise its own connection parameters.
        /// </summary>
        protected AzureStorgeConfigConstruct GetAzureClient(AmlParam p)
        {
            if (p.GetEnum(Parameters.ParamProvider, Provider.Custom) == Provider.Session_Based)
                return (AzureStorgeConfigConstruct)GetSession(Action.GetSessionName(p));
            return GetConfig(p);
        }

        /// <summary>The account the step's connection parameters give; the key and proxy password are stored encrypted.</summary>
        protected AzureStorgeConfigConstruct GetConfig(AmlParam p)
        {
            var config = new AzureStorgeConfigConstruct();
            config.AccountName = p.GetString(Parameters.ParamAccName, false);
            config.AccessKeyID = Action.Decrypt(p.GetString(Parameters.ParamAccessKey, false));
            config.Protocol = p.GetEnum(Parameters.ParamProtocol, HttpProtocol.Http);
            config.BlobEndpoint = p.GetString(Parameters.ParamBlobEndpoint);
            config.QueueEndpoint = p.GetString(Parameters.ParamQueueEndpoint);
            config.TableEndpoint = p.GetString(Parameters.ParamTableEndpoint);
            config.Timeout = GetNumber(p, Parameters.ParamTimeout, Parameters.Default_Timeout);
            config.Proxy = new ProxyConstruct();
            config.Proxy.Type = p.GetEnum(Parameters.ParamProxyType, ProxyType.Default);
            if (config.Proxy.Type == ProxyType.Http)
            {
                config.Proxy.Server = p.GetString(Parameters.ParamProxyServer, false);
                config.Proxy.Port = GetNumber(p, Parameters.ParamProxyPort, Parameters.Default_ProxyPort);
                config.Proxy.Username = p.GetString(Parameters.ParamProxyUser);
                config.Proxy.Password = Action.Decrypt(p.GetString(Parameters.ParamProxyPassword));
            }
            return config;
        }

        /// <summary>The step's entity property rows, names and values evaluated.</summary>
        protected List<Property> GetProperties(AmlParam p)
        {
            var properties = new List<Property>();
            foreach (Property property in p.GetObjects<Property>())
            {
                property.Name = Evaluate(property.Name);
                property.Value = Evaluate(property.Value);
                properties.Add(property);
            }
            return properties;
        }

        static int GetNumber(AmlParam p, string name, string defaultValue)
        {
            int number;
            string text = p.GetString(name, defaultValue);
            if (!int.TryParse(text, out number))
                throw new SyntaxException("'" + text + "' is not a number for " + name + ".");
            return number;
        }

        /// <summary>
        /// Throws the plug-in's error for a failed storage call: the service's error code tells
        /// what was missing or already there, a refused key or a timeout; anything else fails
        /// with the service's own message.
        /// </summary>
        protected void GetAzureStorageError(Exception ex, ErrorArgs args)
        {
            var storage = ex as StorageException;
            string code = storage?.RequestInformation?.ExtendedErrorInformation?.ErrorCode;
            int status = storage?.RequestInformation?.HttpStatusCode ?? 0;
            string container = args.Container ?? args.Resource;
            switch (code)
            {
                case "ContainerAlreadyExists":
                    throw Error(AzureStorageError.ContainerAlreadyExist, R.ErrorContainerAlreadyExist, container);
                case "ContainerNotFound":
                    throw Error(AzureStorageError.ContainerNotExist, R.ErrorContainerNotExist, container);
                case "BlobAlreadyExists":
                    throw Error(AzureStorageError.BlobAlreadyExist, R.ErrorBlobAlreadyExist, args.Blob);
                case "BlobNotFound":
                    throw Error(AzureStorageError.BlobNotExist, R.ErrorBlobNotExist, args.Blob);
                case "QueueAlreadyExists":
                case "TableAlreadyExists":
                case "EntityAlreadyExists":
                    throw Error(AzureStorageError.ResourceAlreadyExist, R.ErrorResourceAlreadyExist, args.Resource);
                case "QueueNotFound":
                case "TableNotFound":
                case "ResourceNotFound":
                case "MessageNotFound":
                    throw Error(AzureStorageError.ResourceNotExist, R.ErrorResourceNotExist, args.Resource);
                case "AuthenticationFailed":
                    throw Error(AzureStorageError.AuthenticationFailure, R.ErrorAuthenticationFailure, null);
                case "AccountIsDisabled":
                case "InsufficientAccountPermissions":
                case "AuthorizationFailure":
                    throw Error(AzureStorageError.AccessDenied, R.ErrorAccessDenied, null);
                case "OperationTimedOut":
                    throw Error(AzureStorageError.ServiceTimeout, R.ErrorServiceTimeout, null);
            }
            var web = (ex.InnerException ?? ex) as WebException;
            if (status == 408 || ex is TimeoutException || web?.Status == WebExceptionStatus.Timeout)
                throw Error(AzureStorageError.ServiceTimeout, R.ErrorServiceTimeout, null);
            if (web?.Status == WebExceptionStatus.NameResolutionFailure)
                throw Error(AzureStorageError.AccountNotFound, R.ErrorAccountNotFound, null);
            if (status == 403)
                throw Error(AzureStorageError.AuthenticationFailure, R.ErrorAuthenticationFailure, null);
            throw new ActivityException(AzureStorageError.AzureStorageFailed, "{0} {1}", R.ErrorAzureStorageFailed, ex.Message);
        }

        static ActivityException Error(AzureStorageError error, string message, string name)
        {
            return string.IsNullOrEmpty(name) ? new ActivityException(error, message) : new ActivityException(error, "{0} ({1})", message, name);
        }
    }
}
