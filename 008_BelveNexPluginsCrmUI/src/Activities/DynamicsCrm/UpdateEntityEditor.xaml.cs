/*
 * Provides the property pane for the update-entity activity. It edits the entity logical name, the
 * record id, a grid of attributes and the server settings. It follows the same pattern as the
 * create pane: the ActivityChanged handler fills the controls, the ActivityChanging handler writes
 * them back, and validation guards both required text fields. The attribute browser shares the
 * AttributesList dictionary with this pane, and Attribute_BrowserHandler turns its entries into
 * grid rows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.Crm.Constructs;
using BelveNex.Plugins.Crm.Data;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Crm;
using BelveNex.Plugins.Crm.UI.Controls;
using Attribute = BelveNex.Plugins.Crm.Data.Attribute;

namespace BelveNex.Plugins.Crm.UI.Activities.DynamicsCrm
{
	[ActivityPresentation(Presents = typeof(UpdateEntityActivity))]
	public partial class UpdateEntityEditor : ActivityPropertyPane
	{
		/// <summary>
		/// Passed by reference to the attribute browser; the entries it holds after the dialog
		/// become the new grid rows.
		/// </summary>
		private Dictionary<string, ItemConstruct> _attributesList;
		public Dictionary<string, ItemConstruct> AttributesList
		{
			get 
			{
				return _attributesList;
			}
			set
			{
				_attributesList = value;
			}
		}

		public UpdateEntityEditor()
		{
			InitializeComponent();
			this.AttributesList = new Dictionary<string, ItemConstruct>();
			this.attributeDataGrid.ParentPropertyPane = this;
			this.ActivityChanged += new ActivityChangedEventHandler(UpdateEntityEditor_ActivityChanged);
			this.ActivityChanging += new ActivityChangingEventHandler(UpdateEntityEditor_ActivityChanging);
			this.ActivityValidating += new ActivityValidateEventHandler(UpdateEntityEditor_ActivityValidating);
		}

		#region Dependencies Events
		private void UpdateEntityEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
		{
			// Starts invalid; the name, then the id, then the server settings are checked, and the
			// first failure returns with the activity still invalid.
			args.IsValid = false;
			
			if (!this.Validate(this.txtEntityLogicalName, !string.IsNullOrEmpty(this.txtEntityLogicalName.Text), R.ErrorMissingEntityLogicalName)) return;
			if (!this.Validate(this.txtEntityId, !string.IsNullOrEmpty(this.txtEntityId.Text), R.ErrorMissingEntityId)) return;
			if (!serverControl.Validate()) return;
			args.IsValid = true;
		}

		private void UpdateEntityEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
		{
			AmlParam p = args.Parameters;
			p.Set("ENTITY", this.txtEntityLogicalName.Text);
			p.Set("ID", this.txtEntityId.Text);

            if (this.attributeDataGrid.AttributeData.Count > 0)
			{
                foreach (Attribute attrib in this.attributeDataGrid.AttributeData)
				{
					// Only rows with both a logical name and a type are stored; incomplete rows
					// are dropped from the parameters.
					if (!string.IsNullOrEmpty(attrib.LogicalName) && !string.IsNullOrEmpty(attrib.Type))
					{
						p.AddObject<Attribute>(attrib);
					}
				}
			}
			serverControl.Save(p);
		}

		private void UpdateEntityEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
		{
			AmlParam p = args.Parameters;
			this.txtEntityLogicalName.Text = p.GetString("ENTITY");
			this.txtEntityId.Text = p.GetString("ID");

			// Stored attributes are added to the grid only when there was no previous activity;
			// otherwise existing rows are kept without adding duplicates.
			if (args.PreviousActivity == null)
			{
                foreach (Attribute attrib in p.GetObjects<Attribute>())
				{
					this.attributeDataGrid.AttributeData.Add(attrib);
				}
			}

			serverControl.Load(p);
			this.expList.IsExpanded = true;
		}
		#endregion

		#region txtEntityLogicalName Events
		private void txtEntityLogicalName_FileBrowserButtonClicked(object sender, FileBrowserButtonClickedEventArgs args)
		{
			try
			{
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
				// Set in finally, so the click is marked handled even if the browser throws.
				args.Handled = true;
			}
		}
		#endregion

		private void Entity_BrowserHandler(string result)
		{
			this.txtEntityLogicalName.Text = result;
		}

		private void crmBrowser_BrowserCancel(object sender)
		{
			(sender as CrmBrowser).Close();
		}

		private void btnSelectAttributes_Click(object sender, RoutedEventArgs e)
		{
			// Attributes are listed for the entity named in the box, so an empty name halts before
			// the browser is built.
			if (!this.Validate(this.txtEntityLogicalName, !String.IsNullOrEmpty(this.txtEntityLogicalName.Text), R.ErrorMissingEntityLogicalName)) return;
			try
			{
				CrmBrowser crmBrowser = new CrmBrowser(this, this.txtEntityLogicalName.Text);
				
				// Cleared first so the grid rebuilt afterwards reflects only this selection.
				this.AttributesList.Clear();
				crmBrowser.AttributesList = this.AttributesList;
				crmBrowser.Owner = (Window)ActionWindow;
				crmBrowser.BrowserCancel += new CrmBrowser.CrmBrowserCancel(crmBrowser_BrowserCancel);
				crmBrowser.BrowserHandler += new CrmBrowser.CrmBrowserHandler(Attribute_BrowserHandler);
				crmBrowser.ShowDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Ignores the result text: after Reset, one row is added per non-null dictionary entry,
		/// with Name as the logical name and Type copied unchanged.
		/// </summary>
		private void Attribute_BrowserHandler(string result)
		{
			this.attributeDataGrid.Reset();
			foreach (string attributeName in this.AttributesList.Keys)
			{
				ItemConstruct item = this.AttributesList[attributeName];
				if (item != null)
				{
					Attribute attrib = new Attribute();
					attrib.LogicalName = item.Name;
					attrib.Type = item.Type;
					this.attributeDataGrid.AttributeData.Add(attrib);
				}
			}
		}
	}
}
