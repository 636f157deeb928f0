/*
 * Puts a message on the queue named by QUEUE, taking its content from the TEXT parameter or a file
 * named by FILE, with an optional TIMETOLIVE. It checks the file path before opening any
 * connection, picks the log line from whichever source is in use, and runs the put through
 * ThreadExecution.Execute. Any failure other than an abort goes to the storage error handler.
 */
using System.IO;
using Belvenex.Plugins.AzureStorage.Client;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Runtime;
using Microsoft.WindowsAzure;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
    [ActivityRuntime(Executes = typeof(PutMessageActivity))]
    public class PutMessageRuntime : AzureStorageRunTime
    {
        #region Methods

        protected override void ExecuteStep(ExecuteArgs args)
        {
            AmlParam args2 = args.Parameters;
            var config = GetAzureClient(args2);
            Progress = 30;

            string queueName = args2.GetString("QUEUE", false);
            // Stays empty when no FILE parameter is present, so the put then receives an empty
            // path.
            string file = string.Empty;

            if (args2.Has("FILE"))
            {
                file = args2.GetString("FILE", false);
                // A missing file fails the step with an ActivityException before Azure is
                // contacted.
                if (!File.Exists(file))
                {
                    throw new ActivityException(AzureStorageError.PutMessageFileNotExist, Resources.Plugins.Azure.R.ErrorFileNotExist_f, file);
                }
            }

            string text = args2.GetString("TEXT");
            string timeToLive = args2.GetString("TIMETOLIVE");

            // For example, TEXT "hello" logs the text form, while a null or empty TEXT logs the
            // file form, even when FILE was never given.
            if (!string.IsNullOrEmpty(text)) Log(Resources.Plugins.Azure.R.ActivityRunningAzurePutMessage_Text, text, queueName);
            else Log(Resources.Plugins.Azure.R.ActivityRunningAzurePutMessage_File, file, queueName);

            try
            {
                // connect to storage and perform the message put.
                var queueClient = new QueueClient();
                queueClient.ConnectToAzureStorage(config);

                ThreadExecution.Execute(() => queueClient.PutMessage(queueName, text, file, timeToLive), this);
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
