/*
 * Edits the settings of a CreateQueueActivity: a queue name plus the session settings held by
 * sessionCtrl. The changed handler copies stored parameters into the controls, the changing
 * handler writes the controls back under the same keys, and the validating handler decides whether
 * the current input is acceptable.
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
    ///  Interaction logic for CreateQueueEditor.xaml
    ///</summary>
    [ActivityPresentation(Presents = typeof (CreateQueueActivity))]
    public partial class CreateQueueEditor
    {
        public CreateQueueEditor()
        {
            InitializeComponent();

            ActivityChanged += CreateQueueEditor_ActivityChanged;
            ActivityChanging += CreateQueueEditor_ActivityChanging;
            ActivityValidating += CreateQueueEditor_ActivityValidating;
        }

        private void CreateQueueEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // IsValid starts false so every early return reports failure. The queue name is
            // checked before the session, and the first failing check ends validation.
            args.IsValid = false;
            if (!Validate(txtQueueName, !string.IsNullOrEmpty(txtQueueName.Text), R.ErrorAzureMissingQueueName))
                return;
            if (!sessionCtrl.Validate())
                return;
            args.IsValid = true;
        }

        private void CreateQueueEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var param = args.Parameters;
            param.Set("QUEUE", txtQueueName.Text);

            // sessionCtrl writes its own settings into the same parameter set after the queue
            // name.
            sessionCtrl.Save(param);
        }

        private void CreateQueueEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var param = args.Parameters;
            // The "QUEUE" key read here must match the key written in the changing handler, or a
            // saved name would not reload.
            txtQueueName.Text = param.GetString("QUEUE");
            sessionCtrl.Load(param);
            // The expander is opened on every load, whatever its earlier state.
            BlobExpander.IsExpanded = true;
        }

    }
}
