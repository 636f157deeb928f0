using System;
using System.Collections.Specialized;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Azure.Activities.Azure;
using Belvenex.Plugins.AzureStorage.Client;
using Belvenex.Plugins.AzureStorage.Data;
using BelveNex.Plugins.Azure.Actions;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(CreateContainerActivity))]
public class CreateContainerRuntime: AzureStorageRunTime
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
        ContainerPublicAccessType accessType = p.GetEnum("ACCESSLEVEL", ContainerPublicAccessType.Private);
        var metaData = new NameValueCollection();
        foreach (var param in p.GetObjects<MetaData>())
        {
            metaData.Add( Evaluate(param.Name),
                Evaluate(param.Value));
        }
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureCreateContainer, containerName);
        try
        {
            BlobClient blobClient = new BlobClient();
            blobClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    blobClient.CreateContainer(containerName, accessType, metaData);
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
