using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using BelveNex.Plugins;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.Azure.Activities.Azure;

using BelveNex.Resources.Plugins.Azure;

using BelveNex.Plugins.UI.WPF.Controls;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    // Interaction logic for EndSessionEditor.xaml

    [GeneratedCode("PresentationBuildTasks","4.0.0.0")]
    [ActivityPresentation(Presents = typeof(EndSessionActivity))]
    public partial class EndSessionEditor : ActivityPropertyPane, IComponentConnector
    {
        public EndSessionEditor()
            : base()
        {
            InitializeComponent();

            ActivityChanged += new ActivityChangedEventHandler(EndSessionEditor_ActivityChanged);
            ActivityChanging += new ActivityChangingEventHandler(EndSessionEditor_ActivityChanging);
            ActivityValidating += new ActivityValidateEventHandler(EndSessionEditor_ActivityValidating);
        }

        private void EndSessionEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

            if (!Validate(cmbSession, !String.IsNullOrEmpty(cmbSession.Text), R.ErrorMissingSession))
                return;

            args.IsValid = true;
        }

        private void EndSessionEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            AmlParam p = args.Parameters;
            
            Action.SetSessionName(p, cmbSession.Text);
        }

        private void EndSessionEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            AmlParam p = args.Parameters;

            cmbSession.Text  = Action.GetSessionName(args.Parameters);

            credentialExpander.IsExpanded = true;
        }
    }
}
