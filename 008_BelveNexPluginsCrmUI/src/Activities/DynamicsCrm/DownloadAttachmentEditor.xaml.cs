/*
 * Edits a DownloadAttachmentActivity: a record id, a destination path and an overwrite flag, plus
 * server details kept by serverControl. Loading copies Parameters into the controls, and saving
 * writes them back under the same keys. Validation requires the id and the destination before it
 * hands over to serverControl.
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
	using BelveNex.Plugins.UI.WPF.Controls;
	using BelveNex.Plugins.UI.WPF.Validation;

	using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
	using BelveNex.Plugins.Crm.UI.Controls;
	using R = BelveNex.Resources.Plugins.Crm.R;

	/// <summary>
	/// Interaction logic for DownloadAttachmentEditor.xaml
	/// </summary>
	[ActivityPresentation(Presents = typeof(DownloadAttachmentActivity))]
	public partial class DownloadAttachmentEditor : ActivityPropertyPane
	{
		public DownloadAttachmentEditor()
		{
			InitializeComponent();
			this.ActivityChanged += new ActivityChangedEventHandler(this.DownloadAttachmentEditor_ActivityChanged);
			this.ActivityChanging += new ActivityChangingEventHandler(this.DownloadAttachmentEditor_ActivityChanging);
			this.ActivityValidating += new ActivityValidateEventHandler(this.DownloadAttachmentEditor_ActivityValidating);
		}

		// The Activity Data has changed, validate
		private void DownloadAttachmentEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
		{
			// Any failed check below returns with the pane still invalid. The id is checked before
			// the destination.
			args.IsValid = false;

			
			if (!this.Validate(this.txtEntityId, !String.IsNullOrEmpty(this.txtEntityId.Text), R.ErrorMissingEntityId))
				return;

			if (!this.Validate(this.txtDestination, !String.IsNullOrEmpty(this.txtDestination.Text), R.ErrorMissingDestination))
				return;


			if (!this.serverControl.Validate())
				return;

			args.IsValid = true;
		}

		// The activity needs to save current settings from the UI back into the Parameters object
		private void DownloadAttachmentEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
		{
			var p = args.Parameters;

			p.Set("ID", this.txtEntityId.Text);
			p.Set("DESTINATION", this.txtDestination.Text);
			// IsChecked is a nullable bool, so an indeterminate checkbox counts as unchecked. When
			// the box is unchecked, no OVERWRITE value is written at all.
			if (this.chbOverwriteExistingFile.IsChecked ?? false)
			{
				p.Set("OVERWRITE", "yes");
			}
			
			// serverControl adds its own settings to the same Parameters after the fields above.
			this.serverControl.Save(p);
		}

		// Merge the Activity Data back into the UI
		private void DownloadAttachmentEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
		{
			var p = args.Parameters;
			
			this.txtEntityId.Text = p.GetString("ID");
			this.txtDestination.Text = p.GetString("DESTINATION");
			// Read back as a boolean, although the save handler only ever writes the text "yes".
			this.chbOverwriteExistingFile.IsChecked = p.GetBoolean("OVERWRITE");

			this.serverControl.Load(p);

			expList.IsExpanded = true;
		}

	}
}
