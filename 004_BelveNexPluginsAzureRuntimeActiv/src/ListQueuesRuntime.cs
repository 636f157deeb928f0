using System;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Azure.Activities.Azure;
using Belvenex.Plugins.AzureStorage.Client;
using BelveNex.Plugins.Types;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(ListQueuesActivity))]
public class ListQueuesRuntime: AzureStorageRunTime
{
    protected override void ExecuteStep(ExecuteArgs args)
    {
        var p = args.Parameters;

        var configConstruct = GetAzureClient(p);

        Progress = 30;
        #region
        string resultDataSet = p.GetString("RESULTDATASET"
            , false
            );
        string prefix = p.GetString("PREFIX");
        string listingDetails = p.GetString("LISTING");
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureListQueues
            , resultDataSet);
        #region Set Default Variables
        DataSet resultDataSetVariable = null;
        #endregion
        try
        {
            QueueClient queueClient = new QueueClient();
            queueClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    resultDataSetVariable
                         = queueClient.ListQueues(prefix, listingDetails);
                }
                , this
            );
        }
        catch (AmAbortException ) { throw; }
        catch (Exception ex)
        {
             GetAzureStorageError(ex, new ErrorArgs());
        }
        #endregion
        Progress = 85;
        CreateDataset( resultDataSet,
                resultDataSetVariable);
        Progress = 90;
    }
}
}
