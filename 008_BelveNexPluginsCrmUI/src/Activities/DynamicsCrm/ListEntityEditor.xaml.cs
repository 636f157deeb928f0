/*
 * Provides the property pane for the list-entity activity. It edits an entity name, a query mode
 * with either a column choice or a query text, a result dataset name and server settings. The
 * ActivityChanging handler stores only the fields that apply to the chosen mode. The
 * ActivityChanged handler then infers the mode from which keys are present. CrmBrowser dialogs
 * fill the entity name and the specified column list.
 */
using System;
using System.Windows;
using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Crm;
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.Crm.Data;
using BelveNex.Plugins.Crm.UI.Controls;

namespace BelveNex.Plugins.Crm.UI.Activities.DynamicsCrm
{
	[ActivityPresentation(Presents = typeof(ListEntityActivity))]
	public partial class ListEntityEditor : ActivityPropertyPane
	{
		public ListEntityEditor()
		{
			InitializeComponent();
			this.ActivityChanged += new ActivityChangedEventHandler(ListEntityEditor_ActivityChanged);
			this.ActivityChanging += new ActivityChangingEventHandler(ListEntityEditor_ActivityChanging);
			this.ActivityValidating += new ActivityValidateEventHandler(ListEntityEditor_ActivityValidating);
		}

		#region Dependencies Events
		private void ListEntityEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
		{
			args.IsValid = false;
			
			if (!this.Validate(this.txtEntityLogicalName, !String.IsNullOrEmpty(this.txtEntityLogicalName.Text), R.ErrorMissingEntityLogicalName)) return;

			// The combo box index is cast straight to QueryType, so the order of its items must
			// match the enum's numeric values.
			QueryType queryType = (QueryType)this.cmbQueryType.SelectedIndex;
			if (queryType == QueryType.Expression)
			{
				// In Expression mode a column list is required only when specified columns are
				// chosen; with all columns nothing more is checked. Any other mode requires query
				// text instead.
				if (this.rdbSpecifiedColumns.IsChecked == true)
				{
					if (!this.Validate(this.txtSpecifiedColumns, !string.IsNullOrEmpty(this.txtSpecifiedColumns.Text), R.ErrorMissingSpecifiedColumns)) return;
				}
			}
			else
			{
				if (!this.Validate(this.txtQuery, !string.IsNullOrEmpty(this.txtQuery.Text), R.ErrorMissingQuery)) return;
			}
			if (!this.Validate(this.txtResultDataset, !string.IsNullOrEmpty(this.txtResultDataset.Text), R.ErrorMissingDataset)) return;
			if (!serverControl.Validate()) return;
			args.IsValid = true;
		}

		private void ListEntityEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
		{
			AmlParam p = args.Parameters;
			p.Set("ENTITY", this.txtEntityLogicalName.Text);
			
			QueryType queryType = (QueryType)this.cmbQueryType.SelectedIndex;
			if (queryType == QueryType.Expression)
			{
				// COLUMNS is written only for specified columns, and QUERY only outside Expression
				// mode; the ActivityChanged handler relies on this to restore the mode.
				if (this.rdbSpecifiedColumns.IsChecked == true)
				{
					p.Set("COLUMNS", this.txtSpecifiedColumns.Text);
				}
			}
			else
			{
				p.Set("QUERY", this.txtQuery.Text);
			}
			p.Set("RESULTDATASET", this.txtResultDataset.Text);
			this.serverControl.Save(p);
		}

		private void ListEntityEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
		{
			AmlParam p = args.Parameters;
			// Reset to all columns first, so a later branch that does not touch the radio buttons
			// still leaves a defined choice.
			this.rdbAllColumns.IsChecked = true;
			this.txtEntityLogicalName.Text = p.GetString("ENTITY");
			String query = p.GetString("QUERY");
			// A non-empty QUERY selects FetchXml. For example, empty QUERY and no COLUMNS key
			// gives Expression with all columns, while empty QUERY plus COLUMNS gives Expression
			// with specified columns and that text.
			if (!String.IsNullOrEmpty(query))
			{
				this.cmbQueryType.SelectedIndex = (int)QueryType.FetchXml;
				this.txtQuery.Text = query;
			}
			else
			{
				this.cmbQueryType.SelectedIndex = (int)QueryType.Expression;
				if (p.Has("COLUMNS"))
				{
					this.rdbSpecifiedColumns.IsChecked = true;
					this.txtSpecifiedColumns.Text = p.GetString("COLUMNS");
				}
				else
				{
					this.rdbAllColumns.IsChecked = true;
				}
			}
			this.txtResultDataset.Text = p.GetString("RESULTDATASET");
			this.serverControl.Load(p);
			this.expList.IsExpanded = true;
		}
		#endregion

		#region txtEntityLogicalName Events
		private void txtEntityLogicalName_FileBrowserButtonClicked(object sender, FileBrowserButtonClickedEventArgs args)
		{
			try
			{
				// Opened with an empty entity name, so it serves to pick the entity itself rather
				// than its columns.
				CrmBrowser crmBrowser = new CrmBrowser(this, string.Empty);
				crmBrowser.Owner = (Window)ActionWindow;
				crmBrowser.BrowserCancel += new CrmBrowser.CrmBrowserCancel(crmBrowser_BrowserCancel);
				crmBrowser.BrowserHandler += new CrmBrowser.CrmBrowserHandler(Entity_BrowserHandler);
				crmBrowser.ShowDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// Set in finally, so the click counts as handled even when the dialog throws.
				args.Handled = true;
			}
		}

		private void Entity_BrowserHandler(string result)
		{
			this.txtEntityLogicalName.Text = result;
		}
		#endregion

		private void crmBrowser_BrowserCancel(object sender)
		{
			(sender as CrmBrowser).Close();
		}

		#region txtSpecifiedColumns Events
		private void txtSpecifiedColumns_FileBrowserButtonClicked(object sender, FileBrowserButtonClickedEventArgs args)
		{
			// Columns can only be browsed for a known entity, so an empty entity name stops here
			// before the dialog opens.
			if (!this.Validate(this.txtEntityLogicalName, !string.IsNullOrEmpty(this.txtEntityLogicalName.Text), R.ErrorMissingEntityLogicalName)) return;

			try
			{
				CrmBrowser crmBrowser = new CrmBrowser(this, this.txtEntityLogicalName.Text);
				crmBrowser.Owner = (Window)ActionWindow;
				crmBrowser.BrowserCancel += new CrmBrowser.CrmBrowserCancel(crmBrowser_BrowserCancel);
				crmBrowser.BrowserHandler += new CrmBrowser.CrmBrowserHandler(Attributes_BrowserHandler);
				crmBrowser.ShowDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				args.Handled = true;
			}
		}

		/// <summary>
		/// The browser's result string replaces the whole column text rather than being appended.
		/// </summary>
		private void Attributes_BrowserHandler(string result)
		{
			this.txtSpecifiedColumns.Text = result;
		}
		#endregion
	}
}
