/*
 * Edits the settings of a blob copy activity: source container and blob, destination container and
 * blob, plus whatever the session control holds. The constructor wires three handlers.
 * ActivityChanged copies the stored AmlParam values into the text boxes and the session control.
 * ActivityChanging writes the text boxes back under the same four keys and lets the session
 * control save its own part. ActivityValidating decides whether the entries are accepted. The key
 * strings in the two copy handlers must match exactly, or values will not round-trip.
 */
namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    using BelveNex.Plugins.Azure.Activities.Azure;
    using BelveNex.Plugins.UI;
    using BelveNex.Plugins.UI.WPF;


    [ActivityPresentation(Presents = typeof(CopyBlobActivity))]
    public partial class CopyBlobEditor
    {
        public CopyBlobEditor()
        {
            this.InitializeComponent();

            this.ActivityChanged += this.CopyBlobEditor_ActivityChanged;
            this.ActivityChanging += this.CopyBlobEditor_ActivityChanging;
            this.ActivityValidating += this.CopyBlobEditor_ActivityValidating;
        }

        private void CopyBlobEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts as invalid so that any early return below leaves the activity rejected; only
            // passing every check reaches the final assignment.
            args.IsValid = false;


            // Checks run in field order and return at the first one that does not pass, so later
            // fields are not checked once an earlier one fails.
            if (!this.Validate(this.txtSourceContainer, !string.IsNullOrEmpty(this.txtSourceContainer.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingSourceContainer))
            {
                return;
            }

            if (!this.Validate(this.txtSourceBlob, !string.IsNullOrEmpty(this.txtSourceBlob.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingSourceBlob))
            {
                return;
            }

            if (!this.Validate(this.txtDestinationContainer, !string.IsNullOrEmpty(this.txtDestinationContainer.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingDestinationContainer))
            {
                return;
            }

            if (!this.Validate(this.txtDestinationBlob, !string.IsNullOrEmpty(this.txtDestinationBlob.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingDestinationBlob))
            {
                return;
            }

            // The session control validates its own fields last, only after all four names have
            // passed.
            if (!this.sessionCtrl.Validate())
            {
                return;
            }


            args.IsValid = true;
        }

        private void CopyBlobEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            AmlParam p = args.Parameters;
            p.Set("SOURCECONTAINER", this.txtSourceContainer.Text);
            p.Set("SOURCEBLOB", this.txtSourceBlob.Text);
            p.Set("DESTCONTAINER", this.txtDestinationContainer.Text);
            p.Set("DESTBLOB", this.txtDestinationBlob.Text);

            this.sessionCtrl.Save(p);
        }

        private void CopyBlobEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            AmlParam p = args.Parameters;

            this.txtSourceContainer.Text = p.GetString("SOURCECONTAINER");
            this.txtSourceBlob.Text = p.GetString("SOURCEBLOB");
            this.txtDestinationContainer.Text = p.GetString("DESTCONTAINER");
            this.txtDestinationBlob.Text = p.GetString("DESTBLOB");

            // The session control reads its own values from the same parameter set once the four
            // blob fields are filled.
            this.sessionCtrl.Load(p);

            // expand the Azure Blob Storage Framwork in case it is not already expanded
            this.BlobExpander.IsExpanded = true;
        }
    }
}
