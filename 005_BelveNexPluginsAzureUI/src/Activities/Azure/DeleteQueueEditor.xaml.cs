/*
 * Edits a DeleteQueueActivity: a queue name plus the session settings held by sessionCtrl. The
 * changed handler fills the queue box and session control from stored parameters, the changing
 * handler writes them back under the "QUEUE" key and the session's own keys, and the validating
 * handler requires a queue name and a valid session.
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
    ///  Interaction logic for DeleteQueueEditor.xaml
    ///</summary>
    [ActivityPresentation(Presents = typeof (DeleteQueueActivity))]
    public partial class DeleteQueueEditor
    {
        public DeleteQueueEditor()
        {
            InitializeComponent();
            ActivityChanged += DeleteQueueEditor_ActivityChanged;
            ActivityChanging += DeleteQueueEditor_ActivityChanging;
            ActivityValidating += DeleteQueueEditor_ActivityValidating;
        }

        private void DeleteQueueEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // IsValid starts false, so returning after a failed queue-name or session check leaves
            // the activity marked invalid.
            args.IsValid = false;
            if (!Validate(txtQueueName, !string.IsNullOrEmpty(txtQueueName.Text), R.ErrorAzureMissingQueueName))
                return;
            if(!sessionCtrl.Validate())
                return;
            args.IsValid = true;
        }

        private void DeleteQueueEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var param = args.Parameters;
            param.Set("QUEUE", txtQueueName.Text);

            // Session settings are saved into the same parameter set, after the queue name.
            sessionCtrl.Save(param);
        }

        private void DeleteQueueEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var param = args.Parameters;
            // Reads the same "QUEUE" key that the changing handler writes.
            txtQueueName.Text = param.GetString("QUEUE");
            sessionCtrl.Load(param);
            // The expander is opened each time parameters are loaded.
            BlobExpander.IsExpanded = true;
        }
    }
}
