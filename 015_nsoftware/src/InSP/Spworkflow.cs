/*
 * Wraps an inner ibr30z object as a designer-visible Component whose properties and action methods
 * mostly forward to obj, turning any ibr30b6 thrown by the forwarding setters and methods into
 * InSPSpworkflowException. Results come back through the explicit ibr30eq and ibr30bb callbacks,
 * which copy their arguments into event-args objects and raise the public events, marshaled onto
 * the InvokeThrough control's thread when one is set. The constructor runs a license check first;
 * it either sets rtk_pass or leaves a check for the first call of an action method such as
 * AlterToDo or Config. SpworkflowExtraValues supplies the license object that
 * LicenseManager.Validate requests. Exceptions from event handlers are caught in each callback,
 * wrapped in ibr30b6 and passed to the inner object.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using nsoftware.core;

namespace nsoftware.InSP {
  /// <summary>
  /// LicenseManager.Validate reads this LicenseProvider attribute to create SpworkflowExtraValues
  /// and ask it for a license, so that class's GetLicense runs from this component's constructor.
  /// </summary>
  [LicenseProvider(typeof(SpworkflowExtraValues))]
  [DefaultEvent("OnWorkflow")]
  public class Spworkflow : System.ComponentModel.Component, ibr30eq {
    public delegate void OnErrorHandler(object sender, SpworkflowErrorEventArgs e);
    public delegate void OnSSLServerAuthenticationHandler(object sender, SpworkflowSSLServerAuthenticationEventArgs e);
    public delegate void OnSSLStatusHandler(object sender, SpworkflowSSLStatusEventArgs e);
    public delegate void OnWorkflowHandler(object sender, SpworkflowWorkflowEventArgs e);

    /// <summary>
    /// Inner object that holds all state. It is created in the constructor and given this instance
    /// twice, so it can raise events back through the ibr30eq and ibr30bb callbacks below.
    /// </summary>
    internal nsoftware.core.ibr30z obj;

    /// <summary>
    /// Runtime license key. It is filled from the constructor argument, from the RuntimeLicense
    /// setter (which SpworkflowExtraValues also calls) or lazily by the RuntimeLicense getter.
    /// </summary>
    private string rtk;
    /// <summary>
    /// License returned by LicenseManager.Validate, held only so MyDispose can dispose it.
    /// </summary>
    private System.ComponentModel.License lob;

    private OnErrorHandler errorHandler;
    private OnSSLServerAuthenticationHandler sslServerAuthenticationHandler;
    private OnSSLStatusHandler sslStatusHandler;
    private OnWorkflowHandler workflowHandler;

    /// <summary>
    /// When set and InvokeRequired is true, the event callbacks raise their events through this
    /// control's BeginInvoke instead of on the calling thread.
    /// </summary>
    private System.Windows.Forms.Control invoker;

    private static object GetHttpContextBase() {
      return null;
    }

    /// <summary>
    /// Any exception from GetHttpContextBase is swallowed and reported as null, which steers the
    /// constructor to its final Validate branch.
    /// </summary>
    private static object GetHttpContext() {
      try {
        return GetHttpContextBase();
      } catch {
        return null;
      }
    }

    public Spworkflow() : this(null, null) {}
    public Spworkflow(string rtk) : this(null, rtk) {}
    public Spworkflow(System.ComponentModel.IContainer container) : this(container, null) {}

    /// <summary>
    /// False until a license check has passed. Each action method tests it and runs ibr30gi.a once
    /// if needed, so a constructor path that does not set it defers the check to the first such
    /// call.
    /// </summary>
    private bool rtk_pass = false;

    public Spworkflow(System.ComponentModel.IContainer container, string rtk) {
     
      // Joining the container lets the container dispose this component, which reaches MyDispose
      // through Dispose(bool).
      if (container != null) {
        container.Add(this);
      }

      // An ibr30b6 thrown by any of these calls is swallowed, so the license checks below still
      // run.
      try {
        obj = new ibr30z(this, this);

        obj.l(4);
        obj.c("");
        obj.l("");
        obj.b(0);
        obj.an(60);
        obj.j("");
        obj.k("");
        obj.a(0);
        obj.b("");
      } catch (ibr30b6) {}

      // When ibr30hn.a() returns true, all license work is skipped and rtk_pass is set at once.
      if (ibr30hn.a()) {
        rtk_pass = true;
        return;
      }
      // An explicit key is stored and checked through ibr30gi.a with the same 15 used everywhere
      // else in this class, and no LicenseManager call is made.
      if (rtk != null) {
        this.rtk = rtk;
        ibr30gi.a(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      } else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        // The static lock and the swap of CurrentContext must stay paired. The original context is
        // saved first and restored in finally, so other callers see their own context again even
        // when Validate throws.
        lock (typeof(System.ComponentModel.LicenseManager)) {
          LicenseContext context = System.ComponentModel.LicenseManager.CurrentContext;
          try {
            System.ComponentModel.LicenseManager.CurrentContext = new ibr30fb();
            // LockContext stops any other code from changing CurrentContext while Validate runs.
            // UnlockContext below must be given the same licenseManagerLock object, or it throws.
            System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.Validate(typeof(Spworkflow), this);
          } catch(Exception){}
          finally {
            System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.CurrentContext = context;
          }
        }
      } else {
        // Validate calls SpworkflowExtraValues.GetLicense and throws LicenseException when no
        // valid license comes back, so the constructor fails here. rtk_pass stays false on this
        // path.
        lob = System.ComponentModel.LicenseManager.Validate(typeof(Spworkflow), this);
      }
    }

    /// <summary>
    /// Static fields are initialized at type load, so this key exists before the constructor uses
    /// it, even though it is declared after the constructor.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    /// <summary>
    /// The license is nulled after disposal so a second call skips it. The inner object is disposed
    /// whenever it exists.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      if (obj != null) obj.Dispose();
    }

    [Browsable(false)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      // A cached non-empty key is returned without calling ibr30gi.a. Otherwise the looked-up
      // result is cached, even null, and null is reported as "".
      get {
        if (rtk != null && rtk.Length > 0) return rtk;
        try {
          int maxUsage = 0;
          rtk = ibr30gi.a(15, typeof(Spworkflow), ref maxUsage);
        } catch (Exception) {}
        return rtk == null ? "" : rtk;
      }
      // Null and "" are ignored and leave the current key in place. For "-", the first line stores
      // "-" and the next clears it to null, so the next get looks the key up again.
      set {
        if (value != null && value.Length > 0) rtk = value;
        if (value == "-") rtk = null;
      }
    }

    /// <summary>
    /// base.Dispose runs in finally, so the component is still removed from its container even if
    /// disposing the license or obj throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally { base.Dispose(disposing); }
    }

    [Editor(typeof(AboutSpworkflowTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [ParenthesizePropertyName(true)]
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("SharePoint Integrator V3 - www.nsoftware.example")]
    public string About {
      get { return "SharePoint Integrator V3 [Build 4330]"; }
      // The setter discards its value, so the getter always returns the fixed build string.
      set {}
    }

    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError {
      // Synchronized on an instance accessor locks this, the same monitor the callbacks take while
      // waiting on a marshaled handler.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { errorHandler += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { errorHandler -= value; }
    }
    /// <summary>
    /// Callback for errors. Unlike the other callbacks, its catch does not raise OnError again; it
    /// only wraps the handler's exception with code -1 and passes it to the inner object.
    /// </summary>
    void ibr30eq.g(int errorCode, string description) {
      if (errorHandler == null) return;
      SpworkflowErrorEventArgs e = new SpworkflowErrorEventArgs();
      e._ErrorCode = errorCode;
      e._Description = description;
      try {
        // With an invoker, the handler runs on the control's thread while this thread holds
        // lock(this) and polls IsCompleted, calling ibr30f6.a(this, 10) between checks. EndInvoke
        // then rethrows any handler exception into the catch below.
        if (invoker != null && invoker.InvokeRequired) {
          IAsyncResult ar;
          lock(this) {
            ar = invoker.BeginInvoke(errorHandler, new object[] {this, e});
            while (!ar.IsCompleted) {
              ibr30f6.a(this, 10);
            }
            invoker.EndInvoke(ar);
          }
        }
        else {
          errorHandler(this, e);
        }
      } catch (Exception ex) {
      ibr30b6 le = new ibr30b6(ex, -1, "External application error: " + ex.Message);
        ((ibr30hn) obj).d(le);
      }
    }

    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { sslServerAuthenticationHandler += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { sslServerAuthenticationHandler -= value; }
    }
    /// <summary>
    /// Callback for the server certificate. accept is a one-element array used as an in/out flag:
    /// the inner object's value seeds e._Accept, and the handler's choice is copied back into
    /// accept[0] after the try/catch, even when the handler threw.
    /// </summary>
    void ibr30bb.de(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (sslServerAuthenticationHandler == null) return;
      SpworkflowSSLServerAuthenticationEventArgs e = new SpworkflowSSLServerAuthenticationEventArgs();
      e._CertEncodedB = certEncoded;
      e._CertSubject = certSubject;
      e._CertIssuer = certIssuer;
      e._Status = status;
      e._Accept = accept[0];
      try {
        if (invoker != null && invoker.InvokeRequired) {
          IAsyncResult ar;
          lock(this) {
            ar = invoker.BeginInvoke(sslServerAuthenticationHandler, new object[] {this, e});
            while (!ar.IsCompleted) {
              ibr30f6.a(this, 10);
            }
            invoker.EndInvoke(ar);
          }
        }
        else {
          sslServerAuthenticationHandler(this, e);
        }
      } catch (Exception ex) {
      // The prefix keeps the handler's message, so an exception with message "boom" produces the
      // description "External application error: boom".
      ibr30b6 le = new ibr30b6(ex, -1, "External application error: " + ex.Message);
        // OnError is raised here directly on the callback's own thread, without the invoker
        // marshaling. An exception thrown by that handler is not caught.
        if (errorHandler != null) {
          SpworkflowErrorEventArgs ee = new SpworkflowErrorEventArgs();
          ee._ErrorCode = le.a();
          ee._Description = le.b();
          errorHandler(this, ee);
        }
        ((ibr30hn) obj).d(le);
      }accept[0] = e._Accept;
    }

    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { sslStatusHandler += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { sslStatusHandler -= value; }
    }
    /// <summary>
    /// Callback for SSL progress messages. It marshals and handles errors the same way as the
    /// certificate callback, with no value copied back.
    /// </summary>
    void ibr30bb.dd(string message) {
      if (sslStatusHandler == null) return;
      SpworkflowSSLStatusEventArgs e = new SpworkflowSSLStatusEventArgs();
      e._Message = message;
      try {
        if (invoker != null && invoker.InvokeRequired) {
          IAsyncResult ar;
          lock(this) {
            ar = invoker.BeginInvoke(sslStatusHandler, new object[] {this, e});
            while (!ar.IsCompleted) {
              ibr30f6.a(this, 10);
            }
            invoker.EndInvoke(ar);
          }
        }
        else {
          sslStatusHandler(this, e);
        }
      } catch (Exception ex) {
      ibr30b6 le = new ibr30b6(ex, -1, "External application error: " + ex.Message);
        if (errorHandler != null) {
          SpworkflowErrorEventArgs ee = new SpworkflowErrorEventArgs();
          ee._ErrorCode = le.a();
          ee._Description = le.b();
          errorHandler(this, ee);
        }
        ((ibr30hn) obj).d(le);
      }
    }

    [Description("Fired for each workflow.")]
    public event OnWorkflowHandler OnWorkflow {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { workflowHandler += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { workflowHandler -= value; }
    }
    /// <summary>
    /// Callback for each workflow found. The five strings become read-only fields of
    /// SpworkflowWorkflowEventArgs for OnWorkflow handlers.
    /// </summary>
    void ibr30eq.b(string baseId, string description, string id, string instantiationUrl, string name) {
      if (workflowHandler == null) return;
      SpworkflowWorkflowEventArgs e = new SpworkflowWorkflowEventArgs();
      e._BaseId = baseId;
      e._Description = description;
      e._Id = id;
      e._InstantiationUrl = instantiationUrl;
      e._Name = name;
      try {
        if (invoker != null && invoker.InvokeRequired) {
          IAsyncResult ar;
          lock(this) {
            ar = invoker.BeginInvoke(workflowHandler, new object[] {this, e});
            while (!ar.IsCompleted) {
              ibr30f6.a(this, 10);
            }
            invoker.EndInvoke(ar);
          }
        }
        else {
          workflowHandler(this, e);
        }
      } catch (Exception ex) {
      ibr30b6 le = new ibr30b6(ex, -1, "External application error: " + ex.Message);
        if (errorHandler != null) {
          SpworkflowErrorEventArgs ee = new SpworkflowErrorEventArgs();
          ee._ErrorCode = le.a();
          ee._Description = le.b();
          errorHandler(this, ee);
        }
        ((ibr30hn) obj).d(le);
      }
    }

    /// <summary>
    /// Read at every callback rather than captured, so changing it takes effect from the next event
    /// on.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(null)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public System.Windows.Forms.Control InvokeThrough {
      get { return invoker; }
      set { invoker = value; }
    }
    
    [Browsable(false)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object SyncRoot {
      // The getter and setter go through different inner calls, so what a set stores is whatever
      // obj.c5() returns afterwards.
      get { return obj.c5(); }
      set { ((ibr30hn) obj).f(value); }
    }
    

    [Browsable(true)]
    [Category("SPWorkflow")]
    [Description("A set of properties related to firewall access.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Firewall Firewall {
      get {
        // Each get builds a new Firewall wrapper around the inner object, so two gets return
        // different references. Null is returned when the inner object has none.
        nsoftware.core.ibr30d2 innerObj = obj.ci();
        return innerObj != null ? new Firewall(innerObj) : null; 
      }
      set {
        // A null value is passed through as null instead of calling Unwrap, and an ibr30b6 from
        // the inner object becomes InSPSpworkflowException.
        try {
          ((ibr30dq) obj).a(value != null ? value.Unwrap() : null);
        } catch(ibr30b6 ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }

    /// <summary>
    /// The Windows Forms designer finds ShouldSerialize&lt;Property&gt; by name. This one calls the
    /// getter, which builds a wrapper only to test it for null.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
      if (this.Firewall == null) return false;
      return true;
    }

    [Browsable(true)]
    [Category("SPWorkflow")]
    [Description("A set of properties related to proxy access.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Proxy Proxy {
      // Same wrapping pattern as Firewall, with obj.a6() as the source.
      get {
        nsoftware.core.ibr30c9 innerObj = obj.a6();
        return innerObj != null ? new Proxy(innerObj) : null; 
      }
      set {
        try {
          obj.a(value != null ? value.Unwrap() : null);
        } catch(ibr30b6 ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
      if (this.Proxy == null) return false;
      return true;
    }

    [Browsable(true)]
    [Category("SPWorkflow")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public Certificate SSLAcceptServerCert {
      get {
        nsoftware.core.ibr30f innerObj = obj.ce();
        return innerObj != null ? new Certificate(innerObj) : null; 
      }
      set {
        try {
          ((ibr30dq) obj).a(value != null ? value.Unwrap() : null);
        } catch(ibr30b6 ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      // SSLAcceptServerCert is serialized only while the inner object holds a certificate.
      if (SSLAcceptServerCert == null) return false;
      return true;
    }

    [Browsable(true)]
    [Category("SPWorkflow")]
    [Description("The certificate to be used during SSL negotiation.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public Certificate SSLCert {
      get {
        nsoftware.core.ibr30f innerObj = obj.ac();
        return innerObj != null ? new Certificate(innerObj) : null; 
      }
      set {
        try {
          obj.ad(value != null ? value.Unwrap() : null);
        } catch(ibr30b6 ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      if (SSLCert == null) return false;
      return true;
    }

    [Browsable(true)]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [ReadOnly(true)]
    [Description("The server certificate for the last established connection.")]
    public Certificate SSLServerCert {
      // Read-only and rebuilt on each get from the inner object's state after the last connection.
      get {
        nsoftware.core.ibr30f innerObj = obj.cm();
        return innerObj != null ? new Certificate(innerObj) : null; 
      }
    }

    /// <summary>
    /// Always false, so this property is never written into designer code.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      return false;
    }

    [Browsable(true)]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("A collection of task parameters.")]
    public SPParamList TaskParams {
      // Each get wraps the inner list in a new SPParamList. The second argument, true here, is
      // what distinguishes it from WorkflowParams.
      get { return new SPParamList(obj.t(), true); }
    }
    
    [Browsable(true)]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("A collection of workflow parameters.")]
    public SPParamList WorkflowParams {
      get { return new SPParamList(obj.u(), false); }
    }
    

    [Browsable(true)]
    [DefaultValue(SpworkflowAuthSchemes.authNtlm)]
    [Category("SPWorkflow")]
    [Description("The authentication scheme to be used while authenticating with the server.")]
    public SpworkflowAuthSchemes AuthScheme {
      // The inner value is an int, so the enum is cast in both directions. Any int the inner
      // object returns becomes an enum value even without a named member.
      get { return (SpworkflowAuthSchemes) obj.a4(); }
      set {
        try {
          ((ibr30dq) obj).l((int) value);
        } catch(ibr30b6 ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    

    [Browsable(true)]
    [DefaultValue(true)]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [Description("The current status of the component.")]
    public bool Idle {
      get { return obj.a7(); }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [Description("The URL for the item.")]
    public string ItemURL {
      get { return obj.i(); }
      set {
        try {
          ((ibr30z) obj).c(value);
        } catch(ibr30b6 ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [Description("The password to use for authentication.")]
    public string Password {
      get { return obj.z(); }
      set {
        try {
          ((ibr30dq) obj).l(value);
        } catch(ibr30b6 ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    

    [Browsable(true)]
    [DefaultValue(0)]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [Description("The number of tasks.")]
    public int TaskCount {
      // Read-only count taken from the inner object, hidden from designer serialization like the
      // other read-only workflow fields.
      get { return obj.f(); }
    }
    

    [Browsable(true)]
    [DefaultValue(0)]
    [Category("SPWorkflow")]
    [Description("The task index.")]
    public int TaskIndex {
      // Getter and setter use different inner members, c() and ((ibr30z)obj).b(int). The int
      // argument selects this overload of b, while WorkflowParamXML uses the string one.
      get { return obj.c(); }
      set {
        try {
          ((ibr30z) obj).b(value);
        } catch(ibr30b6 ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    

    [Browsable(true)]
    [DefaultValue(60)]
    [Category("SPWorkflow")]
    [Description("A timeout for the component.")]
    public int Timeout {
      get { return obj.cv(); }
      set {
        try {
          ((ibr30dq) obj).an(value);
        } catch(ibr30b6 ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [Description("The base URL for the site.")]
    public string URL {
      // URL is read with obj.ad() and set through ibr30dq.j(string). The ad overload used for
      // SSLCert is a separate member taking a certificate.
      get { return obj.ad(); }
      set {
        try {
          ((ibr30dq) obj).j(value);
        } catch(ibr30b6 ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [Description("The user account to use for authentication.")]
    public string User {
      get { return obj.v(); }
      set {
        try {
          ((ibr30dq) obj).k(value);
        } catch(ibr30b6 ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    

    [Browsable(true)]
    [DefaultValue(0)]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [Description("The number of workflows.")]
    public int WorkflowCount {
      get { return obj.h(); }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [Description("The workflow description.")]
    public string WorkflowDescription {
      get { return obj.j(); }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [Description("The workflow id.")]
    public string WorkflowId {
      get { return obj.b(); }
    }
    

    [Browsable(true)]
    [DefaultValue(0)]
    [Category("SPWorkflow")]
    [Description("The workflow index.")]
    public int WorkflowIndex {
      get { return obj.o(); }
      set {
        try {
          ((ibr30z) obj).a(value);
        } catch(ibr30b6 ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [Description("The workflow name.")]
    public string WorkflowName {
      get { return obj.n(); }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [Description("The full XML of the workflow parameters.")]
    public string WorkflowParamXML {
      get { return obj.m(); }
      set {
        try {
          ((ibr30z) obj).b(value);
        } catch(ibr30b6 ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    
    
    
    /// <summary>
    /// Each action method first makes sure a license check has passed, running ibr30gi.a with the
    /// stored rtk (possibly null) only once per instance, then forwards and converts ibr30b6 into
    /// InSPSpworkflowException.
    /// </summary>
    public void AlterToDo() {
      if (!rtk_pass) {
        ibr30gi.a(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.q();
      } catch(ibr30b6 ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public string Config(string configurationString) {
      if (!rtk_pass) {
        ibr30gi.a(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }if (configurationString == "NodeID") {
        // "NodeID" is answered here before the inner object is asked. The comparison is exact and
        // case-sensitive, so "nodeid" goes to obj.ax instead.
        return ibr30h.a();
      }try {
        // Every other setting string is passed to obj.ax unchanged, and its result is returned as
        // given.
        return obj.ax(configurationString);
      } catch(ibr30b6 ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public void DoEvents() {
      if (!rtk_pass) {
        ibr30gi.a(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.cx();
      } catch(ibr30b6 ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public void Interrupt() {
      if (!rtk_pass) {
        ibr30gi.a(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.aq();
      } catch(ibr30b6 ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public void ListTasks() {
      if (!rtk_pass) {
        ibr30gi.a(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.k();
      } catch(ibr30b6 ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public void ListWorkflows() {
      if (!rtk_pass) {
        ibr30gi.a(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.d();
      } catch(ibr30b6 ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public void Reset() {
      if (!rtk_pass) {
        ibr30gi.a(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.e();
      } catch(ibr30b6 ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public void StartWorkflow() {
      if (!rtk_pass) {
        ibr30gi.a(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.g();
      } catch(ibr30b6 ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
  }
  /// <summary>
  /// License provider named by the attribute on Spworkflow and called by LicenseManager.Validate.
  /// At runtime it uses a saved key; otherwise it looks up a key and saves it into the context.
  /// </summary>
  internal class SpworkflowExtraValues : System.ComponentModel.LicenseProvider {
    public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) {
      int maxUsage = 0;
      ibr30v desObj = null;

      // Returning null makes LicenseManager.Validate throw LicenseException.
      if (null == context) {
        return null;
      }
      
      if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        // At runtime the key comes from whatever the license context saved for this type, for
        // example one stored in an embedded license file.
        string nrtk = context.GetSavedLicenseKey(type, null);
        if (nrtk != null) {
          // The key is stored as bytes in the platform's default encoding with a trailing '\0'.
          // The cast that follows assumes the validated instance is a Spworkflow, and it also
          // feeds the key into RuntimeLicense.
          desObj = new ibr30v(System.Text.Encoding.Default.GetBytes(nrtk + '\0'));
          Spworkflow t = (Spworkflow) instance;
          t.RuntimeLicense = nrtk;
        }
        if (desObj != null) {
          return desObj;
        }
      }
      
      // At this point desObj is always null, since a non-null one was returned above. This covers
      // design time and a runtime context with no saved key.
      if (desObj == null) {
        // Verifies the component's development license.
        string nrtk = null;
        try {
          // Lookup failures are swallowed, leaving nrtk null so nothing is saved.
          nrtk = ibr30gi.a(15, type, ref maxUsage);
        } catch (Exception){}
        if (nrtk != null) {
          // Saving the key in the context is what lets a later runtime context return it from
          // GetSavedLicenseKey above.
          context.SetSavedLicenseKey(type, nrtk);
        }
      }
      // The ibr30v built with null is returned whether or not a key was found, so Validate
      // receives a non-null license from this path.
      return new ibr30v(null);
    }
  }

  [ComVisible(false)]
  public class AboutSpworkflowTypeEditor : ibr30de {
    /// <summary>
    /// Opens the About dialog for the property grid by passing the same 15 used with ibr30gi.a
    /// along with the editor arguments to the inherited a.
    /// </summary>
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      return a(15, context, provider, value);
    }
  }
}
