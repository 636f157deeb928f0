/*
 * Registers a blob download step and describes it in one of two forms, chosen by whether the step
 * carries a FILE parameter, with the session text appended to either form.
 */
using System;
using System.Linq;
using System.Text;
using BelveNex.Common;
using BelveNex.Common.Activities;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R=BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeDownloadBlob",
    TitleResource = "ActivityTitleAzureStorgeDownloadBlob", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeDownloadBlob")
    ]
    [Activity(Id = "donwload_blob", BelongsTo = typeof(AzureStorageAction))]
    public class DownloadBlobActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            string con_name = p.GetString(Parameters.ParamContainerName);
            string blob_name = p.GetString(Parameters.ParamBlobName);
            string file_path = string.Empty;
            string variable = string.Empty;
            // Presence, not value, decides the form. With FILE set, {0} is the blob, {1} the
            // container and {2} the path, for example blob a.txt in container docs to out.txt.
            // Without FILE, the same slots take the result variable instead of the path.
            if (p.Has(Parameters.ParamFile))
            {
                file_path = p.GetString(Parameters.ParamFile);
                sb.Append(string.Format(R.ActivitySDAzureStorageDownloadBlob, blob_name, con_name, file_path));
            }
            else
            {
                variable = p.GetString(Parameters.ParamResultVariable, false);
                sb.Append(string.Format(R.ActivitySDAzureStorageDownloadBlobIntoVariable, blob_name, con_name, variable));
            }
            // This runs after either branch, so both forms end with the same session text.
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
