/*
 * Exposes a core ibr30br object as a Windows Forms Component: most properties and methods forward
 * to obj, and core ibr30b6 errors are rethrown as InSPSplistException. The constructor seeds obj
 * with the values its setters take, then settles licensing by one of three paths; rtk_pass records
 * whether a runtime key was applied, and each public method applies it lazily before using obj.
 * obj receives this at construction and calls back into the explicit ibr30bo and ibr30bb members,
 * which raise the three events and marshal them through InvokeThrough when it is set. Handlers
 * receive values through the event-args classes, and only Accept flows back.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.InSP {
    #region Bolt event classes

    #region ErrorEventArgs

    /// <summary>
    /// Carries an error code and text from the error callback to OnError handlers; the fields are
    /// internal protected, so the component (or a subclass) fills them before raising the event
    /// while handlers only see read-only properties.
    /// </summary>
    public class SplistErrorEventArgs : EventArgs {
        internal protected int _ErrorCode = 0;
        public int ErrorCode {
            get { return _ErrorCode; }
        }

        internal protected string _Description = null;
        public string Description {
            get { return _Description; }
        }

    }

    #endregion

    #region SSLServerAuthenticationEventArgs

    /// <summary>
    /// Event data for OnSSLServerAuthentication. The certificate fields are read-only to handlers;
    /// Accept is the one writable value, and the callback copies it back into the caller's accept
    /// array after the handler runs.
    /// </summary>
    public class SplistSSLServerAuthenticationEventArgs : EventArgs {
        internal protected byte[] _CertEncodedB = null;
        public byte[] CertEncodedB {
            get { return _CertEncodedB; }
        }

        /// <summary>
        /// Computed on every read by passing CertEncodedB to ibr30d.a; nothing is cached, and a
        /// null CertEncodedB goes straight into that call.
        /// </summary>
        public string CertEncoded {
            get { return ibr30d.a(CertEncodedB); }
        }

        internal protected string _CertSubject = null;
        public string CertSubject {
            get { return _CertSubject; }
        }

        internal protected string _CertIssuer = null;
        public string CertIssuer {
            get { return _CertIssuer; }
        }

        internal protected string _Status = null;
        public string Status {
            get { return _Status; }
        }

        internal protected bool _Accept = false;
        public bool Accept {
            get { return _Accept; }
            set { _Accept = value; }
        }

    }

    #endregion

    #region SSLStatusEventArgs

    /// <summary>
    /// Carries one progress message to OnSSLStatus; handlers cannot change it and nothing is
    /// returned to the caller.
    /// </summary>
    public class SplistSSLStatusEventArgs : EventArgs {
        internal protected string _Message = null;
        public string Message {
            get { return _Message; }
        }

    }

    #endregion

    #endregion

    #region Component

    /// <summary>
    /// LicenseProviderAttribute routes LicenseManager.Validate(typeof(Splist), ...) to
    /// SplistExtraValues.GetLicense. The explicit ibr30bb.de and ibr30bb.dd members compile only
    /// because ibr30bo brings ibr30bb into the class's interfaces.
    /// </summary>
    [DefaultEvent("OnSSLStatus")]
    [LicenseProviderAttribute(typeof(SplistExtraValues))]
    public class Splist : Component, nsoftware.core.ibr30bo {
        /// <summary>
        /// Core object behind the component, created in the constructor with this passed for both
        /// arguments; property accessors and public methods read and write their state through it.
        /// </summary>
        internal nsoftware.core.ibr30br obj;
        public delegate void OnErrorHandler(object sender, SplistErrorEventArgs e);
        public delegate void OnSSLServerAuthenticationHandler(object sender, SplistSSLServerAuthenticationEventArgs e);
        public delegate void OnSSLStatusHandler(object sender, SplistSSLStatusEventArgs e);
        /// <summary>
        /// Runtime license key. It is set by the key-taking constructor or the RuntimeLicense
        /// setter (which SplistExtraValues.GetLicense also uses), or filled lazily by the
        /// RuntimeLicense getter; the lazy license step in the public methods passes it, possibly
        /// null, to ibr30gi.a.
        /// </summary>
        private string rtk;

        /// <summary>
        /// Passed to LicenseManager.LockContext and UnlockContext, so while the temporary context
        /// is installed only code holding this object can change LicenseManager.CurrentContext.
        /// </summary>
        private static readonly object licenseManagerLock = new object();

        /// <summary>
        /// License returned by LicenseManager.Validate on the default constructor path, held so
        /// MyDispose can release it.
        /// </summary>
        private License lob;

        /// <summary>
        /// Each shorter constructor forwards to the (container, rtk) constructor with null for what
        /// it omits, so all instances go through one initialization and licensing path.
        /// </summary>
        public Splist() : this((IContainer) null, (string) null) {
        }

        public Splist(string rtk) : this((IContainer) null, rtk) {
        }

        public Splist(IContainer container) : this(container, (string) null) {
        }
        /// <summary>
        /// True once a key has been applied or licensing was skipped. While false, the next public
        /// method calls ibr30gi.a(14, typeof(Splist), rtk) before touching obj and then sets it, so
        /// that call is made at most once per instance from the methods.
        /// </summary>
        private bool rtk_pass = false;

        /// <summary>
        /// Adding the component to the container first means the container disposes it along with
        /// its other members.
        /// </summary>
        public Splist(IContainer container, string rtk) {
            if (container != null)
                container.Add(this);

            // These calls replay property setters with starting values: l(4) is the AuthScheme
            // setter call, c0(true) ShowEncodings, l("") Password, an(60) Timeout, j("") URL and
            // k("") User. An ibr30b6 from any of them is swallowed, and the calls after it are
            // skipped.
            try {
                obj = new nsoftware.core.ibr30br(this, this);
                obj.l(4);
                obj.c0(true);
                obj.l("");
                obj.an(60);
                obj.j("");
                obj.k("");
            } catch (nsoftware.core.ibr30b6 e) {
            }

            // When ibr30hn.a() returns true, all license handling is skipped, and rtk_pass is set
            // so the public methods skip their license step too.
            if (ibr30hn.a()) {
                this.rtk_pass = true;
                return;
            }

            // A non-empty key is stored and applied at once. Example: new Splist("k") calls
            // ibr30gi.a(14, typeof(Splist), "k") and sets rtk_pass; new Splist("") and new
            // Splist() fall through to the LicenseManager branches.
            if (rtk != null && !rtk.Equals("")) {
                this.rtk = rtk;
                ibr30gi.a(14, typeof(Splist), rtk);
                this.rtk_pass = true;
            } else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
                lock (typeof(System.ComponentModel.LicenseManager)) {
                    LicenseContext oldContext = LicenseManager.CurrentContext;
                    try {
                        LicenseManager.CurrentContext = new ibr30fb();
                        LicenseManager.LockContext(licenseManagerLock);
                        LicenseManager.Validate(typeof(Splist), this);
                    } catch (Exception exception) {
                    } finally {
                        LicenseManager.UnlockContext(licenseManagerLock);
                        LicenseManager.CurrentContext = oldContext;
                    }
                }
            } else {
                // Validate consults SplistExtraValues.GetLicense and throws LicenseException if it
                // returns null, which it does only for a null context. rtk_pass stays false, so a
                // key that GetLicense pushed into RuntimeLicense is applied on the first public
                // method call.
                lob = LicenseManager.Validate(typeof(Splist), this);
            }
        }


        /// <summary>
        /// Releases the License first and nulls lob so a repeated call skips it, then disposes obj;
        /// obj itself is left assigned.
        /// </summary>
        private void MyDispose() {
            if (lob != null) {
                lob.Dispose();
                lob = null;
            }
            if (obj != null)
                obj.Dispose();
        }

        /// <summary>
        /// The getter returns a cached non-empty key; otherwise it calls ibr30gi.a(14,
        /// typeof(Splist), ref status), caches the result, ignores any exception and maps null to
        /// "". The setter ignores null and "", stores anything else, and treats "-" as a clear: "-"
        /// is stored first, then replaced by null, so the next get fetches a key again.
        /// </summary>
        [DefaultValue("")]
        [Browsable(false)]
        [Category("SPList")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Runtime license key (derived automatically from the development license).")]
        public string RuntimeLicense {
            get {
                if (rtk != null && rtk.Length > 0)
                    return rtk;

                try {
                    int status = 0;
                    rtk = ibr30gi.a(14, typeof(Splist), ref status);
                } catch (Exception exception) {
                }

                return rtk == null ? "" : rtk;
            }
            set {
                if (value != null && value.Length > 0)
                    rtk = value;
                if (value == "-")
                    rtk = null;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// MyDispose runs inside try so that base.Dispose, which removes the component from its
        /// container, still runs if releasing the license or obj throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                MyDispose();
            } finally {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// The getter returns a fixed build string and the setter discards its value, so the
        /// property only serves the designer, which opens AboutSplistTypeEditor on it.
        /// </summary>
        [Editor(typeof(AboutSplistTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue("SharePoint Integrator V3 - www.nsoftware.com")]
        [ParenthesizePropertyName(true)]
        [Description("Information about the component. Click to visit the product web page.")]
        public string About {
            get {
                return "SharePoint Integrator V3 [Build 4330]";
            }
            set {
            }
        }

        #endregion

        #region Events

        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;

        [Description("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

        [Description("Shows the progress of the secure connection.")]
        public event OnSSLStatusHandler OnSSLStatus;

        #endregion

        #region InvokeThrough

        /// <summary>
        /// Control used to marshal event handlers onto its thread; when null, handlers run on
        /// whatever thread made the callback.
        /// </summary>
        Control invoker;

        [Browsable(true)]
        [DefaultValue(null)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        public Control InvokeThrough
        {
            get { return invoker; }
            set { invoker = value; }
        }

        #endregion

        #region SyncRoot

        /// <summary>
        /// Reads obj.c5() and writes through obj cast to ibr30hn, calling f with the new value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        public object SyncRoot
        {
            get { return obj.c5(); }
            set { ((nsoftware.core.ibr30hn) obj).f(value);
            }
        }

        #endregion

        /// <summary>
        /// Raises OnError for an error reported through ibr30bo; when no handler is attached
        /// nothing happens.
        /// </summary>
        void nsoftware.core.ibr30bo.b(int errorCode, string description) {
            if (OnError != null) {
                SplistErrorEventArgs e = new SplistErrorEventArgs();
                e._ErrorCode = errorCode;
                e._Description = description;
                try
                {
                    // Marshalled path: the handler is queued with BeginInvoke and this thread
                    // waits, calling ibr30f6.a(this, 10) between IsCompleted checks, then
                    // EndInvoke. lock(this) lets only one marshalled event per component wait at a
                    // time; without InvokeThrough, or on the control's own thread, the handler is
                    // called directly.
                    if (invoker != null && invoker.InvokeRequired)
                    {
                        IAsyncResult result;
                        lock (this)
                        {
                            result = invoker.BeginInvoke(OnError, new object[2] { this, e });

                            while (!result.IsCompleted)
                                ibr30f6.a(this, 10);

                            invoker.EndInvoke(result);
                        }
                    }
                    else OnError(this, e);
                } catch (Exception ex) {
                    // A handler exception becomes an ibr30b6 with code -1 and the text "External
                    // application error: " plus its message, handed to obj through ibr30hn.d.
                    // OnError is not raised again here, since the handler that failed is OnError
                    // itself.
                    ibr30b6 cbe = new ibr30b6(ex, -1, "External application error: " + ex.Message);
                    ((nsoftware.core.ibr30hn) this.obj).d(cbe);
                }
                }
        }

        /// <summary>
        /// Raises OnSSLServerAuthentication. accept is a one-element array so the handler's
        /// decision can travel back: accept[0] seeds e.Accept, and e.Accept is written back
        /// afterwards. Example: accept[0] false, handler sets Accept = true, caller then reads
        /// true. With no handler attached, accept[0] keeps its value.
        /// </summary>
        void ibr30bb.de(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            if (OnSSLServerAuthentication != null) {
                SplistSSLServerAuthenticationEventArgs e = new SplistSSLServerAuthenticationEventArgs();
                e._CertEncodedB = certEncoded;
                e._CertSubject = certSubject;
                e._CertIssuer = certIssuer;
                e._Status = status;
                e._Accept = accept[0];
                try {
                    if (invoker != null && invoker.InvokeRequired)
                    {
                        IAsyncResult result;
                        lock (this)
                        {
                            result = invoker.BeginInvoke(OnSSLServerAuthentication, new object[2] { this, e });

                            while (!result.IsCompleted)
                                ibr30f6.a(this, 10);

                            invoker.EndInvoke(result);
                        }
                    }
                    else OnSSLServerAuthentication(this, e);
                } catch (Exception ex) {
                    // A throwing handler is reported twice: OnError is raised directly on this
                    // thread, not through InvokeThrough, with the wrapped error's a() and b()
                    // values, and then the ibr30b6 goes to obj through ibr30hn.d.
                    ibr30b6 cbe = new ibr30b6(ex, -1, "External application error: " + ex.Message);
                    if (OnError != null) {
                       SplistErrorEventArgs errArgs = new SplistErrorEventArgs();
                        errArgs._ErrorCode = cbe.a();
                        errArgs._Description = cbe.b();
                        OnError(this, errArgs);
                    }
                    ((nsoftware.core.ibr30hn) this.obj).d(cbe);
                }
                // Placed after the try/catch, so when the catch completes normally an Accept value
                // set before the handler threw still reaches the caller.
                accept[0] = e._Accept;
            }
            }

        /// <summary>
        /// Forwards an SSL progress message to OnSSLStatus using the same marshalling and error
        /// reporting as the certificate callback; no value flows back.
        /// </summary>
        void ibr30bb.dd(string message) {
            if (OnSSLStatus != null) {
                SplistSSLStatusEventArgs e = new SplistSSLStatusEventArgs();
                e._Message = message;
                try {
                    if (invoker != null && invoker.InvokeRequired)
                    {
                        IAsyncResult result;
                        lock (this)
                        {
                            result = invoker.BeginInvoke(OnSSLStatus, new object[2] { this, e });

                            while (!result.IsCompleted)
                                ibr30f6.a(this, 10);

                            invoker.EndInvoke(result);
                        }
                    }
                    else OnSSLStatus(this, e);
                } catch (Exception ex) {
                    ibr30b6 cbe = new ibr30b6(ex, -1, "External application error: " + ex.Message);
                    if (OnError != null) {
                        SplistErrorEventArgs errArgs = new SplistErrorEventArgs();
                        errArgs._ErrorCode = cbe.a();
                        errArgs._Description = cbe.b();
                        OnError(this, errArgs);
                    }
                    ((nsoftware.core.ibr30hn) this.obj).d(cbe);
                }
                }
            }

        /*
         * Methods
         */
        private static object GetHttpContextBase()
        {
            return null;
        }


        /// <summary>
        /// Wraps GetHttpContextBase so any exception it throws becomes null, which the constructor
        /// treats as having no request context.
        /// </summary>
        private static object GetHttpContext()
        {
            try
            {
                return GetHttpContextBase();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Each read wraps obj.ci() in a new Firewall, or returns null when obj has none. Assigning
        /// null passes null to obj through ibr30dq.a; ibr30b6 failures surface as
        /// InSPSplistException.
        /// </summary>
        [Category("SPList")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("A set of properties related to firewall access.")]
        public Firewall Firewall
        {
            get
            {
                nsoftware.core.ibr30d2 h = obj.ci();
                return h != null ? new Firewall(h) : null;
            }
            set
            {

                try
                {
                    ((nsoftware.core.ibr30dq)obj).a(value != null ? value.Unwrap() : null);
                }
                catch (nsoftware.core.ibr30b6 e)
                {
                    throw new InSPSplistException(e);
                }
            }
        }
        /// <summary>
        /// Designer hook: Firewall is written into generated code only when the getter yields one;
        /// each check builds a wrapper just to test it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeFirewall()
        {
            return (this.Firewall != null);
        }

        /// <summary>
        /// Each read builds a new SPPropertyList over obj.i4(), so callers holding an older
        /// instance and a newer one see the same underlying data through separate wrappers.
        /// </summary>
        [Category("SPList")]
        [Description("A collection of list columns.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SPPropertyList ListColumns { 
            get
            {
                return new SPPropertyList(obj.i4(), false);
            }
        }
        /// <summary>
        /// As with ListColumns, every read builds a fresh SPItemList over obj.c().
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("A collection of list items.")]
        [Category("SPList")]
        public SPItemList ListItems { 
            get
            {
                return new SPItemList(obj.c(), false);
            }
        }

        /// <summary>
        /// Hidden from designer serialization and read-only in the property grid; the value comes
        /// straight from obj.d().
        /// </summary>
        [Description("The list name.")]
        [Browsable(true)]
        [Category("SPList")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        public string ListName
        {
            get
            {
                return obj.d();
            }
        }

        [Browsable(true)]
        [Description("A collection of result properties.")]
        [Category("SPList")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public SPPropertyList ResultProperties { 
            get
            {
                return new SPPropertyList(obj.p0(), false);
            }
        }
        /// <summary>
        /// Same pattern as Firewall, except the setter calls obj.a directly where Firewall casts
        /// obj to ibr30dq first; with both setters named a, the compile-time type of the unwrapped
        /// value picks the overload.
        /// </summary>
        [Category("SPList")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("A set of properties related to proxy access.")]
        [Browsable(true)]
        public Proxy Proxy
        {
            get
            {
                nsoftware.core.ibr30c9 h = obj.a6();
                return h != null ? new Proxy(h) : null;
            }
            set
            {

                try
                {
                    obj.a(value != null ? value.Unwrap() : null);
                }
                catch (nsoftware.core.ibr30b6 e)
                {
                    throw new InSPSplistException(e);
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeProxy()
        {
            return (this.Proxy != null);
        }

        [Description("The reason for the last status.")]
        [Category("SPList")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [ReadOnly(true)]
        public string StatusCode
        {
            get
            {
                return obj.x0();
            }
        }

        /// <summary>
        /// The getter wraps obj.ce(); the setter goes through ibr30dq.a, the same member name the
        /// Firewall setter uses, so the unwrapped Certificate's type selects which overload runs.
        /// </summary>
        [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [Category("SPList")]
        [Browsable(true)]
        public Certificate SSLAcceptServerCert
        {
            get
            {
                nsoftware.core.ibr30f h = obj.ce();
                return h != null ? new Certificate(h) : null;
            }
            set
            {

                try
                {
                    ((nsoftware.core.ibr30dq)obj).a(value != null ? value.Unwrap() : null);
                }
                catch (nsoftware.core.ibr30b6 e)
                {
                    throw new InSPSplistException(e);
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert()
        {
            return (SSLAcceptServerCert != null);
        }

        /// <summary>
        /// Reads obj.ac() and writes obj.ad(value); URL's getter calls the parameterless obj.ad(),
        /// a different overload.
        /// </summary>
        [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("The certificate to be used during SSL negotiation.")]
        [Category("SPList")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Certificate SSLCert
        {
            get
            {
                nsoftware.core.ibr30f h = obj.ac();
                return h != null ? new Certificate(h) : null;
            }
            set
            {

                try
                {
                    obj.ad(value != null ? value.Unwrap() : null);
                }
                catch (nsoftware.core.ibr30b6 e)
                {
                    throw new InSPSplistException(e);
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert()
        {
            return (SSLCert != null);
        }

        /// <summary>
        /// Read-only view of obj.cm(), wrapped in a new Certificate on each read, or null when obj
        /// has none.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("SPList")]
        [Description("The server certificate for the last established connection.")]
        [ReadOnly(true)]
        public Certificate SSLServerCert
        {
            get
            {
                nsoftware.core.ibr30f h = obj.cm();
                return h != null ? new Certificate(h) : null;
            }
        }
        /// <summary>
        /// Returns false in every case, so the designer never writes the read-only server
        /// certificate into generated code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert()
        {
            return false;
        }

        /// <summary>
        /// Casts obj.a4() to SplistAuthSchemes; the setter passes the enum's integer to obj.l(int),
        /// the overload the constructor calls with 4.
        /// </summary>
        [DefaultValue(SplistAuthSchemes.authNtlm)]
        [Description("The authentication scheme to be used while authenticating with the server.")]
        [Category("SPList")]
        [Browsable(true)]
        public SplistAuthSchemes AuthScheme
        {
            get
            {
                return (SplistAuthSchemes) obj.a4();
            }
            set
            {
                try
                {
                    obj.l((int)value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSplistException(e);
                }
            }
        }

        [Category("SPList")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("List view was elided by configuration settings.")]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ElidedList
        {
            get
            {
                return obj.a5();
            }
        }
        [Description("The current status of the component.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Category("SPList")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool Idle
        {
            get
            {
                return obj.a7();
            }
        }

        /// <summary>
        /// obj.l(string) here is a different overload from the AuthScheme setter's obj.l(int); the
        /// constructor starts it empty with l("").
        /// </summary>
        [Browsable(true)]
        [Description("The password to use for authentication.")]
        [Category("SPList")]
        [DefaultValue("")]
        public string Password
        {
            get
            {
                return obj.z();
            }
            set
            {
                try
                {
                    obj.l(value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSplistException(e);
                }
            }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Whether or not to include encodings in property grid.")]
        [Category("SPList")]
        public bool ShowEncodings
        {
            get
            {
                return obj.e0();
            }
            set
            {
                try
                {
                    obj.c0(value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSplistException(e);
                }
            }
        }

        /// <summary>
        /// Stored in obj as an int, read by obj.j0() and written by obj.g0(); the constructor does
        /// not set it, so it starts at whatever obj holds.
        /// </summary>
        [Description("The SharePoint version.")]
        [DefaultValue(SplistSharePointVersions.spvWSS2007)]
        [Category("SPList")]
        [Browsable(true)]
        public SplistSharePointVersions SharePointVersion
        {
            get
            {
                return (SplistSharePointVersions) obj.j0();
            }
            set
            {
                try
                {
                    obj.g0((int)value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSplistException(e);
                }
            }
        }
        /// <summary>
        /// The constructor sets 60 through the same obj.an call, matching the DefaultValue.
        /// </summary>
        [Category("SPList")]
        [Browsable(true)]
        [Description("A timeout for the component.")]
        [DefaultValue(60)]
        public int Timeout
        {
            get
            {
                return obj.cv();
            }
            set
            {
                try
                {
                    obj.an(value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSplistException(e);
                }
            }
        }
        [DefaultValue("")]
        [Category("SPList")]
        [Description("The base URL for the site.")]
        [Browsable(true)]
        public string URL
        {
            get
            {
                return obj.ad();
            }
            set
            {
                try
                {
                    obj.j(value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSplistException(e);
                }
            }
        }


        [Description("The user account to use for authentication.")]
        [Browsable(true)]
        [Category("SPList")]
        [DefaultValue("")]
        public string User
        {
            get
            {
                return obj.v();
            }
            set
            {
                try
                {
                    obj.k(value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSplistException(e);
                }
            }
        }

        /*
         * Methods
         * 
         */
        public string Config(string configurationString) {
            // License step shared by the public methods: the first call on an instance whose key
            // was not yet applied passes rtk to ibr30gi.a(14, ...) and sets rtk_pass, so later
            // calls skip it.
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Splist), this.rtk);
                this.rtk_pass = true;
            }
            // "NodeID" is answered by ibr30h.a() without reaching obj; any other string, such as
            // "RowLimit=50", goes to obj.ax and its result is returned.
            if (configurationString == "NodeID") {
                return ibr30h.a();
            } else {
                try {
                    return obj.ax(configurationString);
                } catch (ibr30b6 ex) {
                    throw new InSPSplistException(ex);
                }
            }
        }

        /// <summary>
        /// After the license step, forwards to obj.cx(); an ibr30b6 is rethrown as
        /// InSPSplistException, as in the other methods.
        /// </summary>
        public void DoEvents() {
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Splist), this.rtk);
                this.rtk_pass = true;
            }
            try {
                obj.cx();
            } catch (ibr30b6 ex) {
                throw new InSPSplistException(ex);
            }
        }
        /// <summary>
        /// Returns obj.k0() after the license step.
        /// </summary>
        public string GetStatus() {
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Splist), this.rtk);
                this.rtk_pass = true;
            }
            try {
                return obj.k0();
            } catch (ibr30b6 ex) {
                throw new InSPSplistException(ex);
            }
        }
        /// <summary>
        /// Forwards to obj.aq() after the license step.
        /// </summary>
        public void Interrupt() {
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Splist), this.rtk);
                this.rtk_pass = true;
            }
            try {
                obj.aq();
            } catch (ibr30b6 ex) {
                throw new InSPSplistException(ex);
            }
        }
        /// <summary>
        /// Calls the parameterless obj.e() after the license step.
        /// </summary>
        public void Reset() {
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Splist), this.rtk);
                this.rtk_pass = true;
            }
            try {
                obj.e();
            } catch (ibr30b6 ex) {
                throw new InSPSplistException(ex);
            }
        }
        /// <summary>
        /// Passes resultIndex to obj.e1 as given; no range check is made here.
        /// </summary>
        public void ResultItem(int resultIndex) {
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Splist), this.rtk);
                this.rtk_pass = true;
            }
            try {
                obj.e1(resultIndex);
            } catch (ibr30b6 ex) {
                throw new InSPSplistException(ex);
            }
        }
        /// <summary>
        /// Makes three calls in order: obj.f(listName), then the same obj.ax call Config uses with
        /// "RowLimit=" and the count, then obj.g(). Example: Start("Tasks", 25) sends "RowLimit=25"
        /// before obj.g() runs. A failure stops the remaining calls and surfaces as
        /// InSPSplistException; settings already made stay in obj.
        /// </summary>
        public void Start(string listName, int itemCount) {
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Splist), this.rtk);
                this.rtk_pass = true;
            }
            try {
                obj.f(listName); obj.ax("RowLimit=" + itemCount); obj.g();
            } catch (ibr30b6 ex) {
                throw new InSPSplistException(ex);
            }
        }
    }

    #endregion
}
