/*
 * Edits a DeleteEntityActivity, which needs a table name, a partition key and a row key, stored
 * under TABLE, PARTITIONKEY and ROWKEY, plus the session settings owned by sessionCtrl. The
 * changed handler fills the three text boxes and the session control from the parameters, and the
 * changing handler writes them back under the same keys. The validating handler requires all three
 * to be non-empty before it asks sessionCtrl.
 */
using System.Text;
using System.Windows;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    [ActivityPresentation(Presents = typeof(DeleteEntityActivity))]
    public partial class DeleteEntityEditor
    {
        public DeleteEntityEditor()
        {
            InitializeComponent();

            ActivityChanged += DeleteEntityEditor_ActivityChanged;
            ActivityChanging += DeleteEntityEditor_ActivityChanging;
            ActivityValidating += DeleteEntityEditor_ActivityValidating;
        }

        void DeleteEntityEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Checks run in field order and stop at the first failure, so with both the table name
            // and the row key empty only the table-name error is reported. IsValid stays false
            // unless every check passes.
            args.IsValid = false;

            if (!Validate(txtTableName, !string.IsNullOrEmpty(txtTableName.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingTableName))
                return;
            if (!Validate(txtPartitionKey, !string.IsNullOrEmpty(txtPartitionKey.Text), BelveNex.Resources.Plugins.Azure.R.ErrorMissingPartitionKey))
                return;
            if (!Validate(txtRowKey, !string.IsNullOrEmpty(txtRowKey.Text), BelveNex.Resources.Plugins.Azure.R.ErrorMissingRowKey))
                return;
            if (!sessionCtrl.Validate())
                return;

            args.IsValid = true;
        }

        void DeleteEntityEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var p = args.Parameters;

            // These key names must match the ones read in the changed handler below.
            p.Set("TABLE", txtTableName.Text);
            p.Set("PARTITIONKEY", txtPartitionKey.Text);
            p.Set("ROWKEY", txtRowKey.Text);

            sessionCtrl.Save(p);
        }

        private void DeleteEntityEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var p = args.Parameters;

            txtTableName.Text = p.GetString("TABLE");
            txtPartitionKey.Text = p.GetString("PARTITIONKEY");
            txtRowKey.Text = p.GetString("ROWKEY");

            sessionCtrl.Load(p);
            BlobExpander.IsExpanded = true; // Expander Default is collapsed so the user can see it
        }
    }
}
