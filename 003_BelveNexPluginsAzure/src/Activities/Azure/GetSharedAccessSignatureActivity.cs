/*
 * Registers the access_signature step for blobs and describes it from the result variable, blob
 * name and container name, followed by the session text.
 */
using System;
using System.Linq;
using System.Text;
using BelveNex.Common;
using BelveNex.Plugins.Azure.Client;
using BelveNex.Common.Activities;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.PluginHelper;
using R=BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeGetSharedAccessSignature",
    TitleResource = "ActivityTitleAzureStorgeGetSharedAccessSignature", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeGetSharedAccessSignature")
    ]
    [Activity(Id = "access_signature", BelongsTo = typeof(AzureStorageAction))]
    public class GetSharedAccessSignatureActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            string container = p.GetString(Parameters.ParamContainerName);
            string blob = p.GetString(Parameters.ParamBlobName);
            string variable = p.GetString(Parameters.ParamResultVariable);
            // The variable comes first here: {0} is the variable, {1} the blob and {2} the
            // container. For example, variable sas, blob a.txt and container docs fill the slots
            // in that order, and the resource text must follow the same order.
            sb.Append(string.Format(R.ActivitySDAzureStorageGetSharedAccessSignature, variable, blob, container));

            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
