/*
 * Edits the parameters of a get-container-permissions activity: a container, a result variable, an
 * optional result dataset and the session settings. ActivityValidating requires the container name
 * and then the result variable before asking the session control to validate; the dataset box is
 * not checked. ActivityChanging stores CONTAINER and RESULTVARIABLE every time and RESULTDATASET
 * only when it is filled. ActivityChanged reads all three back along with the session settings.
 */
namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    using BelveNex.Plugins.Azure.Activities.Azure;
    using BelveNex.Plugins.UI;
    using BelveNex.Plugins.UI.WPF;

    [ActivityPresentation(Presents = typeof(GetContainerPermissionsActivity))]
    public partial class GetContainerPermissionsEditor
    {
        public GetContainerPermissionsEditor()
        {
            this.InitializeComponent();

            this.ActivityChanged += this.BlobGetContainerPropertiesEditor_ActivityChanged;
            this.ActivityChanging += this.BlobGetContainerPropertiesEditor_ActivityChanging;
            this.ActivityValidating += this.BlobGetContainerPropertiesEditor_ActivityValidating;
        }

        private void BlobGetContainerPropertiesEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Defaults to invalid; only passing all three checks reaches the final assignment.
            args.IsValid = false;

            if (!this.Validate(this.txtContainerName, !string.IsNullOrEmpty(this.txtContainerName.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingContainertName))
            {
                return;
            }

            // An empty result variable fails with the missing-dataset message resource, not a
            // variable-specific one.
            if (!this.Validate(this.cmbResultVariable, !string.IsNullOrEmpty(this.cmbResultVariable.Text), BelveNex.Resources.Plugins.Azure.R.ErrorMissingDataset))
            {
                return;
            }

            if (!this.sessionCtrl.Validate())
            {
                return;
            }


            args.IsValid = true;
        }

        private void BlobGetContainerPropertiesEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            AmlParam p = args.Parameters;
            p.Set("CONTAINER", this.txtContainerName.Text);
            p.Set("RESULTVARIABLE", this.cmbResultVariable.Text);

            // An empty dataset leaves RESULTDATASET unset rather than storing an empty string.
            if (!string.IsNullOrEmpty(this.txtDataset.Text)) p.Set("RESULTDATASET", this.txtDataset.Text);

            this.sessionCtrl.Save(p);
        }

        private void BlobGetContainerPropertiesEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            AmlParam p = args.Parameters;
            this.txtContainerName.Text = p.GetString("CONTAINER");
            this.txtDataset.Text = p.GetString("RESULTDATASET");
            this.cmbResultVariable.Text = p.GetString("RESULTVARIABLE");

            this.sessionCtrl.Load(p);

            // expand the Blob Storage Framwork in case it is not already expanded
            this.BlobExpander.IsExpanded = true;
        }
    }
}
