/*
 * Edits the single parameter of a session-closing step, the session name. The name is loaded
 * through Action.GetSessionName when the activity is shown, must be non-empty to pass validation,
 * and is stored through Action.SetSessionName when changes are accepted.
 */
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;

namespace BelveNex.Plugins.Crm.UI.Activities.DynamicsCrm
{
    [ActivityPresentation(Presents = typeof (EndSessionActivity))]
    public partial class EndSessionEditor : ActivityPropertyPane
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public EndSessionEditor()
        {
            InitializeComponent();
          
          
            ActivityChanged += EndSessionEditor_ActivityChanged;
            ActivityChanging += EndSessionEditor_ActivityChanging;
            ActivityValidating += EndSessionEditor_ActivityValidating;
          


        }

        private void EndSessionEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Assume we are Invalid.

            args.IsValid = false;



            // Only the combo's text is checked, so a typed name counts the same as a selected one.
            if (!Validate(cmbSession, !string.IsNullOrEmpty(cmbSession.Text), BelveNex.Resources.Plugins.Crm.R.ErrorMissingSession))
                return;




            args.IsValid = true;
        }

        void EndSessionEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var newParams = args.Parameters;
            Action.SetSessionName(newParams, cmbSession.Text);

        }

        void EndSessionEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {

            // The session-opening editor uses the same accessor pair, so names from either step
            // are read and written alike.
            cmbSession.Text = Action.GetSessionName(args.Parameters);

            expGeneral.IsExpanded = true;
        }
    }
}
