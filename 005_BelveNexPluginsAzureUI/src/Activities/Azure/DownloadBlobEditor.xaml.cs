/*
 * Edits a download-blob activity: a container and blob name, plus a target that is either a result
 * variable or a file with an optional overwrite flag. ActivityChanging writes only the parameters
 * for the chosen target, and ActivityChanged picks the target mode by whether RESULTVARIABLE is
 * present. The shared session settings are validated, saved and loaded by sessionCtrl after this
 * editor's own fields.
 */
using System.Windows;
using System.Windows.Controls;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.Azure.Activities.Azure;
using AMLResource = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    [ActivityPresentation(Presents = typeof(DownloadBlobActivity))]
    public partial class DownloadBlobEditor
    {
        public DownloadBlobEditor()
        {
            this.InitializeComponent();
            ActivityChanged += this.ListBlobsEditor_ActivityChanged;
            ActivityChanging += this.ListBlobsEditor_ActivityChanging;
            ActivityValidating += this.ListBlobsEditor_ActivityValidating;
        }

        private void ListBlobsEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // IsValid stays false unless every check passes; the first failing check returns.
            args.IsValid = false;

            if (!this.Validate(this.txtContainerName, !string.IsNullOrEmpty(this.txtContainerName.Text), AMLResource.ErrorAzureMissingContainertName)) return;
            if (!this.Validate(this.txtBlobName, !string.IsNullOrEmpty(this.txtBlobName.Text), AMLResource.ErrorAzureMissingBlobName)) return;

            // The file path is required only in file mode; otherwise a result variable name must
            // be entered.
            if (this.rdbStoreFile.IsChecked == true)
            {
                if (!this.Validate(txtFile, !string.IsNullOrEmpty(txtFile.Text), AMLResource.ErrorAzureMissingFile)) return;
            }
            else
            {
                if (!this.Validate(this.cmbResultVariable, !string.IsNullOrEmpty(this.cmbResultVariable.Text), AMLResource.ErrorMissingResultVariable)) return;
            }
            // The session control is checked last, after this editor's own fields.
            if (!this.sessionCtrl.Validate()) return;

            args.IsValid = true;
        }

        private void ListBlobsEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var parameters = args.Parameters;
            parameters.Set("CONTAINER", this.txtContainerName.Text);
            parameters.Set("BLOB", this.txtBlobName.Text);

            // Only one of RESULTVARIABLE or FILE is written, which lets ActivityChanged tell the
            // two modes apart.
            if (this.rdbStoreVariable.IsChecked == true)
            {
                parameters.Set("RESULTVARIABLE", this.cmbResultVariable.Text);
            }
            else
            {
                parameters.Set("FILE", this.txtFile.Text);
                if (this.chbOverwrite.IsChecked == true)
                {
                    // OVERWRITE is written only when ticked, and load reads it with GetBoolean.
                    parameters.Set("OVERWRITE", "yes");
                }
            }
            // The session control adds its own settings to the same parameter set.
            this.sessionCtrl.Save(parameters);
        }

        private void ListBlobsEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var parameters = args.Parameters;
            this.txtContainerName.Text = parameters.GetString("CONTAINER");
            this.txtBlobName.Text = parameters.GetString("BLOB");

            // A stored RESULTVARIABLE selects variable mode; without it the editor falls back to
            // file mode and reads FILE and OVERWRITE.
            if (parameters.Has("RESULTVARIABLE"))
            {
                this.rdbStoreVariable.IsChecked = true;
                this.cmbResultVariable.Text = parameters.GetString("RESULTVARIABLE");
            }
            else
            {
                this.rdbStoreFile.IsChecked = true;
                this.txtFile.Text = parameters.GetString("FILE");
                this.chbOverwrite.IsChecked = parameters.GetBoolean("OVERWRITE");
            }
            this.sessionCtrl.Load(parameters);

            this.BlobExpander.IsExpanded = true;
        }
    }
}
