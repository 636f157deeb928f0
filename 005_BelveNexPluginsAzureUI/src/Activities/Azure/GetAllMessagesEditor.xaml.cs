/*
 * Editor for GetAllMessagesActivity that moves settings between its form controls and the
 * activity's parameter set. The ActivityChanged handler fills the controls from the parameters,
 * the ActivityChanging handler writes them back, and the ActivityValidating handler checks the
 * required fields. Optional settings are stored only when they differ from the value loading
 * assumes for a missing key, so each key's write and read sides must stay paired. Session settings
 * pass through sessionCtrl in every handler.
 */
using System.Windows;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Azure.Client;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    /// <summary>
    /// Interaction logic for GetAllMessagesEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(GetAllMessagesActivity))]
    public partial class GetAllMessagesEditor
    {
        public GetAllMessagesEditor()
        {
            InitializeComponent();
            // The list holds the enum values in order because the save handler casts the selected
            // index straight to SaveMode, so list positions must match the enum's numeric values.
            cmbSaveMode.ItemsSource = System.Enum.GetValues(typeof(SaveMode));

            ActivityChanged += GetAllMessagesEditor_ActivityChanged;
            ActivityChanging += GetAllMessagesEditor_ActivityChanging;
            ActivityValidating += GetAllMessagesEditor_ActivityValidating;
        }

        void GetAllMessagesEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts invalid and becomes true only after every check passes; each failed check
            // returns early, so only the first missing field is reported.
            args.IsValid = false;

            if (!Validate(txtQueueName, !string.IsNullOrEmpty(txtQueueName.Text), R.ErrorAzureMissingQueueName)) return;
            if (!Validate(txtDataset, !string.IsNullOrEmpty(txtDataset.Text), R.ErrorMissingDataset)) return;
            if (chbSaveMessage.IsChecked == true)
            {
                // A folder is required only while saving messages is switched on.
                if (!Validate(txtFolder, !string.IsNullOrEmpty(txtFolder.Text), R.ErrorMissingFolder)) return;
            }
            if (!sessionCtrl.Validate()) return;
            args.IsValid = true;
        }

        void GetAllMessagesEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var amlParams = args.Parameters;
            amlParams.Set("QUEUE", txtQueueName.Text);
            amlParams.Set("RESULTDATASET", txtDataset.Text);
            if (!string.IsNullOrEmpty(txtVisibilityTimeout.Text))
                amlParams.Set("VISIBILITY", txtVisibilityTimeout.Text);
            // DELETE is written only to turn deletion off; loading defaults it to true, so a
            // missing key means delete.
            if (chbDelete.IsChecked == false)
            {
                amlParams.Set("DELETE", "no");
            }
            // FOLDER is written only when saving is on, and its presence is what re-checks
            // chbSaveMessage on load.
            if (chbSaveMessage.IsChecked == true)
            {
                amlParams.Set("FOLDER", txtFolder.Text);

                var saveMode = (SaveMode)cmbSaveMode.SelectedIndex;
                // Donotsave is left unwritten because loading falls back to it when SAVEMODE is
                // missing.
                if ( saveMode != SaveMode.Donotsave )
                {
                    amlParams.Set("SAVEMODE", saveMode);
                }
            }
            sessionCtrl.Save(amlParams);
        }

        void GetAllMessagesEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var amlParams = args.Parameters;
            txtQueueName.Text = amlParams.GetString("QUEUE");
            txtDataset.Text = amlParams.GetString("RESULTDATASET");
            chbDelete.IsChecked = amlParams.GetBoolean("DELETE", true);
            txtVisibilityTimeout.Text = amlParams.GetString("VISIBILITY");
            txtFolder.Text = amlParams.GetString("FOLDER");
            var saveMode = amlParams.GetEnum("SAVEMODE", SaveMode.Donotsave, false);
            cmbSaveMode.SelectedIndex = (int)saveMode;
            chbSaveMessage.IsChecked = amlParams.Has("FOLDER");
            sessionCtrl.Load(amlParams);
            BlobExpander.IsExpanded = true;
        }
    }
}
