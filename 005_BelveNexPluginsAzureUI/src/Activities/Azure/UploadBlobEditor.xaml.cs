/*
 * Edits an upload-blob activity whose content comes either from a file or from text typed into the
 * editor, chosen by the rdbFile radio button. ActivityChanging stores CONTAINER plus either FILE,
 * or TEXT and BLOB, and ActivityChanged rebuilds the choice from which keys are present.
 * ActivityValidating requires the container name, then the fields of the chosen mode, then a valid
 * session control.
 */
namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    using BelveNex.Plugins.Azure.Activities.Azure;
    using BelveNex.Plugins.UI;
    using BelveNex.Plugins.UI.WPF;

    [ActivityPresentation(Presents = typeof(UploadBlobActivity))]
    public partial class UploadBlobEditor
    {
        public UploadBlobEditor()
        {
            this.InitializeComponent();

            this.ActivityChanged += this.PutBlobEditor_ActivityChanged;
            this.ActivityChanging += this.PutBlobEditor_ActivityChanging;
            this.ActivityValidating += this.PutBlobEditor_ActivityValidating;
        }

        private void PutBlobEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;


            if (!this.Validate(this.txtContainerName, !string.IsNullOrEmpty(this.txtContainerName.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingContainerName))
            {
                return;
            }

            // A null IsChecked counts as unchecked, so the text branch is validated; in text mode
            // both the content and the blob name are required, content first.
            if (this.rdbFile.IsChecked??false)
            {
                if (!this.Validate(this.txtFile, !string.IsNullOrEmpty(this.txtFile.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingFile))
                {
                    return;
                }

            } else
            {
                if (!this.Validate(this.txtBlobContent, !string.IsNullOrEmpty(this.txtBlobContent.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingBlobContents))
                {
                    return;
                }

                if (!this.Validate(this.txtBlobName, !string.IsNullOrEmpty(this.txtBlobName.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingBlobName))
                {
                    return;
                }
            }

            if (!this.sessionCtrl.Validate())
            {
                return;
            }


            args.IsValid = true;
        }

        private void PutBlobEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            AmlParam p = args.Parameters;
            p.Set("CONTAINER", txtContainerName.Text);

            // Only the keys of the chosen mode are written here, because on load the mode is
            // recovered from whether BLOB is present.
            if (this.rdbFile.IsChecked ?? false)
            {
                p.Set("FILE", this.txtFile.Text);
            } else
            {
                p.Set("TEXT", this.txtBlobContent.Text);
                p.Set("BLOB", this.txtBlobName.Text);
            }

            sessionCtrl.Save(p);
        }

        private void PutBlobEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            AmlParam p = args.Parameters;

            this.txtContainerName.Text = p.GetString("CONTAINER");

            // A BLOB key selects text mode; without it the editor falls back to file mode, which
            // is also what an activity with no stored values shows. Example: CONTAINER=c1 and
            // FILE=a.txt with no BLOB checks rdbFile, and the file box shows a.txt.
            if (p.Has("BLOB"))
            {
                this.rdbText.IsChecked = true;
                this.txtBlobContent.Text = p.GetString("TEXT");
                this.txtBlobName.Text = p.GetString("BLOB");
            } else
            {
                this.rdbFile.IsChecked = true;
                this.txtFile.Text = p.GetString("FILE");
            }

            this.sessionCtrl.Load(p);

            // expand the Blob Storage Framwork in case it is not already expanded
            this.BlobExpander.IsExpanded = true;
        }
    }
}
