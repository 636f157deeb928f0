using System.CodeDom.Compiler;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using BelveNex.Plugins;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.Azure.Activities.Azure;

using BelveNex.Resources.Plugins.Azure;

using BelveNex.Plugins.Azure.UI.Controls;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Plugins.Azure.Client;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    // Interaction logic for RenameBlobEditor.xaml

    [GeneratedCode("PresentationBuildTasks","4.0.0.0")]
    [ActivityPresentation(Presents = typeof(RenameBlobActivity))]
    public partial class RenameBlobEditor : ActivityPropertyPane, IComponentConnector
    {
        public RenameBlobEditor()
            : base()
        {
            InitializeComponent();
            
            cmbDeleteSnapshotsOption.ItemsSource = Utilities.GetDeleteSnapshotsOption();

            ActivityChanged += new ActivityChangedEventHandler(CopyBlobEditor_ActivityChanged);
            ActivityChanging += new ActivityChangingEventHandler(CopyBlobEditor_ActivityChanging);
            ActivityValidating += new ActivityValidateEventHandler(CopyBlobEditor_ActivityValidating);
        }

        private void CopyBlobEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;
            
            // Source
            bool b = Validate(txtSourceContainer, !string.IsNullOrEmpty(txtSourceContainer.Text), R.ErrorAzureMissingSourceContainer);
            if (!b) return;

            b = Validate(txtSourceBlob, !string.IsNullOrEmpty(txtSourceBlob.Text), R.ErrorAzureMissingSourceBlob);
            if (!b) return;

            // Destination
            b = Validate(txtDestinationContainer, !string.IsNullOrEmpty(txtDestinationContainer.Text), R.ErrorAzureMissingDestinationContainer);
            if (!b) return;

            b = Validate(txtDestinationBlob, !string.IsNullOrEmpty(txtDestinationBlob.Text), R.ErrorAzureMissingDestinationBlob);
            if (!b) return;

            // Credential
            b = sessionCtrl.Validate();
            if (!b) return;
            
            
            args.IsValid = true;
        }

        private void CopyBlobEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            AmlParam p = args.Parameters;

            p.Set("SOURCECONTAINER", txtSourceContainer.Text);
            p.Set("SOURCEBLOB", txtSourceBlob.Text);
            p.Set("DESTCONTAINER", txtDestinationContainer.Text);
            p.Set("DESTBLOB", txtDestinationBlob.Text);
            p.Set("DELETESNAPSHOT", cmbDeleteSnapshotsOption.Text);
            
            sessionCtrl.Save(p);
        }

        private void CopyBlobEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            AmlParam p = args.Parameters;

            txtSourceContainer.Text = p.GetString("SOURCECONTAINER");
            txtSourceBlob.Text = p.GetString("SOURCEBLOB");
            txtDestinationContainer.Text = p.GetString("DESTCONTAINER");
            txtDestinationBlob.Text = p.GetString("DESTBLOB");
            if (p.Has("DELETESNAPSHOT"))
                cmbDeleteSnapshotsOption.Text = p.GetString("DELETESNAPSHOT");
            else
                cmbDeleteSnapshotsOption.Text = "None";
           
            sessionCtrl.Load(p);
            
            BlobExpander.IsExpanded = true;
        }
    }
}
