/*
 * Edits a PutMessageActivity, whose message body comes either from inline text under TEXT or from
 * a file under FILE, chosen by the rdbText and rdbFile radio buttons, plus a queue name, an
 * optional time to live and session settings from sessionCtrl. The selected mode decides which
 * body field is validated and saved. On load, the presence of FILE picks the mode, so the choice
 * survives a save-and-reload cycle.
 */
using System.Text;
using System.Windows;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    [ActivityPresentation(Presents = typeof(PutMessageActivity))]
    public partial class PutMessageEditor
    {
        public PutMessageEditor()
        {
            InitializeComponent();

            ActivityChanged += PutMessageEditor_ActivityChanged;
            ActivityChanging += PutMessageEditor_ActivityChanging;
            ActivityValidating += PutMessageEditor_ActivityValidating;
        }

        void PutMessageEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

            if (!Validate(txtQueueName, !string.IsNullOrEmpty(txtQueueName.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingQueueName))
                return;
            // Only the field for the selected mode must be non-empty. When rdbText is unchecked or
            // null, the file path is required instead.
            if (rdbText.IsChecked == true)
            {
                if (!Validate(txtContent, !string.IsNullOrEmpty(txtContent.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingMessageContents))
                    return;
            }
            else 
            {
                if (!Validate(txtFile, !string.IsNullOrEmpty(txtFile.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingFile))
                    return;
            }
            if (!sessionCtrl.Validate())
                return;

            args.IsValid = true;
        }

        void PutMessageEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var p = args.Parameters;

            p.Set("QUEUE", txtQueueName.Text);
            // Only one body key is written per save; the text of the other mode's field is not
            // stored.
            if (rdbText.IsChecked == true)
                p.Set("TEXT", txtContent.Text);
            else
                p.Set("FILE", txtFile.Text);
            // An empty time to live writes no TIMETOLIVE key.
            if (!string.IsNullOrEmpty(txtTimeToLive.Text)) p.Set("TIMETOLIVE", txtTimeToLive.Text);

            sessionCtrl.Save(p);
        }

        private void PutMessageEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var p = args.Parameters;

            txtQueueName.Text = p.GetString("QUEUE");
            // A parameter set without FILE, including a new one, opens in text mode even if TEXT
            // is also absent.
            if (p.Has("FILE"))
            {
                rdbFile.IsChecked = true;
                txtFile.Text = p.GetString("FILE");
            }
            else
            {
                rdbText.IsChecked = true;
                txtContent.Text = p.GetString("TEXT");
            }
            txtTimeToLive.Text = p.GetString("TIMETOLIVE");

            sessionCtrl.Load(p);
            BlobExpander.IsExpanded = true; // Expander Default is collapsed so the user can see it
        }
    }
}
