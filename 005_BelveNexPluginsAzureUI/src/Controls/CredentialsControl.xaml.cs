/*
 * Connects a credentials panel to an AmlParam. Load fills the controls from stored keys, Save
 * writes them back, Validate checks required fields, and GetAzureStorgeConfigConstruct builds a
 * protocol, timeout and proxy configuration from the live controls. The provider combo box drives
 * every method: the Azure branch handles account, access key, endpoints, timeout and proxy, while
 * the other branch only records the provider and a session name. Secrets pass through the
 * containing ActivityPropertyPane's Encrypt and Decrypt, and that pane is found lazily by walking
 * up the logical tree unless InitBrowserMode supplies it first. Save leaves out values equal to
 * the defaults Load falls back to, so a setting left at its default stays absent from the stored
 * parameters.
 */
namespace BelveNex.Plugins.Azure.UI.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using BelveNex.Plugins.Azure.Actions;
    using BelveNex.Plugins.Azure.Constructs;
    using BelveNex.Plugins.UI.WPF;
    using BelveNex.Resources.Plugins.Azure;

    using Belvenex.Plugins.AzureStorage.Constructs;

    /// <summary>
    /// Interaction logic for CredentialsControl.xaml
    /// </summary>
    public partial class CredentialsControl
    {
        #region Constants and Fields

        /// <summary>
        /// Identifies the <see cref="ShowProvider"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowProviderProperty = DependencyProperty.Register(
            "ShowProvider", 
            typeof(bool), 
            typeof(CredentialsControl), 
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Identifies the <see cref="BrowserMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BrowserModeProperty = DependencyProperty.Register(
            "BrowserMode", 
            typeof(bool), 
            typeof(CredentialsControl), 
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// The m container.
        /// </summary>
        private ActivityPropertyPane mContainer;

        #endregion

        #region Properties

        /// <summary>
        /// Gets Editor.
        /// </summary>
        private ActivityPropertyPane Editor
        {
            get
            {
                // Returns the cached pane when InitBrowserMode or an earlier lookup has set it;
                // otherwise it climbs the logical tree from Parent.
                if (this.mContainer != null)
                {
                    return this.mContainer;
                }

                // walk up the tree to find THE daddy
                var p = this.Parent;
                // The loop stops at the first ancestor that is a pane, so the nearest enclosing
                // pane wins. If none is found, mContainer stays null and the next access walks the
                // tree again.
                while (p != null && !(p is ActivityPropertyPane))
                {
                    p = LogicalTreeHelper.GetParent(p);
                }

                // p can also be null if not found
                return this.mContainer = p as ActivityPropertyPane;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ShowProvider.
        /// </summary>
        public bool ShowProvider
        {
            get
            {
                return (bool)this.GetValue(ShowProviderProperty);
            }

            set
            {
                this.SetValue(ShowProviderProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether BrowserMode.
        /// </summary>
        public bool BrowserMode
        {
            // Defaults to false. When true, Save writes NAME and NOTES and Validate requires a
            // name.
            get
            {
                return (bool)this.GetValue(BrowserModeProperty);
            }

            set
            {
                this.SetValue(BrowserModeProperty, value);
            }
        }

        #endregion

        #region Constructors and Destructors

        public CredentialsControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The load.
        /// </summary>
        /// <param name="p">
        /// The p.
        /// </param>
        public void Load(AmlParam p)
        {
            // The enum value is used directly as the combo box index, so Provider's ordinals must
            // follow the item order Azure (Custom), BelveNex (Session_Based). A missing key gives
            // Custom, which is index 0.
            var provider = p.GetEnum("PROVIDER", Provider.Custom);
            this.cmbProvider.SelectedIndex = (int)provider;
            // HTTP is item 0 and HTTPS item 1, the reverse of HttpProtocol's order, so the items
            // are mapped by meaning. A missing PROTOCOL key means HTTP, which matches Save omitting
            // the key for HTTP.
            var protocol = p.GetEnum("PROTOCOL", HttpProtocol.Http);
            this.cmbHttpProtocol.SelectedIndex = protocol == HttpProtocol.Http ? 0 : 1;

            // Session name, timeout and proxy port are filled for either provider. "90" and "808"
            // are the values Save compares against before writing, so an omitted key reads back as
            // the same value.
            this.cmbSession.Text = this.Editor.Action.GetSessionName(p);
            this.txtTimeout.Text = p.GetString("TIMOUT", "90");
            this.txtProxyPort.Text = p.GetString("PROXYPORT", "808");

            // Account, secret, endpoint and proxy fields are filled only for Azure; for the other
            // provider these controls keep whatever they already held.
            if (provider == Provider.Custom)
            {
                this.txtName.Text = p.GetString("NAME");
                this.txtNotes.Text = p.GetString("NOTES");
                this.txtAccountName.Text = p.GetString("ACCOUNTNAME");
                // The access key is stored encrypted, so it is decrypted through the pane before
                // it reaches the password box. Without the key, the box keeps its current content.
                if (p.Has("ACCESSKEY"))
                    this.txtAccessKeyID.Password = this.Editor.Decrypt(p.GetString("ACCESSKEY"));
                this
                    .txtBlobEndpoint
                    .Text = p.GetString("BLOBENDPOINT");
                this
                    .txtQueueEndpoint
                    .Text = p.GetString("QUEUEENDPOINT");
                this
                    .txtTableEndpoint
                    .Text = p.GetString("TABLEENDPOINT");

                // PROXYTYPE maps onto the Default, None and Manual (Http) items by ordinal. Server and
                // credentials are read only for Manual, because Save writes them only then.
                var proxy = p.GetEnum("PROXYTYPE", ProxyType.Default);
                this.cmbProxyType.SelectedIndex = (int)proxy;
                if (proxy == ProxyType.Http)
                {
                    this.txtProxyServer.Text = p.GetString("PROXYSERVER");
                    // Authentication is shown as on only when both username and password keys
                    // exist. This mirrors Save, which writes the pair together when the check box
                    // is ticked.
                    if (p.Has("PROXYUSERNAME") && p.Has("PROXYPASSWORD"))
                    {
                        this.chbUseProxyAuth.IsChecked = true;
                        this.txtProxyUsername.Text = p.GetString("PROXYUSERNAME");

                        if (p.Has("PROXYPASSWORD"))
                        {
                            this.txtProxyPassword.Password = this.Editor.Decrypt(p.GetString("PROXYPASSWORD"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The save.
        /// </summary>
        /// <param name="p">
        /// The p.
        /// </param>
        public void Save(AmlParam p)
        {
            // The selected index is cast back to Provider, relying on the same item order Load
            // uses.
            var provider = (Provider)this.cmbProvider.SelectedIndex;
            if (provider == Provider.Custom)
            {
                // Name and notes are stored only in browser mode, and empty notes are left out.
                if (this.BrowserMode)
                {
                    p.Set("NAME", this.txtName.Text);
                    if (!string.IsNullOrEmpty(this.txtNotes.Text))
                    {
                        p.Set("NOTES", this.txtNotes.Text);
                    }
                }

                // Only HTTPS is written, because HTTP is what Load assumes: index 1 stores
                // PROTOCOL, while index 0 stores nothing.
                var protocol = this.cmbHttpProtocol.SelectedIndex == 0 ? HttpProtocol.Http : HttpProtocol.Https;
                if (protocol != HttpProtocol.Http)
                {
                    p.Set("PROTOCOL", protocol);
                }

                // Account name and access key are always written for Azure. The key passes through
                // the pane's Encrypt, and Load reverses it with Decrypt.
                p.Set("ACCOUNTNAME", this.txtAccountName.Text);
                p.Set("ACCESSKEY", this.Editor.Encrypt(this.txtAccessKeyID.Password));

                // Custom endpoints are optional and are written only when non-empty.
                if (!string.IsNullOrEmpty(this.txtBlobEndpoint.Text))
                    p.Set("BLOBENDPOINT", this.txtBlobEndpoint.Text);

                if (!string.IsNullOrEmpty(this.txtQueueEndpoint.Text))
                    p.Set("QUEUEENDPOINT", this.txtQueueEndpoint.Text);

                if (!string.IsNullOrEmpty(this.txtTableEndpoint.Text))
                    p.Set("TABLEENDPOINT", this.txtTableEndpoint.Text);


                // A timeout equal to "90" is skipped because Load falls back to "90". For example,
                // "120" is stored, while "90" or an empty box leaves TIMOUT absent.
                if (!string.IsNullOrEmpty(this.txtTimeout.Text) && !this.txtTimeout.Text.Equals("90", System.StringComparison.OrdinalIgnoreCase))
                {
                    p.Set("TIMOUT", this.txtTimeout.Text);
                }

                // The Default proxy type writes nothing. None stores only the type, and Manual
                // also stores the server, a non-default port and, optionally, credentials.
                var proxyType = (ProxyType)this.cmbProxyType.SelectedIndex;
                if (proxyType != ProxyType.Default)
                {
                    p.Set("PROXYTYPE", proxyType);
                    if (proxyType == ProxyType.Http)
                    {
                        p.Set("PROXYSERVER", this.txtProxyServer.Text);
                        // Port "808" matches the Load default and is omitted; whitespace-only text
                        // is omitted too.
                        if (!string.IsNullOrWhiteSpace(this.txtProxyPort.Text) && !this.txtProxyPort.Text.Equals("808"))
                        {
                            p.Set("PROXYPORT", this.txtProxyPort.Text);
                        }

                        if (this.chbUseProxyAuth.IsChecked == true)
                        {
                            p.Set("PROXYUSERNAME", this.txtProxyUsername.Text);
                            // Only the proxy password is encrypted; the username is stored as
                            // typed.
                            p.Set("PROXYPASSWORD", this.Editor.Encrypt(this.txtProxyPassword.Password));
                        }
                    }
                }
            }
            else
            {
                // For BelveNex only the provider and session name are stored, and the Azure fields
                // are not written even if filled. Writing PROVIDER here is what makes Load select
                // BelveNex later, since Azure is the default.
                p.Set("PROVIDER", Provider.Session_Based);
                this.Editor.Action.SetSessionName(p, this.cmbSession.Text);
            }
        }

        /// <summary>
        /// The validate.
        /// </summary>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public bool Validate()
        {
            // Checks run in display order and stop at the first failure. Each passes the control,
            // whether it is filled and a message to Editor.Validate, so only the first missing
            // field is reported.
            var provider = (Provider)this.cmbProvider.SelectedIndex;
            int number;

            if (provider == Provider.Custom)
            {
                if (this.BrowserMode)
                {
                    if (
                        !this.Editor.Validate(
                            this.txtName, 
                            !string.IsNullOrEmpty(this.txtName.Text), 
                            R.ErrorMissingName))
                    {
                        return false;
                    }
                }

                // Account name, access key and timeout are required for Azure. In browser mode the
                // configuration is built from the boxes, so the timeout and port must be numbers there;
                // elsewhere they may be expressions, so only presence is checked.
                if (!this.Editor.Validate(this.txtAccountName, !string.IsNullOrEmpty(this.txtAccountName.Text), R.ErrorAzureStorageMissingAccountName))
                {
                    return false;
                }

                if (!this.Editor.Validate(this.txtAccessKeyID, !string.IsNullOrEmpty(this.txtAccessKeyID.Password), R.ErrorAzureStorageMissingAccessKey))
                {
                    return false;
                }

                if (!this.Editor.Validate(this.txtTimeout, !string.IsNullOrEmpty(this.txtTimeout.Text) && (!this.BrowserMode || int.TryParse(this.txtTimeout.Text, out number)), R.ErrorMissingTimeout))
                {
                    return false;
                }

                // Index 2 is the Manual item in the proxy combo box. Only then are server and port
                // required, and credentials are required only when the auth box is ticked.
                if (this.cmbProxyType.SelectedIndex == 2)
                {
                    if (!this.Editor.Validate(this.txtProxyServer, !string.IsNullOrEmpty(this.txtProxyServer.Text), R.ErrorMissingProxyServer))
                    {
                        return false;
                    }

                    if (!this.Editor.Validate(this.txtProxyPort, !string.IsNullOrEmpty(this.txtProxyPort.Text) && (!this.BrowserMode || int.TryParse(this.txtProxyPort.Text, out number)), R.ErrorMissingProxyPort))
                    {
                        return false;
                    }

                    if (this.chbUseProxyAuth.IsChecked == true)
                    {
                        if (!this.Editor.Validate(this.txtProxyUsername, !string.IsNullOrEmpty(this.txtProxyUsername.Text), R.ErrorMissingProxyUsername))
                        {
                            return false;
                        }

                        if (!this.Editor.Validate(this.txtProxyPassword, !string.IsNullOrEmpty(this.txtProxyPassword.Password), R.ErrorMissingProxyPassword))
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // BelveNex needs only a session name, taken from the editable combo box text, so a
                // typed name counts as well as a picked one.
                if (!this.Editor.Validate(this.cmbSession, !string.IsNullOrEmpty(this.cmbSession.Text), R.ErrorMissingSession))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The hide expression icon.
        /// </summary>
        private void HideExpressionIcon()
        {
            // Turns off the expression builder on the plain text fields listed here.
            this.txtName.IsExpressionBuilderEnabled = false;
            this.txtNotes.IsExpressionBuilderEnabled = false;
            this.txtAccountName.IsExpressionBuilderEnabled = false;
            this.txtTimeout.IsExpressionBuilderEnabled = false;
            this.txtBlobEndpoint.IsExpressionBuilderEnabled = false;
            this.txtQueueEndpoint.IsExpressionBuilderEnabled = false;
            this.txtTableEndpoint.IsExpressionBuilderEnabled = false;
            this.txtTimeout.IsExpressionBuilderEnabled = false;
        }

        /// <summary>
        /// The init browser mode.
        /// </summary>
        /// <param name="activityPropertyPane">
        /// The activity property pane.
        /// </param>
        public void InitBrowserMode(ActivityPropertyPane activityPropertyPane)
        {
            // Setting mContainer first means Editor returns this pane without walking the logical
            // tree, so Load, Save and Validate can reach it even when the control is not hosted
            // under a pane.
            this.mContainer = activityPropertyPane;
            this.serverExpander.IsExpanded = true;
            this.HideExpressionIcon();
        }

        public AzureStorgeConfigConstruct GetAzureStorgeConfigConstruct()
        {
            // Builds a runtime configuration from the live controls rather than from stored
            // parameters, so the proxy password here is the text from the box, not the encrypted
            // form Save writes.
            var config = new AzureStorgeConfigConstruct();
            config.Protocol = this.cmbHttpProtocol.SelectedIndex == 0 ? HttpProtocol.Http : HttpProtocol.Https;
            // Convert.ToInt32 throws FormatException for non-numeric text and OverflowException
            // beyond the Int32 range; for example, "90" gives 90.
            config.Timeout = Convert.ToInt32(this.txtTimeout.Text);

            var proxy = new ProxyConstruct();
            proxy.Type = (ProxyType)cmbProxyType.SelectedIndex;
            // Server, port and credentials are copied only for Manual. Username and password are
            // taken from the boxes only when the auth check box is ticked, and the port text
            // is parsed like the timeout.
            if (proxy.Type == ProxyType.Http)
            {
                proxy.Server = txtProxyServer.Text;
                proxy.Port = Convert.ToInt32(txtProxyPort.Text);
                if (this.chbUseProxyAuth.IsChecked == true)
                {
                    proxy.Username = txtProxyUsername.Text;
                    proxy.Password = txtProxyPassword.Password;
                }
            }
            config.Proxy = proxy;

            return config;
        }
        #endregion
    }
}
