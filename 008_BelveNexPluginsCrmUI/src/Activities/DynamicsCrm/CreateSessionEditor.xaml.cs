/*
 * Edits the parameters of a session-opening step. The pane fills its controls from the stored
 * parameters when the activity is shown, which happens in CreateSessionEditor_ActivityChanged. It
 * checks the required fields when the user accepts in CreateSessionEditor_ActivityValidating, then
 * writes the controls back in CreateSessionEditor_ActivityChanging. Several defaults (HTTP, a
 * timeout of 120, port 808, no proxy) are left out when saving and restored when loading, so both
 * handlers must agree on them. The Discover button queries the server and fills OrganizationNames,
 * which the organization selection handler then reads to fill the organization URI.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.Crm.Constructs;
using BelveNex.Plugins.Crm.Client;
using BelveNex.Plugins.Crm.Core;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Crm;
using System.Windows.Input;

namespace BelveNex.Plugins.Crm.UI.Activities.DynamicsCrm
{
    /// <summary>
    /// This class is the PropertyPane control that is used to edit properties for the
    /// <see cref="CreateSessionActivity"/> activity.
    /// </summary>
    [ActivityPresentation(Presents = typeof(CreateSessionActivity))]
    public partial class CreateSessionEditor : ActivityPropertyPane
    {
        /// <summary>
        /// Constructs a <see cref="CreateSessionEditor"/> and hooks up its event handlers.
        /// </summary>
        public CreateSessionEditor()
        {
            InitializeComponent();

            // Add a few event handlers.

            ActivityChanged += CreateSessionEditor_ActivityChanged;
            ActivityChanging += CreateSessionEditor_ActivityChanging;
            ActivityValidating += CreateSessionEditor_ActivityValidating;


            // The authentication type list is filled once here; loading and discovery both set the
            // choice through cmbAuthType.Text rather than by index.
            cmbAuthType.ItemsSource = BelveNex.Plugins.Crm.Core.Utilities.GetAuthTypes();



        }

        /// <summary>
        /// Used to validate the data the user entered in the PropertyPane.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">Arguments for the event.</param>
        private void CreateSessionEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Assume we are Invalid.

            args.IsValid = false;

            // First validate that the server details have been entered.

            if (!Validate(txtServer, !String.IsNullOrEmpty(txtServer.Text), R.ErrorMissingServer))
                return;
            // Each check returns at its first failure with IsValid still false, so later fields
            // are not examined until the earlier ones are filled.
            if (!Validate(txtUsername, !String.IsNullOrEmpty(txtUsername.Text), R.ErrorMissingUsername))
                return;
            if (!Validate(txtPassword, !String.IsNullOrEmpty(txtPassword.Password), R.ErrorMissingPassword))
                return;

            if (!Validate(cmbOrganizationName, !String.IsNullOrEmpty(cmbOrganizationName.Text), R.ErrorMissingOrganizationName))
                return;

            if (!Validate(txtSession, !String.IsNullOrEmpty(txtSession.Text), R.ErrorMissingSession))
                return;

            // IsChecked is a nullable bool, so this block runs only when auto discovery is
            // explicitly unchecked; the save handler also stores these URIs only in that case.
            if (chbAutoDiscover.IsChecked == false)
            {
                if (!Validate(txtDiscoveryUri, !String.IsNullOrEmpty(txtDiscoveryUri.Text), R.ErrorMissingDiscoveryUri))
                    return;
                if (!Validate(txtOrganizationUri, !String.IsNullOrEmpty(txtOrganizationUri.Text), R.ErrorMissingOrganizationUri))
                    return;
            }

            if (!Validate(txtTimeout, !String.IsNullOrEmpty(txtTimeout.Text), R.ErrorMissingTimeout))
                return;

            // Index 2 is the third proxy item, Manual Settings; only then are server and port
            // required, and credentials only when proxy authentication is also ticked.
            if (cmbProxyType.SelectedIndex == 2)
            {
                if (!Validate(txtProxyServer, !String.IsNullOrEmpty(txtProxyServer.Text), R.ErrorMissingProxyServer))
                    return;
                if (!Validate(txtProxyPort, !String.IsNullOrEmpty(txtProxyPort.Text), R.ErrorMissingProxyPort))
                    return;

                if (chbUseProxyAuth.IsChecked == true)
                {
                    if (!Validate(txtProxyUsername, !String.IsNullOrEmpty(txtProxyUsername.Text), R.ErrorMissingProxyUsername))
                        return;
                    if (!Validate(txtProxyPassword, !String.IsNullOrEmpty(txtProxyPassword.Password), R.ErrorMissingProxyPassword))
                        return;
                }
            }

            // Only when we get here are we valid.

            args.IsValid = true;
        }
        /// <summary>
        /// Handler used to modify the activity as changes are being accepted by the OK button on the PropertyPane.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">Arguments for the event.</param>
        void CreateSessionEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // Local parameter to make coding easier.

            var newParams = args.Parameters;
            // The items are HTTP then HTTPS, the reverse of HttpProtocol's order, so they are mapped
            // by meaning; HTTP is not stored and comes back as the load default.
            var httpProtocol = cmbHttpProtocol.SelectedIndex == 0 ? HttpProtocol.Http : HttpProtocol.Https;
            if (httpProtocol != HttpProtocol.Http)
            {
                newParams.Set("PROTOCOL",  httpProtocol);
            }
            newParams.Set("SERVER", txtServer.Text);
            newParams.Set("USERNAME", txtUsername.Text);
            // The password passes through Encrypt before storing, and the load handler passes it
            // back through Decrypt.
            newParams.Set("PASSWORD", Encrypt(txtPassword.Password));
            if (!String.IsNullOrWhiteSpace(txtDomainName.Text)) newParams.Set("DOMAIN", txtDomainName.Text);
            newParams.Set("ORGANIZATION", cmbOrganizationName.Text);

            // Office365 is written only when the box is ticked.
            if (chbOffice365.IsChecked == true)
            {
                newParams.Set("Office365", "yes");
            }

            // AUTODISCOVER is always written, as yes or no; the URIs and authentication type are
            // stored only when auto discovery is off, and each URI only when non-empty.
            if (chbAutoDiscover.IsChecked == true)
            {
                newParams.Set("AUTODISCOVER", "yes");
            }
            else
            {
                newParams.Set("AUTODISCOVER", "no");
                if (!String.IsNullOrEmpty(txtDiscoveryUri.Text)) newParams.Set("DISCOVERYURI", txtDiscoveryUri.Text);
                if (!String.IsNullOrEmpty(txtOrganizationUri.Text)) newParams.Set("ORGANIZATIONURI", txtOrganizationUri.Text);
                if (!String.IsNullOrEmpty(txtHomeRealmUri.Text)) newParams.Set("HOMEREALMURI", txtHomeRealmUri.Text);
                newParams.Set("AUTHTYPE", cmbAuthType.Text);
            }
            // A timeout of exactly 120 is left out because loading falls back to 120 when the key
            // is absent; 300 is stored, 120 is not. The key name must match the one read back.
            if (!String.IsNullOrEmpty(txtTimeout.Text) && !txtTimeout.Text.Equals("120", StringComparison.OrdinalIgnoreCase))
            {
                newParams.Set("TIMOUT", txtTimeout.Text);
            }
         
            // As with the protocol, the proxy items are mapped by meaning; No Proxy writes nothing
            // at all, which the runtime reads as the default proxy, and the client changes neither.
            var proxyType = cmbProxyType.SelectedIndex == 0 ? ProxyType.None : cmbProxyType.SelectedIndex == 1 ? ProxyType.Default : ProxyType.Http;
            if (proxyType != ProxyType.None)
            {
                newParams.Set("PROXYTYPE",  proxyType);
                if (proxyType == ProxyType.Http)
                {
                    newParams.Set("PROXYSERVER", txtProxyServer.Text);
                    // Port 808 is left out for the same reason as the timeout, since loading
                    // restores 808 when PROXYPORT is absent.
                    if (!String.IsNullOrWhiteSpace(txtProxyPort.Text) && !txtProxyPort.Text.Equals("808"))
                    {
                        newParams.Set("PROXYPORT", txtProxyPort.Text);
                    }
                    if (chbUseProxyAuth.IsChecked == true)
                    {
                        newParams.Set("PROXYUSERNAME", txtProxyUsername.Text);
                        newParams.Set("PROXYPASSWORD", Action.Encrypt(txtProxyPassword.Password));

                    }
                }
            }

            // The session name is stored through Action.SetSessionName rather than a direct key,
            // and read back with Action.GetSessionName.
            Action.SetSessionName(newParams, txtSession.Text);
        }

        /// <summary>
        /// Handler used to update the PropertyPane using the Action.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">Arguments for the event.</param>
        void CreateSessionEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // Local parameter to make coding easier.

            var currentParams = args.Parameters;

            // Missing keys fall back to the same values the save handler omits, so a step saved
            // with defaults reloads with the same selections.
            var httpProtocol = currentParams.GetEnum("PROTOCOL", HttpProtocol.Http);
            cmbHttpProtocol.SelectedIndex = httpProtocol == HttpProtocol.Http ? 0 : 1;

            txtServer.Text = currentParams.GetString("SERVER");
            txtUsername.Text = currentParams.GetString("USERNAME");
            if (currentParams.Has("PASSWORD")) txtPassword.Password = Decrypt(currentParams.GetString("PASSWORD"));

            txtDomainName.Text = currentParams.GetString("DOMAIN");
            cmbOrganizationName.Text = currentParams.GetString("ORGANIZATION");

            chbOffice365.IsChecked = currentParams.GetBoolean("Office365");

            chbAutoDiscover.IsChecked = currentParams.GetBoolean("AUTODISCOVER");
            txtDiscoveryUri.Text = currentParams.GetString("DISCOVERYURI");
            txtOrganizationUri.Text = currentParams.GetString("ORGANIZATIONURI");
            txtHomeRealmUri.Text = currentParams.GetString("HOMEREALMURI");
            cmbAuthType.Text = currentParams.GetString("AUTHTYPE", "LiveId");



            txtTimeout.Text = currentParams.GetString("TIMOUT", "120");


            // The port is loaded whatever the proxy type, so it shows 808 even when no proxy is
            // chosen.
            txtProxyPort.Text = currentParams.GetString("PROXYPORT", "808");

            // The items are No Proxy, Internet Explorer Settings (the process's default) and Manual
            // Settings, mapped by meaning onto ProxyType's None, Default and Http.
            var proxyType = currentParams.GetEnum("PROXYTYPE", ProxyType.None);
            cmbProxyType.SelectedIndex = proxyType == ProxyType.None ? 0 : proxyType == ProxyType.Default ? 1 : 2;
            if (proxyType == ProxyType.Http)
            {
                txtProxyServer.Text = currentParams.GetString("PROXYSERVER");
                // Proxy authentication is shown as on only when both the username and the password
                // keys are present.
                if (currentParams.Has("PROXYUSERNAME") && currentParams.Has("PROXYPASSWORD"))
                {
                    chbUseProxyAuth.IsChecked = true;
                    txtProxyUsername.Text = currentParams.GetString("PROXYUSERNAME");
                    if (currentParams.Has("PROXYPASSWORD"))
                    {
                        txtProxyPassword.Password = Action.Decrypt(currentParams.GetString("PROXYPASSWORD"));
                    }
                }
            }

            txtSession.Text = Action.GetSessionName(args.Parameters);

            // Expand Connection Expander.
            serverExpander.IsExpanded = true;
        }

        /// <summary>
        /// Validates only server, login and password, then contacts the server with the current
        /// entries and fills the discovery fields and organization list from the result.
        /// </summary>
        private void btnDiscover_Click(object sender, RoutedEventArgs e)
        {
            if (!Validate(txtServer, !String.IsNullOrEmpty(txtServer.Text), R.ErrorMissingServer))
                return;
            if (!Validate(txtUsername, !String.IsNullOrEmpty(txtUsername.Text), R.ErrorMissingUsername))
                return;
            if (!Validate(txtPassword, !String.IsNullOrEmpty(txtPassword.Password), R.ErrorMissingPassword))
                return;

            try
            {
                try
                {
                    // The wait cursor is set inside the outer try, so the finally block clears it
                    // whether discovery succeeds or throws.
                    Mouse.OverrideCursor = Cursors.Wait;
                    var serverConstruct = new ServerConstruct();


                    serverConstruct.Protocol = cmbHttpProtocol.SelectedIndex == 0 ? HttpProtocol.Http : HttpProtocol.Https;
                    serverConstruct.ServerAddress = txtServer.Text;
                    serverConstruct.Username = txtUsername.Text;
                    serverConstruct.Password = txtPassword.Password;
                    serverConstruct.Domain = txtDomainName.Text;
                    if (chbOffice365.IsChecked == true)
                        serverConstruct.IsOffice365 = true;
                    
                    // Auto discovery is forced on for this request, regardless of the Auto
                    // Discovery checkbox.
                    serverConstruct.AutoDiscover = true;
                    var timeout = 120;
                    // A timeout that does not parse falls back to 120: an empty box or "abc" gives
                    // 120, while "45" gives 45.
                    if (!int.TryParse(txtTimeout.Text, out timeout))
                        timeout = 120;
                    serverConstruct.Timeout = timeout;

                    DiscoverCrmConstruct dscr = null;
                    // The client is disposed right after Discover returns; only the returned
                    // DiscoverCrmConstruct is used afterwards.
                    using (var serviceProvider = new DynamicsCrmClient(serverConstruct))
                    {
                        dscr = serviceProvider.Discover();
                    }
                    if (dscr != null)
                    {
                        txtDiscoveryUri.Text = dscr.DiscoveryUri;
                        txtHomeRealmUri.Text = dscr.HomeRealmUri;
                        cmbAuthType.Text = dscr.EndpointType;

                        // The dictionary maps organization names to their URIs and is kept for
                        // cmbOrganizationName_SelectionChanged.
                        OrganizationNames = dscr.OrganizationNames;
                        cmbOrganizationName.ItemsSource = OrganizationNames.Keys;

                        // The loop takes only the first key and breaks, showing that organization
                        // and its URI; with no organizations the previous text stays.
                        foreach (var on in OrganizationNames.Keys)
                        {
                            cmbOrganizationName.Text = on;
                            var orguri = string.Empty;
                            OrganizationNames.TryGetValue(on, out orguri);
                            txtOrganizationUri.Text = orguri;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    var message = string.Empty;
                    if (!String.IsNullOrEmpty(ex.Message))
                        message = ex.Message.ToLower();
                    else
                        message = string.Empty;


                    // A non-empty inner exception message replaces the outer one, so the box shows
                    // the inner message, lowercased.
                    if (ex.InnerException != null)
                    {
                        if (!String.IsNullOrEmpty(ex.InnerException.Message))
                            message = ex.InnerException.Message.ToLower();
                    }
                    MessageBox.Show(message);
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

        }

        /// <summary>
        /// Filled by btnDiscover_Click and read by the selection handler below to look up
        /// organization URIs.
        /// </summary>
        public Dictionary<string, string> OrganizationNames;
        private void cmbOrganizationName_SelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A negative index means no item is selected, so the URI box is left as it is.
            if (cmbOrganizationName.SelectedIndex < 0)
            {
                return;
            }
            if (cmbOrganizationName.SelectedItem != null)
            {


                var orgUri = string.Empty;
                // If the name is not in the dictionary, TryGetValue sets orgUri to null and the
                // URI box is cleared.
                OrganizationNames.TryGetValue(cmbOrganizationName.SelectedItem.ToString(), out orgUri);

                txtOrganizationUri.Text = orgUri;
            }
        }
    }
}
