/*
 * Registers the copy_blob activity under the storage action and builds its step description from
 * the source and destination blob and container parameters.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityAttribute(Id = "copy_blob", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeCopyBlob",
    TitleResource = "ActivityTitleAzureStorgeCopyBlob", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeCopyBlob")]
    public class CopyBlobActivity : ActivityInfo
    {
        /// <summary>
        /// SOURCEBLOB, SOURCECONTAINER, DESTBLOB and DESTCONTAINER fill the format positions in
        /// that order, so the resource string's placeholders must follow that order; the session
        /// text is appended last.
        /// </summary>
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format(R.ActivitySDAzureStorageCopyBlob,
                p.GetString("SOURCEBLOB"), p.GetString("SOURCECONTAINER"),
                p.GetString("DESTBLOB"), p.GetString("DESTCONTAINER")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
