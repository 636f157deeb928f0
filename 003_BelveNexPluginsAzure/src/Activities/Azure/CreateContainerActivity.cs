/*
 * Registers the create_container activity and describes a step by the container name and its
 * public access level, followed by the session text.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityAttribute(Id = "create_container", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeBlobCreateContainer",
    TitleResource = "ActivityTitleAzureStorgeBlobCreateContainer", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeBlobCreateContainer")]
    public class CreateContainerActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // Private is the fallback handed to GetEnum. string.Format writes the enum's member
            // name, for example PublicBlob, and not its markup parameter publicblob.
            ContainerPublicAccessType accessType = p.GetEnum<ContainerPublicAccessType>("ACCESSLEVEL", ContainerPublicAccessType.Private, false);
            sb.Append(string.Format(R.ActivitySDAzureStorageCreateContainer, p.GetString("CONTAINER"), accessType));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
