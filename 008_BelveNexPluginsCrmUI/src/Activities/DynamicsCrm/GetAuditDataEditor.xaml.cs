/*
 * Edits a GetAuditDataActivity: an entity logical name, a record id and the name of a result
 * dataset, plus server details handled by serverControl. ActivityChanged fills the controls from
 * Parameters, and ActivityChanging writes them back under ENTITY, ID and RESULTDATASET.
 * ActivityValidating requires all three fields, in that order, before asking serverControl. The
 * name field's browse button opens a modal CrmBrowser, and its selection replaces the name text.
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
	/// Interaction logic for GetAuditDataEditor.xaml
	/// </summary>
	[ActivityPresentation(Presents = typeof(GetAuditDataActivity))]
	public partial class GetAuditDataEditor : ActivityPropertyPane
	{
		public GetAuditDataEditor()
		{
			InitializeComponent();
			this.ActivityChanged += new ActivityChangedEventHandler(this.GetAuditDataEditor_ActivityChanged);
			this.ActivityChanging += new ActivityChangingEventHandler(this.GetAuditDataEditor_ActivityChanging);
			this.ActivityValidating += new ActivityValidateEventHandler(this.GetAuditDataEditor_ActivityValidating);
		}

		// The Activity Data has changed, validate
		private void GetAuditDataEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
		{
			// Defaults to invalid so that each early return rejects the pane. Only passing all
			// four checks sets it to true.
			args.IsValid = false;

			if (!this.Validate(this.txtEntityLogicalName, !String.IsNullOrEmpty(this.txtEntityLogicalName.Text), R.ErrorMissingEntityLogicalName))
				return;

			if (!this.Validate(this.txtEntityId, !String.IsNullOrEmpty(this.txtEntityId.Text), R.ErrorMissingEntityId))
				return;

			if (!this.Validate(this.txtResultDataset, !String.IsNullOrEmpty(this.txtResultDataset.Text), R.ErrorMissingDataset))
				return;


			if (!this.serverControl.Validate())
				return;

			args.IsValid = true;
		}

		// The activity needs to save current settings from the UI back into the Parameters object
		private void GetAuditDataEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
		{
			var p = args.Parameters;

			// These keys must stay identical to the ones read when loading, or the values will not
			// round-trip.
			p.Set("ENTITY", this.txtEntityLogicalName.Text);
			p.Set("ID", this.txtEntityId.Text);
			p.Set("RESULTDATASET", this.txtResultDataset.Text);

			this.serverControl.Save(p);
		}

		// Merge the Activity Data back into the UI
		private void GetAuditDataEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
		{
			var p = args.Parameters;

			this.txtEntityLogicalName.Text = p.GetString("ENTITY");
			this.txtEntityId.Text = p.GetString("ID");
			this.txtResultDataset.Text = p.GetString("RESULTDATASET");

			// serverControl reads its own settings from the same Parameters after the three
			// fields.
			this.serverControl.Load(p);

			//This will expand the crm details panel
			expList.IsExpanded = true;
		}


		private void txtEntityLogicalName_FileBrowserButtonClicked(object sender, FileBrowserButtonClickedEventArgs args)
		{
			try
			{
				// open the browse window
				CrmBrowser cb = new CrmBrowser(this, string.Empty);
				// The browser is owned by ActionWindow, so the modal dialog stays above that
				// window.
				cb.Owner = ActionWindow;
				cb.BrowserCancel += new CrmBrowser.CrmBrowserCancel(crmBrowser_BrowserCancel);
				cb.BrowserHandler += new CrmBrowser.CrmBrowserHandler(Entity_BrowserHandler);
				cb.ShowDialog();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				// Set in finally so the click counts as handled even if creating or showing the
				// browser threw.
				args.Handled = true;
			}
		}

		void Entity_BrowserHandler(string result)
		{
			// Replaces whatever name was typed with the value chosen in the browser.
			this.txtEntityLogicalName.Text = result;
		}

		private void crmBrowser_BrowserCancel(object sender)
		{
			(sender as CrmBrowser).Close();
		}

	}
}
