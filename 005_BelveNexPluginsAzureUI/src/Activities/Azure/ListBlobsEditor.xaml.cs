/*
 * Edits a list-blobs activity: the result dataset, the container, a listing-details choice and a
 * flat-listing flag, plus session settings. The constructor fills the listing-details combo from
 * Utilities.GetBlobListingDetails before the handlers are attached. ActivityChanged loads the
 * controls from the AmlParam, and ActivityChanging writes them back. ActivityValidating requires
 * the dataset name, then the container name, then a valid session control.
 */
namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    using System.Windows.Controls;
    using BelveNex.Plugins.Azure.Activities.Azure;
    using BelveNex.Plugins.Azure.Client;
    using BelveNex.Plugins.UI;
    using BelveNex.Plugins.UI.WPF;

    [ActivityPresentation(Presents = typeof(ListBlobsActivity))]
    public partial class ListBlobsEditor
    {
        #region .Constructors

        public ListBlobsEditor()
        {
            this.InitializeComponent();
            this.cmbListingDetails.ItemsSource = Utilities.GetBlobListingDetails();

            this.ActivityChanged += this.ListBlobsEditor_ActivityChanged;
            this.ActivityChanging += this.ListBlobsEditor_ActivityChanging;
            this.ActivityValidating += this.ListBlobsEditor_ActivityValidating;
        }

        private void ListBlobsEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

            if (!this.Validate(this.txtBlobsDataset, !string.IsNullOrEmpty(this.txtBlobsDataset.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissngDomainDataset))
            {
                return;
            }

            if (!this.Validate(this.txtContainerName, !string.IsNullOrEmpty(this.txtContainerName.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingContainertName))
            {
                return;
            }

            if (!this.sessionCtrl.Validate())
            {
                return;
            }

            args.IsValid = true;
        }
        #endregion

        #region . Event Handlers .

        private void ListBlobsEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            AmlParam p = args.Parameters;
            // RESULTDATASET is written even when empty, unlike the flat-listing flag.
            p.Set("RESULTDATASET", this.txtBlobsDataset.Text);
            p.Set("CONTAINER", this.txtContainerName.Text);
            p.Set("LISTING", this.cmbListingDetails.Text);
            // The ! applies to the nullable bool before ??, so an unchecked box writes
            // USEFLATLISTING=no, while a checked or indeterminate box writes nothing. Paired with
            // the default of true on load, an absent key means flat listing is on.
            if (!this.chbUseFlatListing.IsChecked ?? false)
            {
                p.Set("USEFLATLISTING", "no");
            }

            this.sessionCtrl.Save(p);
        }

        private void ListBlobsEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            AmlParam p = args.Parameters;
            this.txtBlobsDataset.Text = p.GetString("RESULTDATASET");
            this.txtContainerName.Text = p.GetString("CONTAINER");
            // An activity with no LISTING key shows None instead of an empty combo.
            if (p.Has("LISTING"))
                this.cmbListingDetails.Text = p.GetString("LISTING");
            else
                this.cmbListingDetails.Text = "None";
            this.chbUseFlatListing.IsChecked = p.GetBoolean("USEFLATLISTING", true);

            this.sessionCtrl.Load(p);

            // expand the Blob Storage Framwork in case it is not already expanded
            this.BlobExpander.IsExpanded = true;
        }
        #endregion
    }
}
