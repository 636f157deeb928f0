using System;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Azure.Activities.Azure;
using Belvenex.Plugins.AzureStorage.Constructs;
using Belvenex.Plugins.AzureStorage.Client;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(GetSharedAccessSignatureActivity))]
public class GetSharedAccessSignatureRuntime: AzureStorageRunTime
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
        string blobName = p.GetString("BLOB"
            , false
            );
        string resultVariable = p.GetString("RESULTVARIABLE"
            , false
            );
        // A step with its own times is signed for them; otherwise it names the container's policy.
        var policy = new SharedAccessPolicyConstruct();
        if (p.Has("STARTTIME"))
        {
            policy.StartTime = p.GetString("STARTTIME");
            policy.ExpiryTime = p.GetString("EXPIRYTIME");
        }
        else
        {
            policy.Name = p.GetString("POLICY"
                , false
                );
        }
        bool read = p.GetBoolean("READ", true);
        bool write = p.GetBoolean("WRITE");
        bool delete = p.GetBoolean("DELETE");
        bool list = p.GetBoolean("LIST");
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureGetSharedAccessSignature
            , blobName, containerName, resultVariable);
        #region Set Default Variables
        string address = string.Empty;
        #endregion
        try
        {
            BlobClient blobClient = new BlobClient();
            blobClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    address = blobClient.GetSharedAccessSignature(containerName, blobName, policy, read, write, delete, list);
                }
                , this
            );
        }
        catch (AmAbortException ) { throw; }
        catch (Exception ex)
        {
             ErrorArgs errorContainer = new ErrorArgs();
             errorContainer.Container = containerName;
             errorContainer.Blob = blobName;
             GetAzureStorageError(ex, errorContainer);
        }
        #endregion
        Progress = 85;
        UpdateVariable( resultVariable,
           (object) address );
        Progress = 90;
    }
}
}
