/*
 * Property pane for the enable/disable audit activity. It fills its controls from the activity's
 * AmlParam when the activity changes, writes the controls back into that AmlParam when the
 * activity is about to change, and checks the inputs when asked to validate. The constructor wires
 * these three handlers to the base pane's events. serverControl loads, saves and validates its own
 * part after the pane's fields. A browse button opens a CrmBrowser dialog, and the value picked
 * there fills the entity logical name box.
 */
using System;
using System.Text;
using BelveNex.Plugins.UI;
using System.Windows;
using System.Windows.Controls;
using BelveNex.Plugins.UI.Theme;
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.UI.Api;
using BelveNex.Plugins.UI.FileBrowser;
using System.Diagnostics;

using System.CodeDom.Compiler;
using BelveNex.Plugins.Attributes;
using BelveNex.Plugins.Enums;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Plugins.Crm.Actions;
using BelveNex.Resources.Plugins.Crm;
using BelveNex.Plugins.Crm.UI.Controls;

namespace BelveNex.Plugins.Crm.UI.Activities.DynamicsCrm
{		
	/// <summary>
	/// Interaction logic for EnableDisableAuditEditor.xaml.
	/// </summary>
	[ActivityPresentation(Presents = typeof(EnableDisableAuditActivity))]
	public partial class EnableDisableAuditEditor : ActivityPropertyPane
	{	
		/// <summary>
		/// EnableDisableAuditEditor
		/// </summary>
		public EnableDisableAuditEditor() : base()
		{
			this.InitializeComponent();

			// Without these subscriptions the controls would never be filled from, or written back
			// to, the activity parameters.
			this.ActivityChanged += new ActivityChangedEventHandler(EnableDisableAuditEditor_ActivityChanged);
			this.ActivityChanging += new ActivityChangingEventHandler(EnableDisableAuditEditor_ActivityChanging);
			this.ActivityValidating += new ActivityValidateEventHandler(EnableDisableAuditEditor_ActivityValidating);
		}
        private void EnableDisableAuditEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // The result starts invalid so that every early return below rejects the activity;
            // only reaching the end sets it true.
            args.IsValid = false;

            // The entity name is required only when entity auditing is checked; organization
            // auditing needs no further input.
            if (chbEntity.IsChecked == true)
            {
                if (!this.Validate(txtEntityLogicalName, !string.IsNullOrEmpty(txtEntityLogicalName.Text), R.ErrorMissingEntityLogicalName))
                    return;
            }
           
            if (!serverControl.Validate())
                return;

            args.IsValid = true;
        }

		private void EnableDisableAuditEditor_ActivityChanging( object sender, ActivityChangingEventArgs args )
		{
			AmlParam param = args.Parameters;
            // The cast relies on the combo box items being in the same order as the AuditAction
            // values.
            var action = (AuditAction)cmbAuditAction.SelectedIndex;
            // Enable is never stored: on load, GetEnum falls back to Enable when ACTION is absent,
            // so saved parameters carry ACTION only for other choices.
            if (action != AuditAction.Enable)
            {
                param.Set("ACTION", action);
            }
           
            // Each flag is written as "yes" only when its box is checked, and GetBoolean reads it
            // back on load.
            if (chbOrganization.IsChecked == true)
            {
                param.Set("AUDITORGANIZATION", "yes");
            }
			if ( chbEntity.IsChecked == true )
            {
                param.Set("AUDITENTITY", "yes");
                param.Set("ENTITY", txtEntityLogicalName.Text);
            }
            
            serverControl.Save(param);
		}

		private void EnableDisableAuditEditor_ActivityChanged( object sender, ActivityChangedEventArgs args )
		{
			AmlParam param = args.Parameters;

            var action = param.GetEnum<AuditAction>("ACTION", AuditAction.Enable);
            cmbAuditAction.SelectedIndex =(int)action;
            chbOrganization.IsChecked = param.GetBoolean("AUDITORGANIZATION");
            chbEntity.IsChecked = param.GetBoolean("AUDITENTITY");
            txtEntityLogicalName.Text = param.GetString("ENTITY");

            serverControl.Load(param);
			
			// The expander is opened again every time an activity is loaded into the pane.
			expList.IsExpanded = true;
        }
       
       

        #region helper

        private void txtEntityLogicalName_FileBrowserButtonClicked(object sender, Plugins.UI.WPF.Controls.FileBrowserButtonClickedEventArgs args)
        {
            try
            {
                // The empty second argument differs from the column browser in GetEntityEditor,
                // which passes the entity logical name.
                CrmBrowser browser = new CrmBrowser(this,string.Empty);
                browser.Owner = this.ActionWindow;
                // Cancelling closes the dialog through crmBrowser_BrowserCancel, and a chosen
                // value arrives through Entity_BrowserHandler.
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
                // The click is marked handled even when opening the dialog throws; the exception
                // message is shown in a message box instead.
                args.Handled = true;
            }
        }
        private void Entity_BrowserHandler(string result)
        {
            this.txtEntityLogicalName.Text = result;

        }
        private void crmBrowser_BrowserCancel(object sender)
        {
            (sender as CrmBrowser).Close();
        }
        #endregion
    }
}
