/*
 * A WPF user control edits the connection settings of a CRM server action and keeps them in an
 * AmlParam. Load fills the fields from the parameter keys, Validate checks the required fields,
 * and Save writes them back. Passwords are decrypted and encrypted through the enclosing
 * ActivityPropertyPane, which the Editor property finds and caches. The Discover button calls
 * DynamicsCrmClient.Discover to fill the discovery URIs, auth type and organization list.
 * GetCrmServer builds a ServerConstruct from the current fields, and GetItems uses it to fetch
 * metadata. When the provider combo is not Custom, only a session name is stored and checked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelveNex.Common.Models;
using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Client;
using BelveNex.Plugins.Crm.Constructs;
using BelveNex.Plugins.Crm.Core;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.UI.WPF.Collections;
using BelveNex.Plugins.UI.WPF.Controls;
using TEAdmin;
using R = BelveNex.Resources.Plugins.Crm.R;
using System.Collections.Generic;
using System.Text;

namespace BelveNex.Plugins.Crm.UI.Controls
{
    /// <summary>
    /// Interaction logic for ServerControl.xaml
    /// </summary>
    public partial class ServerControl : UserControl
    {
        /// <summary>
        /// Cached enclosing pane; it stays null until Editor finds one in the logical tree or
        /// InitBrowserMode assigns it.
        /// </summary>
        private ActivityPropertyPane mContainer;

        /// <summary>
        /// Defaults to true; this code-behind only exposes it through the ShowProvider wrapper.
        /// </summary>
        public static readonly DependencyProperty ShowProviderProperty = DependencyProperty.Register(
            "ShowProvider", typeof(bool), typeof(ServerControl), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Defaults to false; when true, Save also writes SITENAME and NOTES, and Validate requires
        /// a site name.
        /// </summary>
        public static readonly DependencyProperty BrowserModeProperty = DependencyProperty.Register(
            "BrowserMode", typeof(bool), typeof(ServerControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None));

        // use items contrl to bind combobox to dictinoary
        public Dictionary<string, string> OrganizationNames;

        public ServerControl()
        {
            InitializeComponent();

            // The auth type list is bound once here, before any Load sets cmbAuthType.Text.
            cmbAuthType.ItemsSource = Core.Utilities.GetAuthTypes();

            mContainer = null;
        }

        /// <summary>
        /// Walks up from the logical Parent with LogicalTreeHelper.GetParent until it reaches an
        /// ActivityPropertyPane or runs out of parents. A found pane is cached, but a null result
        /// is not, so the next call searches again. Load, Save, Validate and the handlers
        /// dereference the result, so the control must sit inside a pane, or InitBrowserMode must
        /// have been called first.
        /// </summary>
        private ActivityPropertyPane Editor
        {
            get
            {
                if (mContainer != null)
                    return mContainer;

                var p = Parent;
                while (p != null && !(p is ActivityPropertyPane))
                    p = LogicalTreeHelper.GetParent(p);

                mContainer = p as ActivityPropertyPane;

                return mContainer;
            }
        }

        public bool ShowProvider
        {
            get { return (bool)GetValue(ShowProviderProperty); }
            set { SetValue(ShowProviderProperty, value); }
        }

        public bool BrowserMode
        {
            get { return (bool)GetValue(BrowserModeProperty); }
            set { SetValue(BrowserModeProperty, value); }
        }

        public void Load(AmlParam p)
        {
            // A missing PROVIDER is read as Custom, and the enum value is used directly as the
            // combo index, so the combo items must follow the enum order.
            var provider = p.GetEnum("PROVIDER", Actions.Provider.Custom);
            cmbProvider.SelectedIndex = (int)provider;

            // The items are Auto (no PROTOCOL, which the runtime reads as HTTP), HTTP and HTTPS.
            cmbHttpProtocol.SelectedIndex = !p.Has("PROTOCOL") ? 0 : p.GetEnum("PROTOCOL", Actions.HttpProtocol.Http) == Actions.HttpProtocol.Http ? 1 : 2;

            // The session name, auth type, timeout and proxy port are loaded whatever the
            // provider, so switching the provider combo later still shows them.
            cmbSession.Text = Editor.Action.GetSessionName(p);
            cmbAuthType.Text = p.GetString("AUTHTYPE", "LiveId");
            // The key is spelled TIMOUT here and in Save, so the two must change together; the
            // defaults "120" and "808" match the values Save leaves out.
            txtTimeout.Text = p.GetString("TIMOUT", "120");
            txtProxyPort.Text = p.GetString("PROXYPORT", "808");

            // For a session-based provider these fields are not touched and keep whatever they
            // showed before.
            if (provider == Actions.Provider.Custom)
            {
                txtName.Text = p.GetString("SITENAME");
                txtNotes.Text = p.GetString("NOTES");
                txtServer.Text = p.GetString("SERVER");
                txtUsername.Text = p.GetString("USERNAME");
                // The stored password is encrypted; it is decrypted through the pane only when the
                // key exists, otherwise the box keeps its current content.
                if (p.Has("PASSWORD")) txtPassword.Password = Editor.Decrypt(p.GetString("PASSWORD"));
                txtDomainName.Text = p.GetString("DOMAIN");
                cmbOrganizationName.Text = p.GetString("ORGANIZATION");
                //Office365
                chbOffice365.IsChecked = p.GetBoolean("Office365");
                //Advanced
                chbAutoDiscover.IsChecked = p.GetBoolean("AUTODISCOVER");
                // The manual URIs are loaded even when AUTODISCOVER is on, though Save only writes
                // them when it is off.
                txtDiscoveryUri.Text = p.GetString("DISCOVERYURI");
                txtOrganizationUri.Text = p.GetString("ORGANIZATIONURI");
                txtHomeRealmUri.Text = p.GetString("HOMEREALMURI");
                //Proxy
                var type = p.GetEnum("PROXYTYPE", ProxyType.Default);
                // The proxy combo uses the same rule as the provider combo: the enum value is the
                // item index.
                cmbProxyType.SelectedIndex = (int)type;
                if (type == ProxyType.Http)
                {
                    txtProxyServer.Text = p.GetString("PROXYSERVER");
                    // The proxy-auth box is ticked only when both keys exist; otherwise it is left
                    // as it was, not cleared.
                    if (p.Has("PROXYUSERNAME") && p.Has("PROXYPASSWORD"))
                    {
                        chbUseProxyAuth.IsChecked = true;
                        txtProxyUsername.Text = p.GetString("PROXYUSERNAME");
                        if (p.Has("PROXYPASSWORD"))
                        {
                            txtProxyPassword.Password = Editor.Decrypt(p.GetString("PROXYPASSWORD"));
                        }
                    }
                }
            }
        }

        public void Save(AmlParam p)
        {
            // Custom is never written as PROVIDER; Load relies on a missing key meaning Custom.
            var provider = (Actions.Provider)cmbProvider.SelectedIndex;
            if (provider == Actions.Provider.Custom)
            {
                if (BrowserMode)
                {
                    p.Set("SITENAME", txtName.Text);
                    if (!string.IsNullOrEmpty(txtNotes.Text))
                    {
                        p.Set("NOTES", txtNotes.Text);
                    }
                }
                //Protocal
                if (cmbHttpProtocol.SelectedIndex != 0)
                {
                    // Index 1 stores HTTP and index 2 stores HTTPS; Auto (index 0) writes nothing,
                    // so the next Load sees no PROTOCOL and selects Auto again.
                    p.Set("PROTOCOL", cmbHttpProtocol.SelectedIndex == 1 ? Actions.HttpProtocol.Http : Actions.HttpProtocol.Https);
                }
                //Server
                p.Set("SERVER", txtServer.Text);
                p.Set("USERNAME", txtUsername.Text);
                // The password is always written and encrypted, even when empty; Validate is what
                // rejects an empty one.
                p.Set("PASSWORD", Editor.Encrypt(txtPassword.Password));
                if (!string.IsNullOrWhiteSpace(txtDomainName.Text)) p.Set("DOMAIN", txtDomainName.Text);
                p.Set("ORGANIZATION", cmbOrganizationName.Text);
                //Office365
                if (chbOffice365.IsChecked == true)
                {
                    // An unticked box writes no Office365 key at all.
                    p.Set("Office365", "yes");
                }
                //Advanced
                if (chbAutoDiscover.IsChecked == true)
                {
                    // AUTODISCOVER is written explicitly as "yes" or "no". The manual URIs and
                    // AUTHTYPE are saved only in the "no" branch, so with autodiscovery on, a
                    // reload shows the "LiveId" default.
                    p.Set("AUTODISCOVER", "yes");
                }
                else
                {
                    p.Set("AUTODISCOVER", "no");
                    if (!string.IsNullOrEmpty(txtDiscoveryUri.Text)) p.Set("DISCOVERYURI", txtDiscoveryUri.Text);
                    if (!string.IsNullOrEmpty(txtOrganizationUri.Text)) p.Set("ORGANIZATIONURI", txtOrganizationUri.Text);
                    if (!string.IsNullOrEmpty(txtHomeRealmUri.Text)) p.Set("HOMEREALMURI", txtHomeRealmUri.Text);
                    p.Set("AUTHTYPE", cmbAuthType.Text);
                }

                // The timeout is stored only when it differs from the Load default; for example
                // "300" is written, while "120" or an empty box writes nothing.
                if (!string.IsNullOrEmpty(txtTimeout.Text) && txtTimeout.Text.ToLower() != "120")
                {
                    p.Set("TIMOUT", txtTimeout.Text);
                }
                //Proxy
                var type = (ProxyType)cmbProxyType.SelectedIndex;
                // The Default proxy type writes no proxy keys, and Load then falls back to
                // Default.
                if (type != ProxyType.Default)
                {
                    p.Set("PROXYTYPE", type);
                    if (type == ProxyType.Http)
                    {
                        p.Set("PROXYSERVER", txtProxyServer.Text);
                        // The port is left out when blank or equal to the "808" default that Load
                        // supplies.
                        if (!string.IsNullOrWhiteSpace(txtProxyPort.Text) && txtProxyPort.Text.ToLower() != "808")
                        {
                            p.Set("PROXYPORT", txtProxyPort.Text);
                        }
                        if (chbUseProxyAuth.IsChecked == true)
                        {
                            p.Set("PROXYUSERNAME", txtProxyUsername.Text);
                            // Proxy credentials are written only when the auth box is ticked; the
                            // password is encrypted like the server password.
                            p.Set("PROXYPASSWORD", Editor.Encrypt(txtProxyPassword.Password));
                        }
                    }
                }
            }
            else
            {
                // The session-based path stores the provider and the session name, through the
                // pane's Action, and nothing else.
                p.Set("PROVIDER", Actions.Provider.Session_Based);
                Editor.Action.SetSessionName(p, cmbSession.Text);
            }
        }

        public bool Validate()
        {
            // Checks run top to bottom and stop at the first field that fails Editor.Validate, so
            // only one error is raised per call.
            var provider = (Actions.Provider)cmbProvider.SelectedIndex;
            if (provider == Actions.Provider.Custom)
            {
                if (BrowserMode)
                {
                    if (!Editor.Validate(txtName, !string.IsNullOrEmpty(txtName.Text), R.ErrorMissingSiteName)) return false;
                }
                if (!Editor.Validate(txtServer, !string.IsNullOrEmpty(txtServer.Text), R.ErrorMissingServer)) return false;
                if (!Editor.Validate(txtUsername, !string.IsNullOrEmpty(txtUsername.Text), R.ErrorMissingUsername)) return false;
                if (!Editor.Validate(txtPassword, !string.IsNullOrEmpty(txtPassword.Password), R.ErrorMissingPassword)) return false;
                if (!Editor.Validate(cmbOrganizationName, !string.IsNullOrEmpty(cmbOrganizationName.Text), R.ErrorMissingOrganizationName)) return false;
                // IsChecked is a bool?, so only an explicit false, not a null state, makes the
                // discovery and organization URIs required; the home realm URI is never required.
                if (chbAutoDiscover.IsChecked == false)
                {
                    if (!Editor.Validate(txtDiscoveryUri, !string.IsNullOrEmpty(txtDiscoveryUri.Text), R.ErrorMissingDiscoveryUri)) return false;
                    if (!Editor.Validate(txtOrganizationUri, !string.IsNullOrEmpty(txtOrganizationUri.Text), R.ErrorMissingOrganizationUri)) return false;
                }
                if (!Editor.Validate(txtTimeout, !string.IsNullOrEmpty(txtTimeout.Text), R.ErrorMissingTimeout)) return false;
                // Proxy server and port are required only when the proxy combo is at index 2;
                // credentials are required only if the auth box is also ticked.
                if (cmbProxyType.SelectedIndex == 2)
                {
                    if (!Editor.Validate(txtProxyServer, !string.IsNullOrEmpty(txtProxyServer.Text), R.ErrorMissingProxyServer)) return false;
                    if (!Editor.Validate(txtProxyPort, !string.IsNullOrEmpty(txtProxyPort.Text), R.ErrorMissingProxyPort)) return false;
                    if (chbUseProxyAuth.IsChecked == true)
                    {
                        if (!Editor.Validate(txtProxyUsername, !string.IsNullOrEmpty(txtProxyUsername.Text), R.ErrorMissingProxyUsername)) return false;
                        if (!Editor.Validate(txtProxyPassword, !string.IsNullOrEmpty(txtProxyPassword.Password), R.ErrorMissingProxyPassword)) return false;
                    }
                }
            }
            else
            {
                if (!Editor.Validate(cmbSession, !string.IsNullOrEmpty(cmbSession.Text), R.ErrorMissingSession)) return false;
            }
            return true;
        }

        #region Private
        /// <summary>
        /// Discovery needs only the server, username and password, because it is what supplies the
        /// organization list and URIs.
        /// </summary>
        private void btnDiscover_Click(object sender, RoutedEventArgs e)
        {
            #region Validate
            if (!Editor.Validate(txtServer, !string.IsNullOrEmpty(txtServer.Text), R.ErrorMissingServer))
                return;
            if (!Editor.Validate(txtUsername, !string.IsNullOrEmpty(txtUsername.Text), R.ErrorMissingUsername))
                return;
            if (!Editor.Validate(txtPassword, !string.IsNullOrEmpty(txtPassword.Password), R.ErrorMissingPassword))
                return;
            #endregion

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                var server = new ServerConstruct();
                // Only index 2 maps to HTTPS, so Auto and HTTP both discover over HTTP;
                // AutoDiscover is forced on whatever the checkbox says.
                server.Protocol = cmbHttpProtocol.SelectedIndex == 2 ? Actions.HttpProtocol.Https : Actions.HttpProtocol.Http;
                server.ServerAddress = txtServer.Text;
                server.Username = txtUsername.Text;
                server.Password = txtPassword.Password;
                server.Domain = txtDomainName.Text;
                if (chbOffice365.IsChecked == true)
                    server.IsOffice365 = true;
                server.AutoDiscover = true;

                // int.TryParse sets the out value to 0 on failure, so the default is reassigned;
                // for example "abc" becomes 120.
                var timeout = 120;
                if (!int.TryParse(txtTimeout.Text, out timeout))
                    timeout = 120;
                server.Timeout = timeout;

                DiscoverCrmConstruct result = null;
                // The client is disposed as soon as Discover returns, before any field is updated.
                using (var client = new DynamicsCrmClient(server))
                {
                    result = client.Discover();
                }

                if (result != null)
                {
                    txtDiscoveryUri.Text = result.DiscoveryUri;
                    txtHomeRealmUri.Text = result.HomeRealmUri;
                    cmbAuthType.Text = result.EndpointType;
                    // The dictionary is kept in the field so that
                    // cmbOrganizationName_SelectionChanged can map a chosen name to its URI.
                    OrganizationNames = result.OrganizationNames;
                    cmbOrganizationName.ItemsSource = OrganizationNames.Keys;

                    // The loop takes only the first key in enumeration order, fills the
                    // organization name and its URI, and stops; an empty result leaves both fields
                    // unchanged.
                    foreach (var key in OrganizationNames.Keys)
                    {
                        cmbOrganizationName.Text = key;
                        var val = string.Empty;
                        OrganizationNames.TryGetValue(key, out val);
                        txtOrganizationUri.Text = val;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The shown text is the lowercased exception message, replaced by the inner
                // exception's message when that one is non-empty.
                string message;
                if (!string.IsNullOrEmpty(ex.Message)) 
                    message = ex.Message.ToLower(); 
                else
                    message = string.Empty;

                if (ex.InnerException != null)
                {
                    if (!string.IsNullOrEmpty(ex.InnerException.Message)) message = ex.InnerException.Message.ToLower();
                }

                MessageBox.Show(message);
            }
            finally
            {
                // The wait cursor set before discovery is cleared here, even when discovery
                // throws.
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Looks up the URI for the newly selected organization name in the discovery dictionary;
        /// TryGetValue yields null for an unknown key, which clears the URI box.
        /// </summary>
        private void cmbOrganizationName_SelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (cmbOrganizationName.SelectedIndex < 0)
                return;
            if (cmbOrganizationName.SelectedItem != null)
            {
                var val = string.Empty;
                OrganizationNames.TryGetValue(cmbOrganizationName.SelectedItem.ToString(), out val);
                txtOrganizationUri.Text = val;
            }
        }
        #endregion

        /// <summary>
        /// Turns off the expression builder on the plain text fields that browser mode shows;
        /// password, auth type and proxy fields are not in the list.
        /// </summary>
        private void HideExpressionIcon()
        {
            txtName.IsExpressionBuilderEnabled = false;
            txtNotes.IsExpressionBuilderEnabled = false;
            txtServer.IsExpressionBuilderEnabled = false;
            txtUsername.IsExpressionBuilderEnabled = false;
            txtDomainName.IsExpressionBuilderEnabled = false;
            cmbOrganizationName.IsExpressionBuilderEnabled = false;
            txtTimeout.IsExpressionBuilderEnabled = false;
            txtDiscoveryUri.IsExpressionBuilderEnabled = false;
            txtOrganizationUri.IsExpressionBuilderEnabled = false;
            txtHomeRealmUri.IsExpressionBuilderEnabled = false;
        }

        /// <summary>
        /// Sets the server control into "server session manager" mode. 
        /// This is muchMUCH easier to deal with than fiddling with dependency properties ad nauseum.
        /// </summary>
        /// <param name="activityPropertyPane">The parent Activity Property Pane</param>
        public void InitBrowserMode(ActivityPropertyPane activityPropertyPane)
        {

            // Assigning the pane directly means Editor skips the logical tree walk.
            this.mContainer = activityPropertyPane;

            serverExpander.IsExpanded = true;
            HideExpressionIcon();
        }

        /// <summary>
        /// Returns an empty list when Validate fails or any step throws; the exception message is
        /// shown in a message box instead of being passed on.
        /// </summary>
        public List<ItemConstruct> GetItems(string entityLogicalName)
        {
            var items = new List<ItemConstruct>();
            if (Validate())
            {
                CrmClient client = null;

                try
                {
                    ServerConstruct server = GetCrmServer();
                    client = new DynamicsCrmClient(server);
                    // Connect must succeed before GetAllMetadatas is called for the given entity.
                    client.Connect();

                    items = client.GetAllMetadatas(entityLogicalName);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            return items;
        }

        public ServerConstruct GetCrmServer()
        {

            //Server
            ServerConstruct server = new ServerConstruct();
            // Uses the same protocol mapping as discovery: only index 2 gives HTTPS.
            server.Protocol = cmbHttpProtocol.SelectedIndex == 2 ? Actions.HttpProtocol.Https : Actions.HttpProtocol.Http;
            server.ServerAddress = txtServer.Text;
            server.Username = txtUsername.Text;
            server.Password = txtPassword.Password;
            server.Domain = txtDomainName.Text;
            server.OrganizationName = cmbOrganizationName.Text;

            //Advanced
            if (chbAutoDiscover.IsChecked == true)
            {
                server.AutoDiscover = true;
            }

            // The manual URIs and auth type are copied only when autodiscovery is off, matching
            // what Save stores.
            if (!server.AutoDiscover)
            {
                server.DiscoveryUri = txtDiscoveryUri.Text;
                server.OrganizationUri = txtOrganizationUri.Text;
                server.HomeRealmUri = txtHomeRealmUri.Text;
                server.AuthType = cmbAuthType.Text;
            }
            // Convert.ToInt32 throws FormatException on non-numeric text. Validate only checks
            // that the timeout and proxy port are non-empty, so text such as "12a" passes Validate
            // and then fails here.
            server.Timeout = Convert.ToInt32(txtTimeout.Text);

            // A proxy object is always attached; only the Http type fills the server, port and
            // credentials, and the credentials are copied even when the auth box is unticked.
            ProxyConstruct proxy = new ProxyConstruct();
            //Proxy
            proxy.Type = (Actions.ProxyType)cmbProxyType.SelectedIndex;
            if (proxy.Type == ProxyType.Http)
            {
                proxy.Server = txtProxyServer.Text;
                proxy.Port = Convert.ToInt32(txtProxyPort.Text);
                proxy.Username = txtProxyUsername.Text;
                proxy.Password = txtProxyPassword.Password;
            }
            server.Proxy = proxy;
            return server;
        }

    }
}
