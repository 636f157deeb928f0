/*
 * Updates a blob's metadata and standard properties. It fills an UpdateBlobConstruct with the
 * CLEARMETADATA flag, the evaluated MetaData pairs and five header strings (CACHECONTROL,
 * CONTENTLANGUAGE, CONTENTENCODING, CONTENTTYPE and CONTENTMD5). It then passes the construct,
 * container and blob to BlobClient.SetBlobProperties inside ThreadExecution.Execute. Aborts
 * propagate, and other exceptions go to GetAzureStorageError with the container and blob names.
 * Progress goes from 30 to 90.
 */
using System;
using System.Text;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Azure.Activities.Azure; 
using System.Collections.Specialized;
using Belvenex.Plugins.AzureStorage.Constructs;
using Belvenex.Plugins.AzureStorage.Client;
using Belvenex.Plugins.AzureStorage.Data;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Constructs;
using BelveNex.Utilities;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(SetBlobPropertiesActivity))]
public class SetBlobPropertiesRuntime: AzureStorageRunTime
{
    protected override void ExecuteStep(ExecuteArgs args)
    {
        var p = args.Parameters;

        var configConstruct = GetAzureClient(p);

        Progress = 30; 
        #region

        var construct = new UpdateBlobConstruct();
        construct.ClearMetadata = p.GetBoolean("CLEARMETADATA");
        // A new collection is always assigned here. SetBlobProperties therefore receives an empty
        // collection, not null, when there are no MetaData objects.
        construct.MetaData = new NameValueCollection();
        foreach (var param in p.GetObjects<MetaData>())
        {
            // Both name and value go through Evaluate first. NameValueCollection.Add keeps
            // duplicate keys, so two entries named "tag" with values "a" and "b" give "a,b" from
            // Get("tag").
            construct.MetaData.Add( Evaluate(param.Name),
                Evaluate(param.Value));
        }

        string containerName = p.GetString("CONTAINER"
            , false
            );
        string blobName = p.GetString("BLOB"
            , false
            );
        construct.CacheControl = p.GetString("CACHECONTROL");
        construct.ContentLanguage = p.GetString("CONTENTLANGUAGE");
        construct.ContentEncoding = p.GetString("CONTENTENCODING");
        construct.ContentType = p.GetString("CONTENTTYPE");
        construct.ContentMD5 = p.GetString("CONTENTMD5");

        // SetProperty is turned on when any of the five header strings is non-empty. For example,
        // setting only CONTENTTYPE to "text/plain" is enough. If all five are empty, SetProperty
        // keeps the value the construct already had.
        if( !string.IsNullOrEmpty( construct.CacheControl ) ||
            !string.IsNullOrEmpty( construct.ContentLanguage ) ||
            !string.IsNullOrEmpty( construct.ContentEncoding ) ||
            !string.IsNullOrEmpty( construct.ContentType ) ||
            !string.IsNullOrEmpty( construct.ContentMD5 ) )
        {
            construct.SetProperty = true;
        }

        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureSetBlobProperties
            , containerName, blobName);
        try
        {
            BlobClient blobClient = new BlobClient();
            blobClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    blobClient.SetBlobProperties(containerName
                        , blobName
                        ,construct
                        );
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
        Progress = 90; 
    } 
}
}
