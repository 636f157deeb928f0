/*
 * Edits a StartWorkflowActivity: a workflow id, the id of the record to run it on, and the
 * variable that receives the result, plus server settings from serverControl. ActivityChanged
 * loads these from Parameters, and ActivityChanging stores them under WORKFLOWID, ID and
 * RESULTVARIABLE. ActivityValidating requires each of the three in turn.
 */
namespace BelveNex.Plugins.Crm.UI.Activities.DynamicsCrm
{
	using System;
	using System.CodeDom.Compiler;
	using System.Diagnostics;
	using System.Windows;
	using System.Windows.Markup;

	using BelveNex.Plugins;
	using BelveNex.Plugins.UI;
	using BelveNex.Plugins.UI.WPF;
	using BelveNex.Plugins.UI.WPF.Validation;

	using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
	using BelveNex.Plugins.Crm.UI.Controls;
	using R = BelveNex.Resources.Plugins.Crm.R;

	/// <summary>
	/// Interaction logic for StartWorkflowEditor.xaml
	/// </summary>
	[ActivityPresentation(Presents = typeof(StartWorkflowActivity))]
	public partial class StartWorkflowEditor : ActivityPropertyPane
	{
		public StartWorkflowEditor()
		{
			InitializeComponent();
			this.ActivityChanged += new ActivityChangedEventHandler(this.StartWorkflowEditor_ActivityChanged);
			this.ActivityChanging += new ActivityChangingEventHandler(this.StartWorkflowEditor_ActivityChanging);
			this.ActivityValidating += new ActivityValidateEventHandler(this.StartWorkflowEditor_ActivityValidating);
		}

		// The Activity Data has changed, validate
		private void StartWorkflowEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
		{
			// Left false by any early return, so validation stops at the first failing check:
			// workflow id, then record id, then result variable, then the server settings.
			args.IsValid = false;

			if (!this.Validate(this.txtWorfklowId, !String.IsNullOrEmpty(this.txtWorfklowId.Text), R.ErrorMissingWorkflowId))
				return;

			if (!this.Validate(this.txtEntityId, !String.IsNullOrEmpty(this.txtEntityId.Text), R.ErrorMissingEntityId))
				return;

			if (!this.Validate(this.cmbResultVar, !String.IsNullOrEmpty(this.cmbResultVar.Text), R.ErrorMissingResultVariable))
				return;

			if (!this.serverControl.Validate())
				return;

			args.IsValid = true;
		}

		// The activity needs to save current settings from the UI back into the Parameters object
		private void StartWorkflowEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
		{
			var p = args.Parameters;

			p.Set("WORKFLOWID", this.txtWorfklowId.Text);
			p.Set("ID", this.txtEntityId.Text);
			p.Set("RESULTVARIABLE", this.cmbResultVar.Text);

			// serverControl writes its settings into the same Parameters after the three fields.
			this.serverControl.Save(p);
		}

		// Merge the Activity Data back into the UI
		private void StartWorkflowEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
		{
			var p = args.Parameters;

			// These keys must match the save handler so that a reopened activity shows what was
			// stored.
			this.txtWorfklowId.Text = p.GetString("WORKFLOWID");
			this.txtEntityId.Text = p.GetString("ID");
			this.cmbResultVar.Text = p.GetString("RESULTVARIABLE");

			this.serverControl.Load(p);

			//This will expand the crm details panel
			expList.IsExpanded = true;
		}

	}
}
