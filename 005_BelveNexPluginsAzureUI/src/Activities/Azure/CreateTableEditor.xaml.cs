/*
 * Edits a CreateTableActivity, keeping the table name under the TABLE key and handing the session
 * settings to sessionCtrl. The changed handler copies stored parameters into the controls, and the
 * changing handler writes the controls back under the same key. The validating handler blocks
 * acceptance while the name is empty or the session control rejects its input.
 */
using System.Text;
using System.Windows;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    [ActivityPresentation(Presents = typeof(CreateTableActivity))]
    public partial class CreateTableEditor
    {
        public CreateTableEditor()
        {
            InitializeComponent();

            ActivityChanged += CreateTableEditor_ActivityChanged;
            ActivityChanging += CreateTableEditor_ActivityChanging;
            ActivityValidating += CreateTableEditor_ActivityValidating;
        }

        void CreateTableEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Start invalid so any early return below leaves the activity rejected. Only passing
            // the table-name check and then the session check reaches true.
            args.IsValid = false;

            if (!Validate(txtTableName, !string.IsNullOrEmpty(txtTableName.Text), BelveNex.Resources.Plugins.Azure.R.ErrorAzureMissingTableName))
                return;
            if (!sessionCtrl.Validate())
                return;

            args.IsValid = true;
        }

        void CreateTableEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var p = args.Parameters;

            p.Set("TABLE", txtTableName.Text);

            sessionCtrl.Save(p);
        }

        private void CreateTableEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var p = args.Parameters;

            txtTableName.Text = p.GetString("TABLE");

            // Session fields come from the same parameter set the table name was read from.
            sessionCtrl.Load(p);
            BlobExpander.IsExpanded = true; // Expander Default is collapsed so the user can see it
        }
    }
}
