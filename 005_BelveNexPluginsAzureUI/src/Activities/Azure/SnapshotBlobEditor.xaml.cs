/*
 * Editor for SnapshotBlobActivity that carries only a container name, a blob name and session
 * settings. The ActivityChanged handler loads CONTAINER and BLOB into the text boxes, the
 * ActivityChanging handler writes both back unconditionally, and the ActivityValidating handler
 * requires both names before handing off to sessionCtrl.
 */
using System.Windows;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Azure.UI.Controls;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    /// <summary>
    /// Interaction logic for SnapshotBlobEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(SnapshotBlobActivity))]
    public partial class SnapshotBlobEditor
    {
        public SnapshotBlobEditor()
        {
            InitializeComponent();

            ActivityChanged += SnapshotBlobEditor_ActivityChanged;
            ActivityChanging += SnapshotBlobEditor_ActivityChanging;
            ActivityValidating += SnapshotBlobEditor_ActivityValidating;
        }


        void SnapshotBlobEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Set to false first so any early return below leaves the activity marked invalid; the
            // container is checked before the blob, so a form missing both reports the container.
            args.IsValid = false;

            if (!Validate(txtContainerName, !string.IsNullOrEmpty(txtContainerName.Text), R.ErrorAzureMissingContainertName)) return;
            if (!Validate(txtBlobName, !string.IsNullOrEmpty(txtBlobName.Text), R.ErrorAzureMissingBlobName)) return;
            if (!sessionCtrl.Validate()) return;
            args.IsValid = true;
        }

        void SnapshotBlobEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var amlParams = args.Parameters;
            amlParams.Set("CONTAINER", txtContainerName.Text);
            amlParams.Set("BLOB", txtBlobName.Text);
            // Session settings are saved into the same parameter set after the two names.
            sessionCtrl.Save(amlParams);
        }

        void SnapshotBlobEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var amlParams = args.Parameters;
            txtContainerName.Text = amlParams.GetString("CONTAINER");
            txtBlobName.Text = amlParams.GetString("BLOB");
            sessionCtrl.Load(amlParams);
            BlobExpander.IsExpanded = true;
        }

    }
}
