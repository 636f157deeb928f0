using System.IO;
using Belvenex.Plugins.AzureStorage.Client;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Runtime;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
    [ActivityRuntime(Executes = typeof(UploadEntitiesActivity))]
    public class UploadEntitiesRuntime : AzureStorageRunTime
    {
        #region Methods

        protected override void ExecuteStep(ExecuteArgs args)
        {
            AmlParam args2 = args.Parameters;
            var config = GetAzureClient(args2);
            Progress = 30;

            string tableName = args2.GetString("TABLE", false);
            string fileName = args2.GetString("FILE", false);
            bool useColumnHeader = args2.GetBoolean("USECOLUMNHEADER", true);
            if (!File.Exists(fileName))
                throw new ActivityException(AzureStorageError.FileNotExist, Resources.Plugins.Azure.R.ErrorFileNotExist_f, fileName);
            Log(Resources.Plugins.Azure.R.ActivityRunningAzureUploadEntities, fileName, tableName);

            try
            {
                // connect to storage and perform the action.
                var tableClient = new TableClient();
                tableClient.ConnectToAzureStorage(config);

                ThreadExecution.Execute(() => tableClient.UploadEntities(tableName, fileName, useColumnHeader), this);
            }
            catch (AmAbortException)
            {
                throw;
            }
            catch (System.Exception error)
            {
                var args3 = new ErrorArgs();
                args3.Resource = tableName;
                GetAzureStorageError(error, args3);
            }

            Progress = 90;
        }
        #endregion
    }
}
