/*
 * Edits a DeleteBlobActivity: container name, blob name and a delete-snapshots choice, plus
 * session settings kept by sessionCtrl. The combo box list is filled once in the constructor.
 * After that, the changed handler copies stored parameters into the controls, the changing handler
 * writes them back under the same keys, and the validating handler checks container, blob and
 * session in that order.
 */
using System.Activities;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Azure.Client;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using TextBox = BelveNex.Plugins.UI.WPF.Controls.TextBox;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    ///<summary>
    ///  Interaction logic for DeleteBlobEditor.xaml
    ///</summary>
    [ActivityPresentation(Presents = typeof (DeleteBlobActivity))]
    public partial class DeleteBlobEditor
    {
        public DeleteBlobEditor()
        {
            InitializeComponent();
            // The option list comes from Utilities and is set once, before any handler can load a
            // stored choice into the combo box.
            cmbDeleteSnapshotsOption.ItemsSource = Utilities.GetDeleteSnapshotsOption();

            ActivityChanged += DeleteBlobEditor_ActivityChanged;
            ActivityChanging += DeleteBlobEditor_ActivityChanging;
            ActivityValidating += DeleteBlobEditor_ActivityValidating;
        }

        private void DeleteBlobEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // IsValid stays false unless every check passes. An empty container name stops
            // validation before the blob name is looked at.
            args.IsValid = false;
            if (!Validate(txtContainerName, !string.IsNullOrEmpty(txtContainerName.Text), R.ErrorAzureMissingContainertName))
                return;
            if (!Validate(txtBlobName, !string.IsNullOrEmpty(txtBlobName.Text), R.ErrorAzureMissingBlobName))
                return;
            if (!sessionCtrl.Validate())
                return;
            args.IsValid = true;
        }

        private void DeleteBlobEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var param = args.Parameters;
            param.Set("CONTAINER", txtContainerName.Text);
            param.Set("BLOB", txtBlobName.Text);
            // The combo box text is stored as it stands. After loading a parameter set without
            // this key, the default "None" is written back on the next save.
            param.Set("DELETESNAPSHOT", cmbDeleteSnapshotsOption.Text);
            sessionCtrl.Save(param);
        }

        private void DeleteBlobEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var param = args.Parameters;
            txtContainerName.Text = param.GetString("CONTAINER");
            txtBlobName.Text = param.GetString("BLOB");
            if (param.Has("DELETESNAPSHOT"))
                cmbDeleteSnapshotsOption.Text = param.GetString("DELETESNAPSHOT");
            else
                //When not specified set to "None".
                cmbDeleteSnapshotsOption.Text = "None";

            // Session settings load after the blob fields, from the same parameter set.
            sessionCtrl.Load(param);
            BlobExpander.IsExpanded = true;
        }
    }
}
