/*
 * Edits a SetQueueMetaDataActivity: a queue name, a grid of metadata entries, a clear-metadata
 * flag and session settings held by sessionCtrl. The changed handler loads these from the
 * parameter set, the changing handler writes them back, and the validating handler requires a
 * queue name and a valid session. The metadata grid is linked to this editor in the constructor,
 * before any handler runs.
 */
using System.Activities;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Azure.Client;
using Belvenex.Plugins.AzureStorage.Data;
using BelveNex.Plugins.UI;
using TextBox = BelveNex.Plugins.UI.WPF.Controls.TextBox;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    ///<summary>
    ///  Interaction logic for SetQueueMetaDataEditor.xaml
    ///</summary>
    [ActivityPresentation(Presents = typeof (SetQueueMetaDataActivity))]
    public partial class SetQueueMetaDataEditor
    {
        public SetQueueMetaDataEditor()
        {
            InitializeComponent();
            // Gives the metadata grid a reference to this editor as its ParentPropertyPane.
            metaDataGrid.ParentPropertyPane = this;
            ActivityChanged += SetQueueMetaDataEditor_ActivityChanged;
            ActivityChanging += SetQueueMetaDataEditor_ActivityChanging;
            ActivityValidating += SetQueueMetaDataEditor_ActivityValidating;
        }

        private void SetQueueMetaDataEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // IsValid starts false, so a missing queue name or a failed session check both leave
            // the activity invalid.
            args.IsValid = false;
            if (!Validate(txtQueueName, !string.IsNullOrEmpty(txtQueueName.Text), R.ErrorAzureMissingQueueName))
                return;
            if(!sessionCtrl.Validate())
                return;
            args.IsValid = true;
        }

        private void SetQueueMetaDataEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var param = args.Parameters;
            param.Set("QUEUE", txtQueueName.Text);
            // Only rows with a non-empty Name are added as objects to param. With rows "x", "" and
            // "y", two objects are added. An empty grid skips the loop.
            if (metaDataGrid.Data.Count > 0)
            {
                foreach (var tag in metaDataGrid.Data)
                {
                    if (!string.IsNullOrEmpty(tag.Name))
                    {
                        param.AddObject(tag);
                    }
                }
            }

            // The flag is written as "yes" only when the box is checked, and nothing is written
            // when it is unchecked.
            if (chbClearMetadata.IsChecked == true)
            {
                param.Set("CLEARMETADATA", "yes");
            }

            sessionCtrl.Save(param);
        }

        private void SetQueueMetaDataEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var param = args.Parameters;
            txtQueueName.Text = param.GetString("QUEUE");
            // Stored MetaData objects are copied into the grid only when args.PreviousActivity is
            // null. In every other case the grid keeps its current rows.
            if (args.PreviousActivity == null)
            {
                foreach (MetaData md in param.GetObjects<MetaData>())
                {
                    metaDataGrid.Data.Add(md);
                }
            }

            chbClearMetadata.IsChecked = param.GetBoolean("CLEARMETADATA");

            // Session settings load from the same parameter set after the queue fields.
            sessionCtrl.Load(param);
            BlobExpander.IsExpanded = true;
        }
    }
}
