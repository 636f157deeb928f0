/*
 * Edits an update-container activity: container name, an optional public access level, metadata
 * and shared access policy rows from two grids, and flags that clear existing metadata or
 * policies. ActivityChanging stores the grid rows as objects in the parameter set, and
 * ActivityChanged adds stored rows back to the grids only when there is no previous activity.
 * Session settings go through sessionCtrl for validation, save and load.
 */
using System.Windows;
using System.Windows.Controls;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.Azure.Activities.Azure;
using Belvenex.Plugins.AzureStorage.Data;
using BelveNex.Plugins.Azure.Data;
using BelveNex.Plugins.UI.WPF.Controls;
using AMLResource = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    [ActivityPresentation(Presents = typeof(UpdateContainerActivity))]
    public partial class UpdateContainerEditor
    {
        public UpdateContainerEditor()
        {
            this.InitializeComponent();
            // The metadata grid is given this pane as its parent before the activity handlers are
            // attached.
            this.metaDataGrid.ParentPropertyPane = this;
            ActivityChanged += this.BlobCreateContainerEditor_ActivityChanged;
            ActivityChanging += this.BlobCreateContainerEditor_ActivityChanging;
            ActivityValidating += this.BlobCreateContainerEditor_ActivityValidating;
        }

        private void BlobCreateContainerEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

            // The container name is the only required field here; the session control is validated
            // after it.
            if (!this.Validate(this.txtContainerName, !string.IsNullOrEmpty(this.txtContainerName.Text), AMLResource.ErrorAzureMissingContainertName)) return;

            if (!this.sessionCtrl.Validate()) return;

            args.IsValid = true;
        }

        private void BlobCreateContainerEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var parameters = args.Parameters;
            parameters.Set("CONTAINER", txtContainerName.Text);
            // ACCESSLEVEL is written only when the box is ticked, and load uses its presence to
            // set the box again.
            if (this.chbAccessLevel.IsChecked == true)
            {
                // The combo index is cast straight to ContainerPublicAccessType, so the item order
                // must match that enum.
                var accessType = (ContainerPublicAccessType)this.cmbPublicAccess.SelectedIndex;
                parameters.Set("ACCESSLEVEL", accessType);
            }

            if (this.metaDataGrid.Data.Count > 0)
            {
                foreach (var tempMeta in this.metaDataGrid.Data)
                {
                    // Metadata rows without a name are not saved.
                    if (!string.IsNullOrEmpty(tempMeta.Name))
                    {
                        parameters.AddObject(tempMeta);
                    }
                }
            }

            if (this.sapDataGrid.SAPList.Count > 0)
            {
                foreach (var tempSAP in this.sapDataGrid.SAPList)
                {
                    // A policy row is saved only when its name, start time and expiry time are all
                    // filled in; a row with an empty expiry is dropped.
                    if (!string.IsNullOrEmpty(tempSAP.Name) && !string.IsNullOrEmpty(tempSAP.StartTime) && !string.IsNullOrEmpty(tempSAP.ExpiryTime))
                    {
                        parameters.AddObject(tempSAP);
                    }
                }
            }

            // The clear flags are written as "yes" only when ticked, and load reads them with
            // GetBoolean.
            if (this.chbClearMetadata.IsChecked == true)
                parameters.Set("CLEARMETADATA", "yes");

            if (this.chbClearSAP.IsChecked == true)
                parameters.Set("CLEARSAP", "yes");

            this.sessionCtrl.Save(parameters);
        }

        private void BlobCreateContainerEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var parameters = args.Parameters;
            this.txtContainerName.Text = parameters.GetString("CONTAINER");

            if (parameters.Has("ACCESSLEVEL"))
                this.chbAccessLevel.IsChecked = true;
            else
                this.chbAccessLevel.IsChecked = false;
            // If ACCESSLEVEL is missing, the combo shows Private while the box stays unticked.
            var containerAccessType = parameters.GetEnum("ACCESSLEVEL", ContainerPublicAccessType.Private);
            this.cmbPublicAccess.SelectedIndex = (int) containerAccessType;
            //MetaData
            if (args.PreviousActivity == null)
            {
                // When PreviousActivity is null, stored rows are added to the grids without
                // clearing them first; otherwise the grids are left as they are.
                foreach (var meta in parameters.GetObjects<MetaData>())
                {
                    this.metaDataGrid.Data.Add(meta);
                }
                foreach (var sap in parameters.GetObjects<SharedAccessPolicy>())
                {
                    this.sapDataGrid.SAPList.Add(sap);
                }
            }

            this.chbClearMetadata.IsChecked = parameters.GetBoolean("CLEARMETADATA");
            this.chbClearSAP.IsChecked = parameters.GetBoolean("CLEARSAP");
            // The session control fills its own fields from the same parameter set.
            this.sessionCtrl.Load(parameters);

            // The blob section is opened after every load.
            this.BlobExpander.IsExpanded = true;
        }
    }
}
