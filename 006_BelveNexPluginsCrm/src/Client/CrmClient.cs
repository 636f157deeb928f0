/*
 * Base class for server clients in which every operation is virtual and does nothing. It returns
 * null for DataSet, discovery and metadata results, and empty text for created ids, workflow
 * results and upload ids. Derived clients override these methods and fill the protected
 * serviceProxy and Server fields, which Dispose then uses.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk;
using BelveNex.Plugins.Crm.Constructs;
using BelveNex.Plugins.Types;
using BelveNex.Plugins.Crm.Actions;

namespace BelveNex.Plugins.Crm.Client
{
    public class CrmClient : IDisposable
    {
        protected OrganizationServiceProxy serviceProxy;
        protected ServerConstruct Server;

        public virtual void Connect()
        {
        }

        public virtual DiscoverCrmConstruct Discover()
        {
            // A client that does not override Discover, List, Get, GetAuditRecords or
            // GetAllMetadatas returns null from them, so callers must handle that case.
            return null;
        }

        public virtual DataSet List(string entityLogicalName, QueryType queryType, string attributes, string fetchXml)
        {
            return null;
        }

        public virtual void Delete(string entityLogicalName, string entityId)
        {
        }

        public virtual DataSet Get(string entityLogicalName, string entityId, string attributes)
        {
            return null;
        }
        public virtual string Create(string entityLogicalName, List<AttributeConstruct> attributes)
        {
            return string.Empty;
        }

        public virtual void Update(string entityLogicalName, string entityId, List<AttributeConstruct> attributes)
        {
        }

        public virtual string RunWorkflow(string workflowId, string entityId)
        {
            return string.Empty;
        }

        public virtual void DownloadAttachment(string entityId, string destination)
        {
        }

        public virtual string UploadAttachment(string fileName, string mimeType, string parentId, string parentLogicalName)
        {
            return string.Empty;
        }

        public virtual void EnableEntityAuditing(string entityLogicalName, bool flag)
        {
        }

        public virtual void EnableOrganizationAuditing(bool flag)
        {
        }

        public virtual DataSet GetAuditRecords(string entityLogicalName, string entityId)
        {
            return null;
        }

        public virtual List<ItemConstruct> GetAllMetadatas(string entityLogicalName)
        {
            return null;
        }

        /// <summary>
        /// Dispose is not virtual, so derived clients cannot add their own cleanup through it. It
        /// disposes serviceProxy only when one was assigned and leaves the field set afterwards.
        /// </summary>
        public void Dispose()
        {
            if (serviceProxy != null)
                serviceProxy.Dispose();
        }
    }
}
