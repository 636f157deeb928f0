using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Azure.Activities.Azure;
using Belvenex.Plugins.AzureStorage.Constructs;
using Belvenex.Plugins.AzureStorage.Client;
using Belvenex.Plugins.AzureStorage.Data;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Constructs;
using BelveNex.Plugins.Azure.Data;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(UpdateContainerActivity))]
public class UpdateContainerRuntime: AzureStorageRunTime
{
    protected override void ExecuteStep(ExecuteArgs args)
    {
        var p = args.Parameters;

        var configConstruct = GetAzureClient(p);

        Progress = 30;
        #region

        string containerName = p.GetString("CONTAINER"
            , false
            );
        var construct = new UpdateContainerConstruct();
        construct.ClearMetadata = p.GetBoolean("CLEARMETADATA");
        construct.MetaData = new NameValueCollection();
        foreach (var param in p.GetObjects<MetaData>())
        {
            construct.MetaData.Add( Evaluate(param.Name),
                Evaluate(param.Value));
        }
        // The access level changes only when the step names one.
        construct.UpdatePublicAccess = p.Has("ACCESSLEVEL");
        construct.PublicAccess = p.GetEnum("ACCESSLEVEL", ContainerPublicAccessType.Private);
        construct.ClearPolicies = p.GetBoolean("CLEARSAP");
        construct.Policies = new List<SharedAccessPolicyConstruct>();
        foreach (var policy in p.GetObjects<SharedAccessPolicy>())
        {
            policy.Name = Evaluate(policy.Name);
            policy.StartTime = Evaluate(policy.StartTime);
            policy.ExpiryTime = Evaluate(policy.ExpiryTime);
            construct.Policies.Add(policy);
        }

        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureUpdateContainer, containerName);
        try
        {
            BlobClient blobClient = new BlobClient();
            blobClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    blobClient.UpdateContainer(containerName, construct);
                }
                , this
            );
        }
        catch (AmAbortException ) { throw; }
        catch (Exception ex)
        {
             ErrorArgs errorContainer = new ErrorArgs();
             errorContainer.Container = containerName;
             GetAzureStorageError(ex, errorContainer);
        }
        #endregion
        Progress = 90;
    }
}
}
