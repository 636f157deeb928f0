/*
 * Edits the settings of a create-session activity in a WPF property pane through three handlers
 * that the constructor wires up. ActivityChanged fills the controls from the stored parameters,
 * ActivityChanging writes them back, and ActivityValidating checks the required fields in order.
 * Default values (HTTP protocol, timeout "90", proxy port "808", no proxy) are left out on save
 * and supplied as fallbacks on load, so save and load must keep the same defaults. The access key
 * and proxy password are stored encrypted and decrypted when loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.Azure.Activities.Azure;
using AMLResource = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    [ActivityPresentation(Presents = typeof(CreateSessionActivity))]
    public partial class CreateSessionEditor
    {
        public CreateSessionEditor()
        {
            // The handlers below read named controls, so InitializeComponent has to run before any
            // of them can fire.
            this.InitializeComponent();
            ActivityChanged += this.CreateSessionEditor_ActivityChanged;
            ActivityChanging += this.CreateSessionEditor_ActivityChanging;
            ActivityValidating += this.CreateSessionEditor_ActivityValidating;
        }

        private void CreateSessionEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // IsValid starts false, so every early return leaves the activity invalid; only
            // getting through every check reaches the line that sets it true.
            args.IsValid = false;
            if (!this.Validate(txtAccountName, !string.IsNullOrEmpty(txtAccountName.Text), AMLResource.ErrorAzureStorageMissingAccountName)) return;
            if (!this.Validate(txtAccessKeyID, !string.IsNullOrEmpty(txtAccessKeyID.Password), AMLResource.ErrorAzureStorageMissingAccessKey)) return;
            if (!this.Validate(txtTimeout, !string.IsNullOrEmpty(txtTimeout.Text), AMLResource.ErrorMissingTimeout)) return;
            if (!this.Validate(txtSession, !string.IsNullOrEmpty(txtSession.Text), AMLResource.ErrorMissingSession)) return;
            // The proxy server and port are required only for an HTTP proxy; SelectedIndex is
            // compared with the enum value, so the combo items must be in ProxyType order.
            if (this.cmbProxyType.SelectedIndex == (int)ProxyType.Http)
            {
                if (!this.Validate(this.txtProxyServer, !string.IsNullOrEmpty(this.txtProxyServer.Text), AMLResource.ErrorMissingProxyServer)) return;
                if (!this.Validate(this.txtProxyPort, !string.IsNullOrEmpty(this.txtProxyPort.Text), AMLResource.ErrorMissingProxyPort)) return;
                // Proxy credentials are checked only when the auth box is ticked; with an HTTP
                // proxy and no auth, server and port are enough.
                if (this.chbUseProxyAuth.IsChecked == true)
                {
                    if (!this.Validate(this.txtProxyUsername, !string.IsNullOrEmpty(this.txtProxyUsername.Text), AMLResource.ErrorMissingProxyUsername)) return;
                    if (!this.Validate(this.txtProxyPassword, !string.IsNullOrEmpty(this.txtProxyPassword.Password), AMLResource.ErrorMissingProxyPassword)) return;
                }
            }
            args.IsValid = true;
        }

        private void CreateSessionEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var parameters = args.Parameters;
            parameters.Set("ACCOUNTNAME", txtAccountName.Text);
            // The key is saved encrypted; ActivityChanged decrypts it back into the password box.
            parameters.Set("ACCESSKEY", Encrypt(txtAccessKeyID.Password));

            // The combo index is cast straight to HttpProtocol, so item order must match the enum;
            // plain HTTP is not stored because load falls back to HttpProtocol.Http.
            var httpType = (HttpProtocol)cmbHttpProtocol.SelectedIndex;
            if (httpType != HttpProtocol.Http)
            {
                parameters.Set("PROTOCOL", httpType);
            }

            // "90" matches the load fallback, so it is not stored: entering "120" writes
            // TIMOUT=120, while "90" leaves the key absent and reloads as "90".
            if (!string.IsNullOrEmpty(txtTimeout.Text) && !txtTimeout.Text.Equals("90", StringComparison.OrdinalIgnoreCase))
            {
                parameters.Set("TIMOUT", txtTimeout.Text);
            }

            // Empty endpoint boxes write nothing, so those keys stay absent.
            if (!string.IsNullOrEmpty(txtBlobEndpoint.Text))
                parameters.Set("BLOBENDPOINT", txtBlobEndpoint.Text);
            if (!string.IsNullOrEmpty(txtQueueEndpoint.Text))
                parameters.Set("QUEUEENDPOINT", txtQueueEndpoint.Text);
            if (!string.IsNullOrEmpty(txtTableEndpoint.Text))
                parameters.Set("TABLEENDPOINT", txtTableEndpoint.Text);

            // With no proxy selected, no proxy keys are written; server, port and credentials are
            // written only for an HTTP proxy.
            var proxyType = (ProxyType)this.cmbProxyType.SelectedIndex;
            if (proxyType != ProxyType.None)
            {
                parameters.Set("PROXYTYPE", proxyType);
                if (proxyType == ProxyType.Http)
                {
                    parameters.Set("PROXYSERVER", this.txtProxyServer.Text);
                    // A blank port or "808" is skipped because load fills in "808" when PROXYPORT
                    // is missing.
                    if (!string.IsNullOrWhiteSpace(this.txtProxyPort.Text) && !this.txtProxyPort.Text.Equals("808"))
                    {
                        parameters.Set("PROXYPORT", this.txtProxyPort.Text);
                    }
                    if (this.chbUseProxyAuth.IsChecked == true)
                    {
                        parameters.Set("PROXYUSERNAME", this.txtProxyUsername.Text);
                        // Username and password are always written together, which load relies on
                        // when it ticks the auth box.
                        parameters.Set("PROXYPASSWORD", Action.Encrypt(this.txtProxyPassword.Password));
                    }
                }
            }

            // The session name is stored through the Action helper rather than under a key set
            // here, and it is read back with GetSessionName.
            Action.SetSessionName(parameters, txtSession.Text);
        }

        private void CreateSessionEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var parameters = args.Parameters;
            txtAccountName.Text = parameters.GetString("ACCOUNTNAME");
            // The password box is set only when a key is stored, so a new activity leaves it as it
            // is.
            if (parameters.Has("ACCESSKEY"))
                txtAccessKeyID.Password = Decrypt(parameters.GetString("ACCESSKEY"));
            var protocol = parameters.GetEnum("PROTOCOL", HttpProtocol.Http);
            cmbHttpProtocol.SelectedIndex = (int)protocol;
            // These fallbacks mirror the values that ActivityChanging skips, so a default
            // round-trips to the same text.
            txtTimeout.Text = parameters.GetString("TIMOUT", "90");
            txtBlobEndpoint.Text = parameters.GetString("BLOBENDPOINT");
            txtQueueEndpoint.Text = parameters.GetString("QUEUEENDPOINT");
            txtTableEndpoint.Text = parameters.GetString("TABLEENDPOINT");
            // The port is loaded whatever the proxy type, so the box shows "808" even when no
            // proxy is used.
            txtProxyPort.Text = parameters.GetString("PROXYPORT", "808");
            var proxyType = parameters.GetEnum("PROXYTYPE", ProxyType.None);
            this.cmbProxyType.SelectedIndex = (int)proxyType;
            if (proxyType == ProxyType.Http)
            {
                txtProxyServer.Text = parameters.GetString("PROXYSERVER");
                // The auth box is ticked only when both credential keys exist; otherwise it is
                // left unchanged.
                if (parameters.Has("PROXYUSERNAME") && parameters.Has("PROXYPASSWORD"))
                {
                    this.chbUseProxyAuth.IsChecked = true;
                    txtProxyUsername.Text = parameters.GetString("PROXYUSERNAME");
                    if (parameters.Has("PROXYPASSWORD"))
                    {
                        txtProxyPassword.Password = Action.Decrypt(parameters.GetString("PROXYPASSWORD"));
                    }
                }
            }

            txtSession.Text = this.Action.GetSessionName(args.Parameters);

            // The credential section is opened after every load.
            credentialExpander.IsExpanded = true;
        }
    }
}
