/*
 * Edits an UploadAttachmentActivity: a source file, an optional MIME type, the target entity
 * logical name and record id, and a result variable, plus server details from serverControl.
 * ActivityChanged fills the controls from Parameters, and ActivityChanging writes them back.
 * ActivityValidating requires every field except the MIME type. The entity name's browse button
 * opens a modal CrmBrowser, and its selection replaces that text.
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
	/// Interaction logic for UploadAttachmentEditor.xaml
	/// </summary>
	[ActivityPresentation(Presents = typeof(UploadAttachmentActivity))]
	public partial class UploadAttachmentEditor : ActivityPropertyPane
	{
		public UploadAttachmentEditor()
		{
			InitializeComponent();
			this.ActivityChanged += new ActivityChangedEventHandler(this.UploadAttachmentEditor_ActivityChanged);
			this.ActivityChanging += new ActivityChangingEventHandler(this.UploadAttachmentEditor_ActivityChanging);
			this.ActivityValidating += new ActivityValidateEventHandler(this.UploadAttachmentEditor_ActivityValidating);
		}


		// The Activity Data has changed, validate
		private void UploadAttachmentEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
		{
			// Stays false through any early return. Checks run source, entity name, record id and
			// result variable, then serverControl.
			args.IsValid = false;

			if (!this.Validate(this.txtAttachment, !String.IsNullOrEmpty(this.txtAttachment.Text), R.ErrorMissingAttachment))
				return;

			if (!this.Validate(this.txtEntityLogicalName, !String.IsNullOrEmpty(this.txtEntityLogicalName.Text), R.ErrorMissingEntityLogicalName))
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
		private void UploadAttachmentEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
		{
			var p = args.Parameters;

			p.Set("SOURCE", this.txtAttachment.Text);
			
			// The MIME type is optional. When it is blank no MIMETYPE key is written, but loading
			// still reads that key into the box.
			if (!String.IsNullOrEmpty(this.txtMimeType.Text))
				p.Set("MIMETYPE", this.txtMimeType.Text);
			
			// These keys must match the ones read in the ActivityChanged handler for the values to
			// survive a reload.
			p.Set("ENTITY", this.txtEntityLogicalName.Text);
			p.Set("ID", this.txtEntityId.Text);
			p.Set("RESULTVARIABLE", this.cmbResultVar.Text);

			this.serverControl.Save(p);
		}

		// Merge the Activity Data back into the UI
		private void UploadAttachmentEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
		{
			var p = args.Parameters;

			this.txtAttachment.Text = p.GetString("SOURCE");
			this.txtMimeType.Text = p.GetString("MIMETYPE");
			
			this.txtEntityLogicalName.Text = p.GetString("ENTITY");
			this.txtEntityId.Text = p.GetString("ID");
			this.cmbResultVar.Text = p.GetString("RESULTVARIABLE");

			this.serverControl.Load(p);

			expList.IsExpanded = true;
		}

		private void txtEntityLogicalName_FileBrowserButtonClicked(object sender, FileBrowserButtonClickedEventArgs args)
		{
			try
			{
				// open the browse window
				CrmBrowser cb = new CrmBrowser(this, string.Empty);
				// Making ActionWindow the owner keeps the modal browser above that window.
				cb.Owner = ActionWindow;
				cb.BrowserCancel += new CrmBrowser.CrmBrowserCancel(crmBrowser_BrowserCancel);
				cb.BrowserHandler += new CrmBrowser.CrmBrowserHandler(Entity_BrowserHandler);
				// ShowDialog blocks until the browser window closes. A selection reaches the name
				// box through Entity_BrowserHandler.
				cb.ShowDialog();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				// Marked handled in finally, so even a failed open does not pass the click on.
				args.Handled = true;
			}
		}

		void Entity_BrowserHandler(string result)
		{
			this.txtEntityLogicalName.Text = result;
		}

		/// <summary>
		/// Closes the browser that raised the cancel event, which ends the ShowDialog call above.
		/// </summary>
		private void crmBrowser_BrowserCancel(object sender)
		{
			(sender as CrmBrowser).Close();
		}

	}
}
