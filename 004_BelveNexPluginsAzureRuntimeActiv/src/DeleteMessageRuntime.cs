/*
 * Deletes one message from a queue as a single activity step, using the QUEUE, ID and POSTRECEIPT
 * parameters. It builds the connection settings first and then reads the message fields. The
 * delete runs through ThreadExecution.Execute, and any failure other than an abort goes to the
 * shared storage error handler, tagged with the queue name.
 */
using Belvenex.Plugins.AzureStorage.Client;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Runtime;
using Microsoft.WindowsAzure;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
    [ActivityRuntime(Executes = typeof(DeleteMessageActivity))]
    public class DeleteMessageRuntime : AzureStorageRunTime
    {
        #region Methods

        protected override void ExecuteStep(ExecuteArgs args)
        {
            AmlParam args2 = args.Parameters;
            var config = GetAzureClient(args2);
            Progress = 30;

            string queueName = args2.GetString("QUEUE", false);
            string id = args2.GetString("ID", false);
            string postReceipt = args2.GetString("POSTRECEIPT", false);

            // Only the queue and the message id are logged; the receipt is passed to the delete
            // but never written to the log.
            Log(Resources.Plugins.Azure.R.ActivityRunningAzureDeleteMessage, queueName, id);

            try
            {
                // connect to storage and perform the delete.
                var queueClient = new QueueClient();
                queueClient.ConnectToAzureStorage(config);
                
                ThreadExecution.Execute(() => queueClient.DeleteMessage(queueName, id, postReceipt), this);
            }
            catch (AmAbortException)
            {
                throw;
            }
            catch (System.Exception error)
            {
                var args3 = new ErrorArgs();
                args3.Resource = queueName;
                GetAzureStorageError(error, args3);
            }

            Progress = 90;
        }

        #endregion
    }
}
