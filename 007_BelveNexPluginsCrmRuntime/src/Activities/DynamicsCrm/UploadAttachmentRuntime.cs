using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.Runtime;
using BelveNex.Resources.Plugins.Crm;
using System;
using System.IO;

namespace BelveNex.Plugins.Crm.Runtime.Activities.DynamicsCrm
{
    /// <summary>
    /// Execution wrapper around <see cref="UploadAttachmentActivity"/>.
    /// </summary>
    [ActivityRuntime(Executes = typeof(UploadAttachmentActivity))]
    public class UploadAttachmentRuntime : CrmRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var pin = args.Parameters;

            var source = pin.GetString("SOURCE", false);
            var mimeType = pin.GetString("MIMETYPE", "application/octet-stream");
            var entityLogicalName = pin.GetString("ENTITY", false);
            var entityId = pin.GetString("ID", false);
            var resultVariable = pin.GetString("RESULTVARIABLE");

            Log(R.ActivityRunningCrmUploadAttachment, source, entityLogicalName, entityId);

            if (!File.Exists(source))
                throw new ActivityException(CrmErrors.FileNotExist, R.ErrorFileNotExist_f, source);

            var client = this.GetClient(pin);

            this.Progress = 30;

            var attachmentId = string.Empty;

            try
            {
                ThreadExecution.Execute(() =>
                {
                    attachmentId = client.UploadAttachment(source, mimeType, entityId, entityLogicalName);
                }, this);
            }
            catch (AmAbortException)
            {
                throw;
            }
            catch (Exception e)
            {
                GetException(e, null);
            }

            this.Progress = 85;

            if (!string.IsNullOrEmpty(resultVariable))
                UpdateVariable(resultVariable, attachmentId);

            this.Progress = 90;
        }
    }
}
