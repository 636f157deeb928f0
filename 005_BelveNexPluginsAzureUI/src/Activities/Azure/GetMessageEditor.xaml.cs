/*
 * Edits a GetMessageActivity, mapping a required queue name and result dataset and an optional
 * visibility timeout, delete flag, output file and overwrite flag onto parameters, plus session
 * settings via sessionCtrl. The changing handler writes optional keys only when they differ from
 * their defaults. The changed handler reads them back with defaults that restore those same
 * control states.
 */
using System.Text;
using System.Windows;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    [ActivityPresentation(Presents = typeof(GetMessageActivity))]
    public partial class GetMessageEditor
    {
        public GetMessageEditor()
        {
            InitializeComponent();

            ActivityChanged += GetMessageEditor_ActivityChanged;
            ActivityChanging += GetMessageEditor_ActivityChanging;
            ActivityValidating += GetMessageEditor_ActivityValidating;
        }

        void GetMessageEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

            if (!Validate(txtQueueName, !string.IsNullOrEmpty(txtQueueName.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingQueueName))
                return;
            if (!Validate(txtDataset, !string.IsNullOrEmpty(txtDataset.Text), BelveNex.Resources.Plugins.Azure.R.ErrorMissingDataset))
                return;
            if (!sessionCtrl.Validate())
                return;

            args.IsValid = true;
        }

        void GetMessageEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var p = args.Parameters;

            p.Set("QUEUE", txtQueueName.Text);
            p.Set("RESULTDATASET", txtDataset.Text);
            // An empty timeout writes no VISIBILITY key.
            if (! string.IsNullOrEmpty(txtVisibilityTimeout.Text)) p.Set("VISIBILITY", txtVisibilityTimeout.Text);
            // DELETE is written only when the box is explicitly unchecked. The reader below
            // defaults it to true, so an absent key means delete. An indeterminate (null) box also
            // writes nothing.
            if (chbDelete.IsChecked == false) p.Set("DELETE", "no");
            // OVERWRITE is saved only together with a non-empty FILE; without a file, the checkbox
            // state is not stored.
            if (! string.IsNullOrEmpty(txtFile.Text))
            {
                p.Set("FILE", txtFile.Text);
                if (chbOverwrite.IsChecked == true) p.Set("OVERWRITE", "yes");
            }

            sessionCtrl.Save(p);
        }

        private void GetMessageEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var p = args.Parameters;

            txtQueueName.Text = p.GetString("QUEUE");
            txtDataset.Text = p.GetString("RESULTDATASET");
            txtFile.Text = p.GetString("FILE");
            txtVisibilityTimeout.Text = p.GetString("VISIBILITY");
            chbOverwrite.IsChecked = p.GetBoolean("OVERWRITE");
            chbDelete.IsChecked = p.GetBoolean("DELETE", true);

            sessionCtrl.Load(p);
            BlobExpander.IsExpanded = true; // Expander Default is collapsed so the user can see it
        }
    }
}
