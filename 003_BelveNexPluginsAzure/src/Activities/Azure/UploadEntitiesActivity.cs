/*
 * Registers the upload_entities step and describes it from the source file and the target table,
 * followed by the session text.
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
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeUploadEntities",
    TitleResource = "ActivityTitleAzureStorgeUploadEntities", CategoryResource = "CategoryTable", KeywordsResource = "ActivityKeywordsAzureStorgeUploadEntities")
    ]
    [Activity(Id = "upload_entities", BelongsTo = typeof(AzureStorageAction))]
    public class UploadEntitiesActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            string table = p.GetString(Parameters.ParamTableName);
            string file = p.GetString(Parameters.ParamFile);
            // The file comes first here, {0} file and {1} table, the reverse of the download
            // step's table then file; for example, out.csv into Orders fills the slots with
            // out.csv, then Orders.
            sb.Append(string.Format(R.ActivitySDAzureStorageUploadEntities, file, table));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
