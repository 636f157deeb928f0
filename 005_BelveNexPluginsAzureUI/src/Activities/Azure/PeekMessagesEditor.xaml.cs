/*
 * Edits a PeekMessagesActivity: the queue to read, the name of the result dataset, and session
 * settings held by sessionCtrl. Stored parameters flow into the controls through the changed
 * handler and back out through the changing handler under the keys "QUEUE" and "RESULTDATASET".
 * The validating handler must pass all three checks before the activity counts as valid.
 */
using System.Activities;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Azure.Client;
using BelveNex.Plugins.UI;
using TextBox = BelveNex.Plugins.UI.WPF.Controls.TextBox;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    ///<summary>
    ///  Interaction logic for PeekMessagesEditor.xaml
    ///</summary>
    [ActivityPresentation(Presents = typeof(PeekMessagesActivity))]
    public partial class PeekMessagesEditor
    {
        public PeekMessagesEditor()
        {
            InitializeComponent();

            ActivityChanged += PeekMessagesEditor_ActivityChanged;
            ActivityChanging += PeekMessagesEditor_ActivityChanging;
            ActivityValidating += PeekMessagesEditor_ActivityValidating;
        }

        private void PeekMessagesEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Checks run queue, then dataset, then session. The first that fails returns with
            // IsValid still false.
            args.IsValid = false;
            if (!Validate(txtQueueName, !string.IsNullOrEmpty(txtQueueName.Text), R.ErrorAzureMissingQueueName))
                return;
            if (!Validate(txtDataset, !string.IsNullOrEmpty(txtDataset.Text), R.ErrorMissingDataset))
                return;
            if (!sessionCtrl.Validate())
                return;
            args.IsValid = true;
        }

        private void PeekMessagesEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var param = args.Parameters;
            param.Set("QUEUE", txtQueueName.Text);
            // Validation requires a non-empty dataset name, but saving writes whatever text is
            // present, empty or not.
            param.Set("RESULTDATASET", txtDataset.Text);
            sessionCtrl.Save(param);
        }

        private void PeekMessagesEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var param = args.Parameters;
            txtQueueName.Text = param.GetString("QUEUE");
            txtDataset.Text = param.GetString("RESULTDATASET");
            // Session settings load from the same parameter set after both text boxes are filled.
            sessionCtrl.Load(param);
            // The expander is opened on every load.
            BlobExpander.IsExpanded = true;
        }
    }
}
