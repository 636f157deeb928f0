/*
 * The base of the CRM runtimes. It gives a step its connected client, the session's or one made
 * from the step's own server parameters, and turns a failed call into the plug-in's
 * ActivityException.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Client;
using BelveNex.Plugins.Crm.Constructs;
using BelveNex.Plugins.Runtime;
using Microsoft.Xrm.Sdk;
using R = BelveNex.Resources.Plugins.Crm.R;

namespace BelveNex.Plugins.Crm.Runtime
{
    public abstract class CrmRuntime : ActivityRuntimeBase
    {
        /// <summary>
        /// The client of a step: the session it names when its provider is session based,
        /// otherwise a client connected to the server its parameters give.
        /// </summary>
        protected CrmClient GetClient(AmlParam p)
        {
            if (p.GetEnum(Parameters.ParamProvider, Provider.Custom) == Provider.Session_Based)
                return (CrmClient)GetSession(Action.GetSessionName(p));
            return Connect(GetServer(p));
        }

        protected CrmClient Connect(ServerConstruct server)
        {
            CrmClient client = new DynamicsCrmClient(server);
            try
            {
                ThreadExecution.Execute(() => client.Connect(), this);
            }
            catch (AmAbortException)
            {
                throw;
            }
            catch (Exception e)
            {
                GetException(e, null);
            }
            return client;
        }

        /// <summary>
        /// The server a step's parameters give; the passwords are stored encrypted, and a step
        /// without PROTOCOL uses HTTP, as the editors save it.
        /// </summary>
        protected ServerConstruct GetServer(AmlParam p)
        {
            var server = new ServerConstruct();
            server.ServerAddress = p.GetString(Parameters.ParamServer, false);
            server.OrganizationName = p.GetString(Parameters.ParamOrganization, false);
            server.Username = p.GetString(Parameters.ParamUsername);
            server.Password = Action.Decrypt(p.GetString(Parameters.ParamPassword));
            server.Domain = p.GetString(Parameters.ParamDomainName);
            server.Protocol = p.GetEnum(Parameters.ParamProtocol, HttpProtocol.Http);
            server.IsOffice365 = p.GetBoolean(Parameters.ParamOffice365);
            server.AutoDiscover = p.GetBoolean(Parameters.ParamAutoDiscover);
            server.DiscoveryUri = p.GetString(Parameters.ParamDiscoveryUri);
            server.OrganizationUri = p.GetString(Parameters.ParamOrganizationUri);
            server.HomeRealmUri = p.GetString(Parameters.ParamHomeRealmUri);
            server.AuthType = p.GetString(Parameters.ParamAuthType, Parameters.Default_AuthType);
            server.Timeout = GetNumber(p, Parameters.ParamTimeout, Parameters.Default_Timeout);
            server.Proxy = new ProxyConstruct();
            server.Proxy.Type = p.GetEnum(Parameters.ParamProxyType, ProxyType.Default);
            if (server.Proxy.Type == ProxyType.Http)
            {
                server.Proxy.Server = p.GetString(Parameters.ParamProxyServer, false);
                server.Proxy.Port = GetNumber(p, Parameters.ParamProxyPort, Parameters.Default_ProxyPort);
                server.Proxy.Username = p.GetString(Parameters.ParamProxyUser);
                server.Proxy.Password = Action.Decrypt(p.GetString(Parameters.ParamProxyPassword));
            }
            return server;
        }

        static int GetNumber(AmlParam p, string name, string defaultValue)
        {
            int number;
            string text = p.GetString(name, defaultValue);
            if (!int.TryParse(text, out number))
                throw new SyntaxException("'" + text + "' is not a number for " + name + ".");
            return number;
        }

        /// <summary>The step's attribute rows, values evaluated.</summary>
        protected List<AttributeConstruct> GetAttributes(AmlParam p)
        {
            var attributes = new List<AttributeConstruct>();
            foreach (Data.Attribute row in p.GetObjects<Data.Attribute>())
                attributes.Add(new AttributeConstruct { LogicalName = Evaluate(row.LogicalName), Type = row.Type, Value = Evaluate(row.Value) });
            return attributes;
        }

        /// <summary>
        /// Throws the plug-in's error for a failed call: the plug-in's own errors as they are, a
        /// timeout as TimeOut, anything else as CrmFailed with the server's message.
        /// </summary>
        protected void GetException(Exception e, ErrorArgs args)
        {
            if (e is ActivityException)
                throw (ActivityException)e;
            if (e is TimeoutException)
                throw new ActivityException(CrmErrors.TimeOut, R.ErrorTimeOut);
            var fault = e as FaultException<OrganizationServiceFault>;
            throw new ActivityException(CrmErrors.CrmFailed, "{0} {1}", R.ErrorCrmFailed, fault != null ? fault.Detail.Message : e.Message);
        }
    }
}
