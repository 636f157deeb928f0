/*
 * Exposes a core ibr30cv object as a Windows Forms Component that runs queries and reads back
 * paged results: most properties and methods forward to obj, and core ibr30b6 errors come back as
 * InSPSpsearchException. The constructor seeds obj through the same calls the setters make, then
 * settles licensing; rtk_pass marks whether the runtime key was applied, and each public method
 * applies it before its first use of obj. obj gets this at construction and calls back into the
 * explicit ibr30bo and ibr30bb members, which raise the three events, marshalled through
 * InvokeThrough when set.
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
    /// Error data for OnError; fields are internal, so only code in this assembly fills them, and
    /// handlers see read-only properties.
    /// </summary>
    public class SpsearchErrorEventArgs : EventArgs {
        internal int _ErrorCode = 0;
        public int ErrorCode {
            get { return _ErrorCode; }
        }

        internal string _Description = null;
        public string Description {
            get { return _Description; }
        }

    }

    #endregion

    #region SSLServerAuthenticationEventArgs

    /// <summary>
    /// Event data for OnSSLServerAuthentication; Accept is the only value a handler can change, and
    /// the callback returns it to the caller through its accept array.
    /// </summary>
    public class SpsearchSSLServerAuthenticationEventArgs : EventArgs {
        internal byte[] _CertEncodedB = null;
        public byte[] CertEncodedB {
            get { return _CertEncodedB; }
        }

        /// <summary>
        /// Derived on every read by passing CertEncodedB to ibr30d.a; no result is kept.
        /// </summary>
        public string CertEncoded {
            get { return ibr30d.a(CertEncodedB); }
        }

        internal string _CertSubject = null;
        public string CertSubject {
            get { return _CertSubject; }
        }

        internal string _CertIssuer = null;
        public string CertIssuer {
            get { return _CertIssuer; }
        }

        internal string _Status = null;
        public string Status {
            get { return _Status; }
        }

        internal bool _Accept = false;
        public bool Accept {
            get { return _Accept; }
            set { _Accept = value; }
        }

    }

    #endregion

    #region SSLStatusEventArgs

    /// <summary>
    /// Holds one progress message for OnSSLStatus; handlers cannot change it.
    /// </summary>
    public class SpsearchSSLStatusEventArgs : EventArgs {
        internal string _Message = null;
        public string Message {
            get { return _Message; }
        }

    }

    #endregion

    #endregion

    #region Component

    /// <summary>
    /// LicenseProviderAttribute makes LicenseManager.Validate(typeof(Spsearch), ...) call
    /// SpsearchExtraValues.GetLicense. The explicit ibr30bb members compile only because ibr30bo
    /// brings ibr30bb into the class's interfaces.
    /// </summary>
    [DefaultEvent("OnSSLStatus")]
    [LicenseProviderAttribute(typeof(SpsearchExtraValues))]
    public class Spsearch : Component, nsoftware.core.ibr30bo {
        /// <summary>
        /// Core object behind the component, built in the constructor with this for both arguments;
        /// property accessors and public methods go through it.
        /// </summary>
        internal nsoftware.core.ibr30cv obj;
        public delegate void OnErrorHandler(object sender, SpsearchErrorEventArgs e);
        public delegate void OnSSLServerAuthenticationHandler(object sender, SpsearchSSLServerAuthenticationEventArgs e);
        public delegate void OnSSLStatusHandler(object sender, SpsearchSSLStatusEventArgs e);
        /// <summary>
        /// Runtime license key, set by the key-taking constructor, by RuntimeLicense (which
        /// SpsearchExtraValues.GetLicense also sets) or lazily by the RuntimeLicense getter; the
        /// public methods' license step passes it to ibr30gi.a even when null.
        /// </summary>
        private string rtk;

        /// <summary>
        /// Shared by all instances and passed to LockContext/UnlockContext so that, while the
        /// temporary context is installed, only holders of this object can replace
        /// LicenseManager.CurrentContext.
        /// </summary>
        private static readonly object licenseManagerLock = new object();

        /// <summary>
        /// License from the default validation path, kept so MyDispose can release it.
        /// </summary>
        private License lob;

        /// <summary>
        /// The shorter constructors forward to the (container, rtk) constructor with null for the
        /// missing arguments, so every instance goes through one setup and licensing path.
        /// </summary>
        public Spsearch() : this((IContainer) null, (string) null) {
        }

        public Spsearch(string rtk) : this((IContainer) null, rtk) {
        }

        public Spsearch(IContainer container) : this(container, (string) null) {
        }
        /// <summary>
        /// False until a key is applied or licensing is skipped; while false, the next public
        /// method calls ibr30gi.a(14, typeof(Spsearch), rtk) and then sets it, so the methods make
        /// that call at most once per instance.
        /// </summary>
        private bool rtk_pass = false;

        /// <summary>
        /// Adding to the container first lets the container dispose this component along with its
        /// other members.
        /// </summary>
        public Spsearch(IContainer container, string rtk) {
            if (container != null)
                container.Add(this);

            // Overloads are picked by argument type: l(4) is the AuthScheme setter call, e(true)
            // EnableStemming, c(true) IgnoreNoise, l("") Password, f(10) RangeCount, d(1)
            // RangeStart, e(0) ResultIndex, b(0) SearchType, g(0) SharePointVersion, an(60)
            // Timeout, d(true) TrimDuplicates, j("") URL and k("") User. An ibr30b6 from any call
            // is swallowed and skips the calls after it.
            try {
                obj = new nsoftware.core.ibr30cv(this, this);
                obj.l(4);
                obj.e(true);
                obj.c(true);
                obj.l("");
                obj.f(10);
                obj.d(1);
                obj.e(0);
                obj.b(0);
                obj.g(0);
                obj.an(60);
                obj.d(true);
                obj.j("");
                obj.k("");
            } catch (nsoftware.core.ibr30b6 e) {
            }

            // When ibr30hn.a() returns true, licensing is skipped and rtk_pass is set, so the
            // public methods skip their license step as well.
            if (ibr30hn.a()) {
                this.rtk_pass = true;
                return;
            }

            // Only null is excluded here, so an empty key also takes this branch. Example: new
            // Spsearch("") stores "" and calls ibr30gi.a(14, typeof(Spsearch), ""), whereas new
            // Spsearch() goes on to the LicenseManager branches.
            if (rtk != null) {
                this.rtk = rtk;
                ibr30gi.a(14, typeof(Spsearch), rtk);
                this.rtk_pass = true;
            } else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
                lock (typeof(System.ComponentModel.LicenseManager)) {
                    LicenseContext oldContext = LicenseManager.CurrentContext;
                    try {
                        LicenseManager.CurrentContext = new ibr30fb();
                        LicenseManager.LockContext(licenseManagerLock);
                        LicenseManager.Validate(typeof(Spsearch), this);
                    } catch (Exception exception) {
                    } finally {
                        LicenseManager.UnlockContext(licenseManagerLock);
                        LicenseManager.CurrentContext = oldContext;
                    }
                }
            } else {
                // Validate calls SpsearchExtraValues.GetLicense and throws LicenseException when
                // it returns null, which happens only for a null context. Any key GetLicense
                // stored through RuntimeLicense is applied later, on the first public method call.
                lob = LicenseManager.Validate(typeof(Spsearch), this);
            }
        }


        /// <summary>
        /// Disposes the License and nulls lob so a second call skips it, then disposes obj, which
        /// stays assigned.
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
        /// Getter: a non-empty cached key is returned as is; otherwise ibr30gi.a(14,
        /// typeof(Spsearch), ref status) is asked on each read, exceptions are ignored, and null is
        /// returned as "". Setter: null and "" are ignored, other values are stored, and "-" ends
        /// as null, so the next read fetches a key again.
        /// </summary>
        [DefaultValue("")]
        [Browsable(false)]
        [Category("SPSearch")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Runtime license key (derived automatically from the development license).")]
        public string RuntimeLicense {
            get {
                if (rtk != null && rtk.Length > 0)
                    return rtk;

                try {
                    int status = 0;
                    rtk = ibr30gi.a(14, typeof(Spsearch), ref status);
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
        /// base.Dispose sits in finally so the component still leaves its container when MyDispose
        /// throws.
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
        /// Reads return a fixed build string and writes are discarded; the Editor attribute makes
        /// the designer open AboutSpsearchTypeEditor for it.
        /// </summary>
        [Editor(typeof(AboutSpsearchTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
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
        /// Control whose thread runs event handlers; null lets handlers run on the thread that made
        /// the callback.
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
        /// Reads obj.c5() and writes through obj cast to ibr30hn.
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
        /// Raises OnError for an error reported through ibr30bo; nothing happens when no handler is
        /// attached.
        /// </summary>
        void nsoftware.core.ibr30bo.b(int errorCode, string description) {
            if (OnError != null) {
                SpsearchErrorEventArgs e = new SpsearchErrorEventArgs();
                e._ErrorCode = errorCode;
                e._Description = description;
                try
                {
                    // Off the control's thread, the handler is posted with BeginInvoke and this
                    // thread waits, calling ibr30f6.a(this, 10) until IsCompleted, then calls
                    // EndInvoke. lock(this) means a second marshalled event from another thread
                    // waits until the first finishes.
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
                    // Handler failures are wrapped as ibr30b6 with code -1 and "External
                    // application error: " plus the message, then given to obj via ibr30hn.d;
                    // OnError is not raised again because it is the handler that failed.
                    ibr30b6 cbe = new ibr30b6(ex, -1, "External application error: " + ex.Message);
                    ((nsoftware.core.ibr30hn) this.obj).d(cbe);
                }
                }
        }

        /// <summary>
        /// Raises OnSSLServerAuthentication. accept[0] goes into e.Accept before the handler runs
        /// and is overwritten with e.Accept afterwards, so a handler that sets Accept = true makes
        /// accept[0] true for the caller. Without a handler, accept[0] keeps its value.
        /// </summary>
        void ibr30bb.de(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            if (OnSSLServerAuthentication != null) {
                SpsearchSSLServerAuthenticationEventArgs e = new SpsearchSSLServerAuthenticationEventArgs();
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
                    // A failing handler is reported both by raising OnError directly on this
                    // thread, outside InvokeThrough, with the error's a() and b() values, and by
                    // passing the ibr30b6 to obj through ibr30hn.d.
                    ibr30b6 cbe = new ibr30b6(ex, -1, "External application error: " + ex.Message);
                    if (OnError != null) {
                       SpsearchErrorEventArgs errArgs = new SpsearchErrorEventArgs();
                        errArgs._ErrorCode = cbe.a();
                        errArgs._Description = cbe.b();
                        OnError(this, errArgs);
                    }
                    ((nsoftware.core.ibr30hn) this.obj).d(cbe);
                }
                // After the try/catch, so when the catch completes normally the Accept value set
                // before a handler threw still reaches the caller.
                accept[0] = e._Accept;
            }
            }

        /// <summary>
        /// Delivers an SSL progress message to OnSSLStatus with the same marshalling and error
        /// reporting as the certificate callback.
        /// </summary>
        void ibr30bb.dd(string message) {
            if (OnSSLStatus != null) {
                SpsearchSSLStatusEventArgs e = new SpsearchSSLStatusEventArgs();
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
                        SpsearchErrorEventArgs errArgs = new SpsearchErrorEventArgs();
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
        /// Any exception from GetHttpContextBase is turned into null, which the constructor reads
        /// as no request context.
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
        /// Each read wraps obj.ci() in a new Firewall or returns null; the setter passes the
        /// unwrapped value or null to ibr30dq.a and rethrows ibr30b6 as InSPSpsearchException.
        /// </summary>
        [Description("A set of properties related to firewall access.")]
        [Category("SPSearch")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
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
                    throw new InSPSpsearchException(e);
                }
            }
        }
        /// <summary>
        /// Designer hook: Firewall is serialized only when the getter returns one; the check itself
        /// builds a wrapper.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeFirewall()
        {
            return (this.Firewall != null);
        }

        /// <summary>
        /// A new SPPropertyList over obj.n() on each read; the list is not cached in the component.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Category("SPSearch")]
        [Description("A list of properties to return in the results.")]
        public SPPropertyList Properties
        {
            get
            {
                return new SPPropertyList(obj.n(), false);
            }
        }
        /// <summary>
        /// Same pattern as Firewall, but the setter calls obj.a without the ibr30dq cast; the
        /// unwrapped value's compile-time type chooses between the a overloads.
        /// </summary>
        [Category("SPSearch")]
        [Description("A set of properties related to proxy access.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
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
                    throw new InSPSpsearchException(e);
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeProxy()
        {
            return (this.Proxy != null);
        }

        /// <summary>
        /// Each read builds a new SPParamList over obj.o(), with true as the second argument where
        /// the Properties list passes false.
        /// </summary>
        [Description("A collection of result properties.")]
        [Category("SPSearch")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public SPParamList ResultProperties { 
            get
            {
                return new SPParamList(obj.o(), true);
            }
        }
        /// <summary>
        /// Getter wraps obj.ce(); the setter reuses ibr30dq.a, the member name the Firewall setter
        /// uses, so the Certificate's unwrapped type chooses the overload.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Category("SPSearch")]
        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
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
                    throw new InSPSpsearchException(e);
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert()
        {
            return (SSLAcceptServerCert != null);
        }

        /// <summary>
        /// Read through obj.ac() and written through obj.ad(value); the URL getter calls the
        /// parameterless obj.ad(), a separate overload.
        /// </summary>
        [Browsable(true)]
        [Category("SPSearch")]
        [Description("The certificate to be used during SSL negotiation.")]
        [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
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
                    throw new InSPSpsearchException(e);
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert()
        {
            return (SSLCert != null);
        }

        /// <summary>
        /// Read-only; wraps obj.cm() in a new Certificate on each read, or returns null.
        /// </summary>
        [ReadOnly(true)]
        [Category("SPSearch")]
        [Description("The server certificate for the last established connection.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Certificate SSLServerCert
        {
            get
            {
                nsoftware.core.ibr30f h = obj.cm();
                return h != null ? new Certificate(h) : null;
            }
        }
        /// <summary>
        /// Returns false in all cases, keeping the read-only server certificate out of
        /// designer-generated code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert()
        {
            return false;
        }

        /// <summary>
        /// The setter hands the enum's integer to obj.l(int), the overload the constructor calls
        /// with 4; the getter casts obj.a4() back to SpsearchAuthSchemes.
        /// </summary>
        [DefaultValue(SpsearchAuthSchemes.authNtlm)]
        [Description("The authentication scheme to be used while authenticating with the server.")]
        [Category("SPSearch")]
        [Browsable(true)]
        public SpsearchAuthSchemes AuthScheme
        {
            get
            {
                return (SpsearchAuthSchemes) obj.a4();
            }
            set
            {
                try
                {
                    obj.l((int)value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSpsearchException(e);
                }
            }
        }

        /// <summary>
        /// Read by obj.g() and written by obj.e(bool); obj.e(int) sets ResultIndex and obj.e() is
        /// what Reset calls, so the argument type alone decides which runs.
        /// </summary>
        [Description("Enables stemming in the search.")]
        [Category("SPSearch")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool EnableStemming
        {
            get
            {
                return obj.g();
            }
            set
            {
                try
                {
                    obj.e(value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSpsearchException(e);
                }
            }
        }

        /// <summary>
        /// Read-only status straight from obj.a7().
        /// </summary>
        [ReadOnly(true)]
        [Description("The current status of the component.")]
        [DefaultValue(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("SPSearch")]
        public bool Idle
        {
            get
            {
                return obj.a7();
            }
        }

        /// <summary>
        /// Read by obj.d() and written by obj.c(bool); the parameterless obj.c() is the RangeCount
        /// getter instead.
        /// </summary>
        [DefaultValue(true)]
        [Category("SPSearch")]
        [Browsable(true)]
        [Description("Whether or not to ignore noise words in the search.")]
        public bool IgnoreNoise
        {
            get
            {
                return obj.d();
            }
            set
            {
                try
                {
                    obj.c(value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSpsearchException(e);
                }
            }
        }

        /// <summary>
        /// obj.l(string) is a separate overload from the AuthScheme setter's obj.l(int); the
        /// constructor starts the password as "".
        /// </summary>
        [Description("The password to use for authentication.")]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("SPSearch")]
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
                    throw new InSPSpsearchException(e);
                }
            }
        }

        /// <summary>
        /// Read by obj.c() and written by obj.f(int); the constructor's f(10) matches the
        /// DefaultValue.
        /// </summary>
        [Description("The number of results to return in the search.")]
        [Browsable(true)]
        [DefaultValue(10)]
        [Category("SPSearch")]
        public int RangeCount
        {
            get
            {
                return obj.c();
            }
            set
            {
                try
                {
                    obj.f(value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSpsearchException(e);
                }
            }
        }

        /// <summary>
        /// Read by obj.f() and written by obj.d(int); the constructor's d(1) matches the
        /// DefaultValue of 1, while d(true) there sets TrimDuplicates.
        /// </summary>
        [DefaultValue(1)]
        [Category("SPSearch")]
        [Description("The starting index of the results.")]
        [Browsable(true)]
        public int RangeStart
        {
            get
            {
                return obj.f();
            }
            set
            {
                try
                {
                    obj.d(value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSpsearchException(e);
                }
            }
        }

        /// <summary>
        /// Read-only count from obj.i(), hidden from designer serialization.
        /// </summary>
        [Category("SPSearch")]
        [DefaultValue(0)]
        [Description("The number of results.")]
        [Browsable(true)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ResultCount
        {
            get
            {
                return obj.i();
            }
        }
        /// <summary>
        /// Read by obj.h() and written by obj.e(int); the constructor's e(0) starts it at 0.
        /// </summary>
        [Browsable(true)]
        [Description("The result index.")]
        [Category("SPSearch")]
        [DefaultValue(0)]
        public int ResultIndex
        {
            get
            {
                return obj.h();
            }
            set
            {
                try
                {
                    obj.e(value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSpsearchException(e);
                }
            }
        }


        /// <summary>
        /// Stored in obj as an int: obj.b() reads it, obj.b(int) writes it, and the constructor
        /// writes 0.
        /// </summary>
        [Browsable(true)]
        [Description("The type of query used in the search.")]
        [Category("SPSearch")]
        [DefaultValue(SpsearchSearchTypes.stString)]
        public SpsearchSearchTypes SearchType
        {
            get
            {
                return (SpsearchSearchTypes) obj.b();
            }
            set
            {
                try
                {
                    obj.b((int)value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSpsearchException(e);
                }
            }
        }

        /// <summary>
        /// Read by obj.j() and written by obj.g(int); the constructor writes 0 through the same
        /// call.
        /// </summary>
        [Category("SPSearch")]
        [DefaultValue(SpsearchSharePointVersions.spvWSS2007)]
        [Browsable(true)]
        [Description("The SharePoint version.")]
        public SpsearchSharePointVersions SharePointVersion
        {
            get
            {
                return (SpsearchSharePointVersions) obj.j();
            }
            set
            {
                try
                {
                    obj.g((int)value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSpsearchException(e);
                }
            }
        }

        /// <summary>
        /// The constructor sets 60 through obj.an, matching the DefaultValue.
        /// </summary>
        [Category("SPSearch")]
        [Description("A timeout for the component.")]
        [DefaultValue(60)]
        [Browsable(true)]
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
                    throw new InSPSpsearchException(e);
                }
            }
        }
        /// <summary>
        /// Read from the parameterless obj.a(); Search and GetResultProperty call other a
        /// overloads.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("SPSearch")]
        [ReadOnly(true)]
        [Description("Gets the total number of results. This property is populated after calling to Search.")]
        [DefaultValue(0)]
        public int TotalResults
        {
            get
            {
                return obj.a();
            }
        }

        /// <summary>
        /// Read by obj.m() and written by obj.d(bool); the constructor's d(true) matches the
        /// DefaultValue.
        /// </summary>
        [Category("SPSearch")]
        [Browsable(true)]
        [Description("Remove duplicate results.")]
        [DefaultValue(true)]
        public bool TrimDuplicates
        {
            get
            {
                return obj.m();
            }
            set
            {
                try
                {
                    obj.d(value);
                    
                }
                catch (ibr30b6 e)
                {
                    throw new InSPSpsearchException(e);
                }
            }
        }


        /// <summary>
        /// Starts as "" through the constructor's obj.j call; the getter reads obj.ad().
        /// </summary>
        [Browsable(true)]
        [Description("The base URL for the site.")]
        [Category("SPSearch")]
        [DefaultValue("")]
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
                    throw new InSPSpsearchException(e);
                }
            }
        }

        /// <summary>
        /// Starts as "" through the constructor's obj.k call; the getter reads obj.v().
        /// </summary>
        [DefaultValue("")]
        [Category("SPSearch")]
        [Description("The user account to use for authentication.")]
        [Browsable(true)]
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
                    throw new InSPSpsearchException(e);
                }
            }
        }

        /*
         * Methods
         * 
         */
        public string Config(string configurationString) {
            // License step run by each public method: if the key was not applied yet, rtk goes to
            // ibr30gi.a(14, ...) and rtk_pass is set, so later calls skip it.
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Spsearch), this.rtk);
                this.rtk_pass = true;
            }
            // "NodeID" is answered locally by ibr30h.a(); any other configuration string goes to
            // obj.ax, and an ibr30b6 comes back as InSPSpsearchException.
            if (configurationString == "NodeID") {
                return ibr30h.a();
            } else {
                try {
                    return obj.ax(configurationString);
                } catch (ibr30b6 ex) {
                    throw new InSPSpsearchException(ex);
                }
            }
        }

        /// <summary>
        /// Forwards to obj.cx() after the license step.
        /// </summary>
        public void DoEvents() {
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Spsearch), this.rtk);
                this.rtk_pass = true;
            }
            try {
                obj.cx();
            } catch (ibr30b6 ex) {
                throw new InSPSpsearchException(ex);
            }
        }
        /// <summary>
        /// Passes resultIndex and propertyName to obj.a(int, string) unchanged and returns its
        /// string; no range check is made here.
        /// </summary>
        public string GetResultProperty(int resultIndex, string propertyName) {
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Spsearch), this.rtk);
                this.rtk_pass = true;
            }
            try {
                return obj.a(resultIndex, propertyName);
            } catch (ibr30b6 ex) {
                throw new InSPSpsearchException(ex);
            }
        }
        /// <summary>
        /// Returns obj.k() after the license step; this is the parameterless k, not the User setter
        /// k(string).
        /// </summary>
        public string GetStatus() {
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Spsearch), this.rtk);
                this.rtk_pass = true;
            }
            try {
                return obj.k();
            } catch (ibr30b6 ex) {
                throw new InSPSpsearchException(ex);
            }
        }
        /// <summary>
        /// Forwards to obj.aq() after the license step.
        /// </summary>
        public void Interrupt() {
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Spsearch), this.rtk);
                this.rtk_pass = true;
            }
            try {
                obj.aq();
            } catch (ibr30b6 ex) {
                throw new InSPSpsearchException(ex);
            }
        }
        /// <summary>
        /// Calls the parameterless obj.e(), distinct from the e(bool) and e(int) setters.
        /// </summary>
        public void Reset() {
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Spsearch), this.rtk);
                this.rtk_pass = true;
            }
            try {
                obj.e();
            } catch (ibr30b6 ex) {
                throw new InSPSpsearchException(ex);
            }
        }
        /// <summary>
        /// Passes query to obj.a(string) after the license step; an ibr30b6 from it is rethrown as
        /// InSPSpsearchException.
        /// </summary>
        public void Search(string query) {
            if (!this.rtk_pass) {
                ibr30gi.a(14, typeof(Spsearch), this.rtk);
                this.rtk_pass = true;
            }
            try {
                obj.a(query);
            } catch (ibr30b6 ex) {
                throw new InSPSpsearchException(ex);
            }
        }
    }

    #endregion
}
