/*
 * Edits a DeleteMessageActivity, keeping a queue name, message id and post receipt under the
 * QUEUE, ID and POSTRECEIPT keys alongside the session settings that sessionCtrl loads and saves.
 * Values move from the parameters into the controls on the changed event and back on the changing
 * event. Validation requires all three text values to be non-empty.
 */
using System.Text;
using System.Windows;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    [ActivityPresentation(Presents = typeof(DeleteMessageActivity))]
    public partial class DeleteMessageEditor
    {
        public DeleteMessageEditor()
        {
            InitializeComponent();

            ActivityChanged += DeleteMessageEditor_ActivityChanged;
            ActivityChanging += DeleteMessageEditor_ActivityChanging;
            ActivityValidating += DeleteMessageEditor_ActivityValidating;
        }

        void DeleteMessageEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Default to invalid. The queue, id and receipt checks run in that order, and the
            // first empty one returns, so the session control is validated only once all three
            // hold text.
            args.IsValid = false;

            if (!Validate(txtQueueName, !string.IsNullOrEmpty(txtQueueName.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingQueueName))
                return;
            if (!Validate(txtId, !string.IsNullOrEmpty(txtId.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingMessageId))
                return;
            if (!Validate(txtPostReceipt, !string.IsNullOrEmpty(txtPostReceipt.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingPostReceipt))
                return;
            if (!sessionCtrl.Validate())
                return;

            args.IsValid = true;
        }

        void DeleteMessageEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var p = args.Parameters;

            // Each value is set whether or not it is empty; the validating handler is what keeps
            // empty values from being accepted.
            p.Set("QUEUE", txtQueueName.Text);
            p.Set("ID", txtId.Text);
            p.Set("POSTRECEIPT", txtPostReceipt.Text);

            sessionCtrl.Save(p);
        }

        private void DeleteMessageEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var p = args.Parameters;

            txtQueueName.Text = p.GetString("QUEUE");
            txtId.Text = p.GetString("ID");
            txtPostReceipt.Text = p.GetString("POSTRECEIPT");

            sessionCtrl.Load(p);
            BlobExpander.IsExpanded = true; // Expander Default is collapsed so the user can see it
        }
    }
}
