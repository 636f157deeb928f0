/*
 * Downloads a CRM attachment, identified by the ID parameter, to the DESTINATION file path. It
 * reads parameters, checks the target file, obtains a client and runs the download through
 * ThreadExecution, reporting progress at 30 and then 90.
 */
using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.Runtime;
using BelveNex.Resources.Plugins.Crm;
using System;
using System.IO;

namespace BelveNex.Plugins.Crm.Runtime.Activities.DynamicsCrm
{
    /// <summary>
    /// Execution wrapper around <see cref="DownloadAttachmentActivity"/>.
    /// </summary>
    [ActivityRuntime(Executes = typeof(DownloadAttachmentActivity))]
    public class DownloadAttachmentRuntime : CrmRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var pin = args.Parameters;

            var entityId = pin.GetString("ID", false);
            var destination = pin.GetString("DESTINATION", false);
            var overwrite = pin.GetBoolean("OVERWRITE");

            Log(R.ActivityRunningCrmDownloadAttachment, entityId, destination);

            // The existence check runs before a client is obtained, so an existing file with
            // OVERWRITE false fails without connecting.
            if (!overwrite && File.Exists(destination))
                throw new ActivityException(CrmErrors.DestinationAttachmentAlreadyExist,
                    R.ErrorFileAlreadyExist_f,
                    destination);

            var client = this.GetClient(pin);

            this.Progress = 30;

            try
            {
                ThreadExecution.Execute(() =>
                {
                    client.DownloadAttachment(entityId, destination);
                }, this);
            }
            catch (AmAbortException)
            {
                // Abort exceptions propagate unchanged instead of passing through the general
                // handler below.
                throw;
            }
            catch (Exception e)
            {
                // Any other download failure is handed to GetException.
                GetException(e, null);
            }

            this.Progress = 90;
        }
    }
}
