/*
 * Edits a container-creation activity: the container name, a public access level chosen from a
 * combo box, a metadata grid and the session settings. ActivityChanged fills the controls from the
 * AmlParam, ActivityChanging writes them back, and ActivityValidating requires a container name
 * and a valid session control. The access level is stored as the combo box's index cast to
 * ContainerPublicAccessType, so the combo items must stay in the same order as the enum values.
 */
namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    using BelveNex.Plugins.Azure.Actions;
    using BelveNex.Plugins.Azure.Activities.Azure;
    using BelveNex.Plugins.UI;
    using BelveNex.Plugins.UI.WPF;

    [ActivityPresentation(Presents = typeof(CreateContainerActivity))]
    public partial class CreateContainerEditor
    {
        public CreateContainerEditor()
        {
            this.InitializeComponent();

            // Gives the metadata grid a reference to this editor.
            this.metaDataGrid.ParentPropertyPane = this;

            this.ActivityChanged += this.BlobCreateContainerEditor_ActivityChanged;
            this.ActivityChanging += this.BlobCreateContainerEditor_ActivityChanging;
            this.ActivityValidating += this.BlobCreateContainerEditor_ActivityValidating;
        }

        private void BlobCreateContainerEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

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

        private void BlobCreateContainerEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            AmlParam p = args.Parameters;
            p.Set("CONTAINER", this.txtContainerName.Text);

            // Container Access Level
            ContainerPublicAccessType accessType = (ContainerPublicAccessType)this.cmbPublicAccess.SelectedIndex;
            // Private is never written; on load GetEnum falls back to Private when ACCESSLEVEL is
            // absent, so the default round-trips without a stored key.
            if (accessType != ContainerPublicAccessType.Private)
            {
                p.Set("ACCESSLEVEL", accessType);
            }

            // Meta Data
            if (this.metaDataGrid.Data.Count > 0)
            {
                foreach (var metadata in this.metaDataGrid.Data)
                {
                    // Rows with an empty name are skipped, so a blank row left in the grid is not
                    // saved as metadata.
                    if (!string.IsNullOrEmpty(metadata.Name))
                    {
                        p.AddObject(metadata);
                    }
                }
            }


            sessionCtrl.Save(p);
        }

        private void BlobCreateContainerEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            AmlParam p = args.Parameters;

            this.txtContainerName.Text = p.GetString("CONTAINER");

            ContainerPublicAccessType accessType = p.GetEnum<ContainerPublicAccessType>("ACCESSLEVEL", ContainerPublicAccessType.Private);
            this.cmbPublicAccess.SelectedIndex = (int)accessType;

            // Metadata rows are added only when there is no previous activity; otherwise the grid
            // is not refilled from the parameters and keeps the rows it already holds.
            if (args.PreviousActivity == null)
            {
                foreach (var obj in p.GetObjects<Belvenex.Plugins.AzureStorage.Data.MetaData>())
                {
                    this.metaDataGrid.Data.Add(obj);
                }
            }

            this.sessionCtrl.Load(p);


            // expand the Blob Storage Framwork in case it is not already expanded
            this.BlobExpander.IsExpanded = true;
        }
    }
}
