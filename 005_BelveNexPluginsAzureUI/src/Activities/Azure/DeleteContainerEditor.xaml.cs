/*
 * Edits a container-deletion activity, which holds only a container name plus the session
 * control's settings. ActivityChanged loads the name from the CONTAINER key and lets the session
 * control load its part, and ActivityChanging writes both back. ActivityValidating accepts the
 * activity only when the name is non-empty and the session control validates.
 */
namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    using BelveNex.Plugins.Azure.Activities.Azure;
    using BelveNex.Plugins.UI;
    using BelveNex.Plugins.UI.WPF;

    [ActivityPresentation(Presents = typeof(DeleteContainerActivity))]
    public partial class DeleteContainerEditor
    {
        public DeleteContainerEditor()
        {
            this.InitializeComponent();

            this.ActivityChanged += this.BlobDeleteContainerEditor_ActivityChanged;
            this.ActivityChanging += this.BlobDeleteContainerEditor_ActivityChanging;
            this.ActivityValidating += this.BlobDeleteContainerEditor_ActivityValidating;
        }

        private void BlobDeleteContainerEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Defaults to invalid so that either early return rejects the activity.
            args.IsValid = false;


            if (!this.Validate(this.txtContainerName, !string.IsNullOrEmpty(this.txtContainerName.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingContainertName))
            {
                return;
            }

            // The session check runs only after the container name passes.
            if (!this.sessionCtrl.Validate())
            {
                return;
            }


            args.IsValid = true;
        }

        private void BlobDeleteContainerEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            AmlParam p = args.Parameters;
            p.Set("CONTAINER", this.txtContainerName.Text);

            this.sessionCtrl.Save(p);
        }

        private void BlobDeleteContainerEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            AmlParam p = args.Parameters;
            this.txtContainerName.Text = p.GetString("CONTAINER");

            // Session values come from the same parameter set as the container name.
            this.sessionCtrl.Load(p);

            // expand the Blob Storage Framwork in case it is not already expanded
            this.BlobExpander.IsExpanded = true;
        }
    }
}
