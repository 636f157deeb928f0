/*
 * Registers the upload_blob activity, with TEXT as its default attribute, and describes a step by
 * the uploaded file or blob name and the container.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeUploadBlob",
    TitleResource = "ActivityTitleAzureStorgeUploadBlob", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeUploadBlob")]
    [ActivityAttribute(Id = "upload_blob", DefaultAttribute = "TEXT", BelongsTo = typeof(AzureStorageAction))]
    public class UploadBlobActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            string fileOrText = string.Empty;
            // The choice rests on whether FILE is present, as Has reports, and not on its value.
            // Without FILE the BLOB parameter is named instead, so BLOB report puts report in the
            // text.
            if (p.Has("FILE"))
            {
                fileOrText = p.GetString("FILE");
            }
            else
            {
                fileOrText = p.GetString("BLOB");
            }
            StringBuilder sb = new StringBuilder();
            // The chosen name fills the first placeholder and CONTAINER the second, and the
            // session text is appended after both.
            sb.Append(string.Format(R.ActivitySDAzureStorageUploadBlob, fileOrText, p.GetString("CONTAINER")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
