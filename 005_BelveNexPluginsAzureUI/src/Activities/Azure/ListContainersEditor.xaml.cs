/*
 * Edits the parameters of the list-containers activity through WPF controls wired to three host
 * events. On ActivityChanged the stored parameters fill the text boxes, listing combo and session
 * control. On ActivityChanging the control values are written back, and on ActivityValidating the
 * dataset name and then the session control are checked before the activity is accepted.
 */
using BelveNex.Plugins.Azure.Client;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using System.Windows;
using Params = BelveNex.Plugins.Azure.Activities.Azure.ListContainersActivity;
namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    /// <summary>
    /// Interaction logic for ListContainersEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(Params))]
    public partial class ListContainersEditor
    {
        //FAQ: Why don't we encode parameters here?
        //     Encoding at this level complicates parameter
        //     references (e.g. Simple search can reference
        //     $CHAR(34)$Foo$CHAR(34)$). Since Simple search
        //     does not expect inner quotes. The first and
        //     last character are stripped off making $CHAR(34)$Foo$CHAR(34)$
        //     look like "Foo").  

        public ListContainersEditor()
        {
            InitializeComponent();
            // The combo box has to be filled before any ActivityChanged load, so a saved LISTING
            // text can match an item.
            cmbListingDetails.ItemsSource = Utilities.GetContainerListingDetails();
            ActivityChanged += BlobListContainersEditor_ActivityChanged;
            ActivityChanging += BlobListContainersEditor_ActivityChanging;
            ActivityValidating += BlobListContainersEditor_ActivityValidating;
        }

        void BlobListContainersEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts out invalid so that each early return below leaves the activity rejected.
            args.IsValid = false;
            // The dataset check runs first, so the session control is only validated once a
            // dataset name is present.
            var txtDatasetValid = Validate(txtDataset, !string.IsNullOrEmpty(txtDataset.Text),
                                           BelveNex.Resources.Plugins.Azure.R.ErrorMissingDataset);
            if (!txtDatasetValid) return;

            var credentialsValid = sessionCtrl.Validate();
            if (!credentialsValid) return;

            args.IsValid = true;
            return;
        }

        void BlobListContainersEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var parameters = args.Parameters;
            parameters.Set("RESULTDATASET", txtDataset.Text);

            // An empty prefix box writes no PREFIX entry at all.
            if (!string.IsNullOrEmpty(txtPrefix.Text))
                parameters.Set("PREFIX", txtPrefix.Text);

            // LISTING is written every time, even when the combo text is empty.
            parameters.Set("LISTING", cmbListingDetails.Text);

            sessionCtrl.Save(parameters);
        }

        void BlobListContainersEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var parameters = args.Parameters;

            txtDataset.Text = parameters.GetString("RESULTDATASET");
            txtPrefix.Text = parameters.GetString("PREFIX");
            // Activities saved without LISTING show "None" in the combo.
            if (parameters.Has("LISTING"))
                cmbListingDetails.Text = parameters.GetString("LISTING");
            else
                cmbListingDetails.Text = "None";
            sessionCtrl.Load(parameters);
            // The expander is opened on every load.
            BlobExpander.IsExpanded = true;
        }
    }
}
