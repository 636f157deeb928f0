/*
 * Property pane for the get-entity activity, which takes an entity logical name, a record id, a
 * result dataset and an optional list of columns. ActivityChanged fills the controls from the
 * AmlParam, and ActivityChanging writes them back. ActivityValidating checks the required fields
 * before serverControl checks its own part. The COLUMNS key also records the choice between all
 * columns and specified columns: it is written only when the specified-columns radio is checked,
 * and on load its presence selects that radio. Two browse buttons open CrmBrowser dialogs, and the
 * column browser needs the entity name first.
 */
using System;
using System.Diagnostics;
using System.Windows.Controls;
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.UI.WPF.Controls;
using System.CodeDom.Compiler;
using BelveNex.Plugins.Crm;
using BelveNex.Resources.Plugins.Crm;
using BelveNex.Plugins.Crm.UI.Controls;
using System.Windows;
/// <summary>
///	BelveNex.Plugins.Crm.UI.Activities.DynamicsCrm.GetEntityEditor
/// </summary>
namespace BelveNex.Plugins.Crm.UI.Activities.DynamicsCrm
{
	/// <summary>
	/// Interaction logic for GetEntityEditor.xaml.
	/// </summary>
	[ActivityPresentation(Presents = typeof(GetEntityActivity))]
	public partial class GetEntityEditor : ActivityPropertyPane
	{	
		/// <summary>
		/// GetEntityEditor
		/// </summary>
		public GetEntityEditor() : base()
		{
			this.InitializeComponent();

			this.ActivityChanged += new ActivityChangedEventHandler(GetEntityEditor_ActivityChanged);
			this.ActivityChanging += new ActivityChangingEventHandler(GetEntityEditor_ActivityChanging);
			this.ActivityValidating += new ActivityValidateEventHandler(GetEntityEditor_ActivityValidating);
		}

		private void GetEntityEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
		{
			// The result starts invalid so that any failed check below leaves the activity
			// rejected.
			args.IsValid = false;

			// The checks run in order: entity, id, dataset, columns, then server settings. The
			// first failure returns, so later fields are not checked on that pass.
			if (!this.Validate(txtEntityLogicalName, !string.IsNullOrEmpty(txtEntityLogicalName.Text), R.ErrorMissingEntityLogicalName))
				return;
			if (!this.Validate(txtEntityId, !string.IsNullOrEmpty(txtEntityId.Text), R.ErrorMissingEntityId))
				return;
            if (!this.Validate(txtResultDataset, !string.IsNullOrEmpty(txtResultDataset.Text), R.ErrorMissingDataset))
				return;
            // A column list is required only when the specified-columns radio is chosen.
            if (rdbSpecifiedColumns.IsChecked == true)
            {
                if (!this.Validate(txtSpecifiedColumns, !string.IsNullOrEmpty(txtSpecifiedColumns.Text), R.ErrorMissingSpecifiedColumns))
                    return;
            }
            if (!serverControl.Validate())
				return;
			args.IsValid = true;
		}

		private void GetEntityEditor_ActivityChanging( object sender, ActivityChangingEventArgs args )
		{
			AmlParam param = args.Parameters;

            // These three values are written every time, even when empty.
            param.Set("ENTITY", txtEntityLogicalName.Text);
            param.Set("ID",txtEntityId.Text);
            param.Set("RESULTDATASET",txtResultDataset.Text);
            // With the all-columns radio checked, COLUMNS is not written, and on load its absence
            // selects the all-columns radio.
            if (rdbSpecifiedColumns.IsChecked == true)
            {
                param.Set("COLUMNS", txtSpecifiedColumns.Text);
            }

            serverControl.Save(param);
		}

		private void GetEntityEditor_ActivityChanged( object sender, ActivityChangedEventArgs args )
		{
			AmlParam param = args.Parameters;

            txtEntityLogicalName.Text = param.GetString("ENTITY");
            txtEntityId.Text = param.GetString("ID");
            txtResultDataset.Text = param.GetString("RESULTDATASET");
            // For example, with COLUMNS set to "name,accountid", the specified radio is checked
            // and the text box is filled. Without the key, the all-columns radio is checked and
            // the text box keeps its previous text.
            if (param.Has("COLUMNS"))
            {
                rdbSpecifiedColumns.IsChecked = true;
                txtSpecifiedColumns.Text = param.GetString("COLUMNS");

            }
            else
            {
                rdbAllColumns.IsChecked = true;
            }
            // serverControl reads its own settings from the same parameters after the pane's
            // fields are filled.
            serverControl.Load(param);
			
			expList.IsExpanded = true;
        }


        #region helper

        private void txtEntityLogicalName_FileBrowserButtonClicked(object sender, Plugins.UI.WPF.Controls.FileBrowserButtonClickedEventArgs args)
        {
            try
            {
                // An empty second argument opens the browser without an entity name, unlike the
                // column browser below.
                CrmBrowser browser = new CrmBrowser(this,string.Empty);
                browser.Owner = this.ActionWindow;
                browser.BrowserCancel += new CrmBrowser.CrmBrowserCancel(crmBrowser_BrowserCancel);
                browser.BrowserHandler += new CrmBrowser.CrmBrowserHandler(Entity_BrowserHandler);
                browser.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The click is marked handled even if creating or showing the dialog throws.
                args.Handled = true;
            }
        }
        private void Entity_BrowserHandler(string result)
        {
            this.txtEntityLogicalName.Text = result;

        }
        /// <summary>
        /// Both browsers share this handler, which closes whichever dialog raised the cancel.
        /// </summary>
        private void crmBrowser_BrowserCancel(object sender)
        {
            (sender as CrmBrowser).Close();
        }

        private void txtSpecifiedColumns_FileBrowserButtonClicked(object sender, Plugins.UI.WPF.Controls.FileBrowserButtonClickedEventArgs args)
        {
            // The column browser cannot open without an entity name; if the box is empty, Validate
            // flags it and the dialog is skipped.
            if (!this.Validate(txtEntityLogicalName, !string.IsNullOrEmpty(txtEntityLogicalName.Text), R.ErrorMissingEntityLogicalName))
                return;
		
            try
            {
                // The entity logical name is passed so the dialog opens for that entity.
                CrmBrowser browser = new CrmBrowser(this,txtEntityLogicalName.Text);
                browser.Owner = this.ActionWindow;
                browser.BrowserCancel += new CrmBrowser.CrmBrowserCancel(crmBrowser_BrowserCancel);
                // The chosen value goes to Attributes_BrowserHandler rather than to the entity
                // handler.
                browser.BrowserHandler += new CrmBrowser.CrmBrowserHandler(Attributes_BrowserHandler);
                browser.ShowDialog();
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
        private void Attributes_BrowserHandler(string result)
        {
            // The chosen value replaces any column list already typed; it is not appended.
            this.txtSpecifiedColumns.Text = result;

        }
        #endregion
    }
}
