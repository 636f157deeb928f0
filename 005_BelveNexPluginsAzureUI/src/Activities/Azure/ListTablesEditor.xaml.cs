/*
 * Edits a ListTablesActivity, whose parameters hold a result dataset name under RESULTDATASET and
 * an optional prefix under PREFIX, with the session settings handled by sessionCtrl. The changed
 * handler fills the controls from the parameters, and the changing handler writes them back.
 * Validation requires only the dataset name and a valid session.
 */
using System.Text;
using System.Windows;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    [ActivityPresentation(Presents = typeof(ListTablesActivity))]
    public partial class ListTablesEditor
    {
        public ListTablesEditor()
        {
            InitializeComponent();

            ActivityChanged += ListTablesEditor_ActivityChanged;
            ActivityChanging += ListTablesEditor_ActivityChanging;
            ActivityValidating += ListTablesEditor_ActivityValidating;
        }

        void ListTablesEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // IsValid starts false and becomes true only when the dataset name is non-empty and
            // sessionCtrl.Validate succeeds; the prefix is never checked.
            args.IsValid = false;

            if (!Validate(txtDataset, !string.IsNullOrEmpty(txtDataset.Text), BelveNex.Resources.Plugins.Azure.R.ErrorMissingDataset))
                return;
            if (!sessionCtrl.Validate())
                return;

            args.IsValid = true;
        }

        void ListTablesEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var p = args.Parameters;

            p.Set("RESULTDATASET", txtDataset.Text);
            // An empty prefix writes no PREFIX key.
            if (! string.IsNullOrEmpty(txtPrefix.Text)) p.Set("PREFIX", txtPrefix.Text);

            sessionCtrl.Save(p);
        }

        private void ListTablesEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var p = args.Parameters;

            txtDataset.Text = p.GetString("RESULTDATASET");
            txtPrefix.Text = p.GetString("PREFIX");

            sessionCtrl.Load(p);
            BlobExpander.IsExpanded = true; // Expander Default is collapsed so the user can see it
        }
    }
}
