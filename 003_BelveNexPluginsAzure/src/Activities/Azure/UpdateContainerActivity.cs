/*
 * Registers the update_container step and describes it by container name plus the session text.
 */
using System;
using System.Linq;
using System.Text;
using BelveNex.Common;
using BelveNex.Common.Activities;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using BelveNex.PluginHelper;
using R=BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [Activity(Id = "update_container", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeBlobUpdateContainer",
    TitleResource = "ActivityTitleAzureStorgeBlobUpdateContainer", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeBlobUpdateContainer")
    ]
    public class UpdateContainerActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // Only CONTAINER is read, as {0}; no ACCESSLEVEL or metadata key is read, so the
            // description names the container alone.
            sb.Append(string.Format(R.ActivitySDAzureStorageUpdateContainer, p.GetString(Parameters.ParamContainerName)));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
