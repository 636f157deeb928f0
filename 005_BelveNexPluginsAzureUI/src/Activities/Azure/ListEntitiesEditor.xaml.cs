/*
 * Editor for ListEntitiesActivity that copies the table name, the result dataset and an optional
 * query between the form and the activity's parameters. The ActivityChanged handler reads them
 * into the controls and the ActivityChanging handler writes them back. The ActivityValidating
 * handler requires the table and the dataset, and sessionCtrl handles session settings in each
 * step.
 */
using System.Windows;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Azure.UI.Controls;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    /// <summary>
    /// Interaction logic for ListEntitiesEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(ListEntitiesActivity))]
    public partial class ListEntitiesEditor
    {
        public ListEntitiesEditor()
        {
            InitializeComponent();

            ActivityChanged += ListEntitiesEditor_ActivityChanged;
            ActivityChanging += ListEntitiesEditor_ActivityChanging;
            ActivityValidating += ListEntitiesEditor_ActivityValidating;
        }

        void ListEntitiesEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Stays false unless the table, dataset and session checks all pass; the first failure
            // returns early, so a form missing both names reports the table.
            args.IsValid = false;

            if (!Validate(txtTableName, !string.IsNullOrEmpty(txtTableName.Text), R.ErrorAzureMissingTableName)) return;

            if (!Validate(txtDataset, !string.IsNullOrEmpty(txtDataset.Text), R.ErrorMissingDataset)) return;

            if (!sessionCtrl.Validate()) return;
            args.IsValid = true;
        }

        void ListEntitiesEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var amlParams = args.Parameters;
            amlParams.Set("TABLE", txtTableName.Text);
            amlParams.Set("RESULTDATASET", txtDataset.Text);
            // An empty query is not stored, so the QUERY key exists only when a filter was typed.
            if (!string.IsNullOrEmpty(txtQuery.Text)) amlParams.Set("QUERY", txtQuery.Text);
           
            sessionCtrl.Save(amlParams);
        }

        void ListEntitiesEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var amlParams = args.Parameters;
            txtTableName.Text = amlParams.GetString("TABLE");
            txtDataset.Text = amlParams.GetString("RESULTDATASET");
            txtQuery.Text = amlParams.GetString("QUERY");
            // Reads back the session settings that the changing handler saved into the same
            // parameter set.
            sessionCtrl.Load(amlParams);
            BlobExpander.IsExpanded = true;
        }
    }
}
