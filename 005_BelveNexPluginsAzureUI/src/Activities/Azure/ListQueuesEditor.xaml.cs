/*
 * Editor for ListQueuesActivity that moves the result dataset, an optional name prefix and a
 * listing-details choice between the form and the activity's parameters. The constructor fills the
 * listing combo from Utilities. The ActivityChanged handler loads the controls, the
 * ActivityChanging handler writes them back, and the ActivityValidating handler requires only the
 * dataset plus the session checks.
 */
using System.Windows;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Azure.Client;
using BelveNex.Plugins.Azure.UI.Controls;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    /// <summary>
    /// Interaction logic for ListQueuesEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(ListQueuesActivity))]
    public partial class ListQueuesEditor
    {
        public ListQueuesEditor()
        {
            InitializeComponent();
            cmbListingDetails.ItemsSource = Utilities.GetQueueListingDetails();

            ActivityChanged += ListQueuesEditor_ActivityChanged;
            ActivityChanging += ListQueuesEditor_ActivityChanging;
            ActivityValidating += ListQueuesEditor_ActivityValidating;
        }

        void ListQueuesEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Invalid until both the dataset check and the session check pass.
            args.IsValid = false;

            if (!Validate(txtDataset, !string.IsNullOrEmpty(txtDataset.Text), R.ErrorMissingDataset)) return;
            if (!sessionCtrl.Validate()) return;
            args.IsValid = true;
        }

        void ListQueuesEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var amlParams = args.Parameters;
            amlParams.Set("RESULTDATASET", txtDataset.Text);
            // The prefix is stored only when one was typed, while LISTING is always stored from
            // the combo's text.
            if (!string.IsNullOrEmpty(txtPrefix.Text)) amlParams.Set("PREFIX", txtPrefix.Text);
            amlParams.Set("LISTING", cmbListingDetails.Text);
            sessionCtrl.Save(amlParams);
        }

        void ListQueuesEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var amlParams = args.Parameters;
            txtDataset.Text = amlParams.GetString("RESULTDATASET");
            txtPrefix.Text = amlParams.GetString("PREFIX");
            // With no LISTING key the combo shows "None", so a parameter set without the key still
            // shows a listing choice.
            if (amlParams.Has("LISTING")) 
                cmbListingDetails.Text = amlParams.GetString("LISTING");
            else
                cmbListingDetails.Text = "None";
            sessionCtrl.Load(amlParams);
            BlobExpander.IsExpanded = true;
        }
    }
}
