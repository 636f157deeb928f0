using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.Runtime;
using BelveNex.Resources.Plugins.Crm;
using System;

namespace BelveNex.Plugins.Crm.Runtime.Activities.DynamicsCrm
{
    /// <summary>
    /// Execution wrapper around <see cref="EnableDisableAuditActivity"/>.
    /// </summary>
    [ActivityRuntime(Executes = typeof(EnableDisableAuditActivity))]
    public class EnableDisableAuditRuntime : CrmRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var pin = args.Parameters;

            var flag = pin.GetEnum(Parameters.ParamAction, AuditAction.Enable) == AuditAction.Enable;
            var organization = pin.GetBoolean("AUDITORGANIZATION");
            var entity = pin.GetBoolean("AUDITENTITY");
            var entityLogicalName = entity ? pin.GetString("ENTITY", false) : string.Empty;

            var client = this.GetClient(pin);

            this.Progress = 30;

            try
            {
                ThreadExecution.Execute(() =>
                {
                    // The organization's auditing is set first, as the step's description says.
                    if (organization)
                    {
                        Log(R.ActivityRunningCrmEnableDisableAudit, flag ? AuditAction.Enable : AuditAction.Disable, "organization");
                        client.EnableOrganizationAuditing(flag);
                    }
                    if (entity)
                    {
                        Log(R.ActivityRunningCrmEnableDisableAudit, flag ? AuditAction.Enable : AuditAction.Disable, entityLogicalName);
                        client.EnableEntityAuditing(entityLogicalName, flag);
                    }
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

            this.Progress = 90;
        }
    }
}
