using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using nsoftware.Async;

namespace nsoftware.InSP {
  [LicenseProvider(typeof(SpworkflowExtraValues))]
  [DefaultEvent("OnWorkflow")]
  public class Spworkflow : System.ComponentModel.Component, nsoftware.Async.ISpworkflowEventSink {
    public delegate void OnErrorHandler(object sender, SpworkflowErrorEventArgs e);
    public delegate void OnSSLServerAuthenticationHandler(object sender, SpworkflowSSLServerAuthenticationEventArgs e);
    public delegate void OnSSLStatusHandler(object sender, SpworkflowSSLStatusEventArgs e);
    public delegate void OnWorkflowHandler(object sender, SpworkflowWorkflowEventArgs e);

    internal nsoftware.Async.Spworkflow obj;

    private string rtk;
    private System.ComponentModel.License lob;

    private OnErrorHandler errorHandler;
    private OnSSLServerAuthenticationHandler sslServerAuthenticationHandler;
    private OnSSLStatusHandler sslStatusHandler;
    private OnWorkflowHandler workflowHandler;

    private System.Windows.Forms.Control invoker;

    private static object GetHttpContextBase() {
      return null;
    }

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

    private bool rtk_pass = false;

    public Spworkflow(System.ComponentModel.IContainer container, string rtk) {
     
      if (container != null) {
        container.Add(this);
      }

      try {
        obj = new nsoftware.Async.Spworkflow(this, this);

        obj.set_AuthScheme(4);
        obj.set_ItemURL("");
        obj.set_Password("");
        obj.set_TaskIndex(0);
        obj.set_Timeout(60);
        obj.set_URL("");
        obj.set_User("");
        obj.set_WorkflowIndex(0);
        obj.set_WorkflowParamXML("");
      } catch (ListenerException) {}

      if (nsoftware.Async.Toolkit.IsInsideDesignTool()) {
        rtk_pass = true;
        return;
      }
      if (rtk != null) {
        this.rtk = rtk;
        nsoftware.Async.Toolkit.ValidateRuntimeLicense(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      } else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        lock (typeof(System.ComponentModel.LicenseManager)) {
          LicenseContext context = System.ComponentModel.LicenseManager.CurrentContext;
          try {
            System.ComponentModel.LicenseManager.CurrentContext = new nsoftware.Async.ASPRuntimeLicenseContext();
            System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.Validate(typeof(Spworkflow), this);
          } catch(Exception){}
          finally {
            System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.CurrentContext = context;
          }
        }
      } else {
        lob = System.ComponentModel.LicenseManager.Validate(typeof(Spworkflow), this);
      }
    }

    private static readonly object licenseManagerLock = new object();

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
      get {
        if (rtk != null && rtk.Length > 0) return rtk;
        try {
          int maxUsage = 0;
          rtk = nsoftware.Async.Toolkit.GetRuntimeLicense(15, typeof(Spworkflow), ref maxUsage);
        } catch (Exception) {}
        return rtk == null ? "" : rtk;
      }
      set {
        if (value != null && value.Length > 0) rtk = value;
        if (value == "-") rtk = null;
      }
    }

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
      set {}
    }

    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { errorHandler += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { errorHandler -= value; }
    }
    void nsoftware.Async.ISpworkflowEventSink.FireError(int errorCode, string description) {
      if (errorHandler == null) return;
      SpworkflowErrorEventArgs e = new SpworkflowErrorEventArgs();
      e._ErrorCode = errorCode;
      e._Description = description;
      try {
        if (invoker != null && invoker.InvokeRequired) {
          IAsyncResult ar;
          lock(this) {
            ar = invoker.BeginInvoke(errorHandler, new object[] {this, e});
            while (!ar.IsCompleted) {
              nsoftware.Async.Toolkit.DoEvents(this, 10);
            }
            invoker.EndInvoke(ar);
          }
        }
        else {
          errorHandler(this, e);
        }
      } catch (Exception ex) {
      ListenerException le = new ListenerException(ex, -1, "External application error: " + ex.Message);
        ((nsoftware.Async.Toolkit) obj).FireExceptionEvent(le);
      }
    }

    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { sslServerAuthenticationHandler += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { sslServerAuthenticationHandler -= value; }
    }
    void nsoftware.Async.ISSLEventSink.FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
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
              nsoftware.Async.Toolkit.DoEvents(this, 10);
            }
            invoker.EndInvoke(ar);
          }
        }
        else {
          sslServerAuthenticationHandler(this, e);
        }
      } catch (Exception ex) {
      ListenerException le = new ListenerException(ex, -1, "External application error: " + ex.Message);
        if (errorHandler != null) {
          SpworkflowErrorEventArgs ee = new SpworkflowErrorEventArgs();
          ee._ErrorCode = le.GetCode();
          ee._Description = le.GetDescription();
          errorHandler(this, ee);
        }
        ((nsoftware.Async.Toolkit) obj).FireExceptionEvent(le);
      }accept[0] = e._Accept;
    }

    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { sslStatusHandler += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { sslStatusHandler -= value; }
    }
    void nsoftware.Async.ISSLEventSink.FireSSLStatus(string message) {
      if (sslStatusHandler == null) return;
      SpworkflowSSLStatusEventArgs e = new SpworkflowSSLStatusEventArgs();
      e._Message = message;
      try {
        if (invoker != null && invoker.InvokeRequired) {
          IAsyncResult ar;
          lock(this) {
            ar = invoker.BeginInvoke(sslStatusHandler, new object[] {this, e});
            while (!ar.IsCompleted) {
              nsoftware.Async.Toolkit.DoEvents(this, 10);
            }
            invoker.EndInvoke(ar);
          }
        }
        else {
          sslStatusHandler(this, e);
        }
      } catch (Exception ex) {
      ListenerException le = new ListenerException(ex, -1, "External application error: " + ex.Message);
        if (errorHandler != null) {
          SpworkflowErrorEventArgs ee = new SpworkflowErrorEventArgs();
          ee._ErrorCode = le.GetCode();
          ee._Description = le.GetDescription();
          errorHandler(this, ee);
        }
        ((nsoftware.Async.Toolkit) obj).FireExceptionEvent(le);
      }
    }

    [Description("Fired for each workflow.")]
    public event OnWorkflowHandler OnWorkflow {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { workflowHandler += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { workflowHandler -= value; }
    }
    void nsoftware.Async.ISpworkflowEventSink.FireWorkflow(string baseId, string description, string id, string instantiationUrl, string name) {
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
              nsoftware.Async.Toolkit.DoEvents(this, 10);
            }
            invoker.EndInvoke(ar);
          }
        }
        else {
          workflowHandler(this, e);
        }
      } catch (Exception ex) {
      ListenerException le = new ListenerException(ex, -1, "External application error: " + ex.Message);
        if (errorHandler != null) {
          SpworkflowErrorEventArgs ee = new SpworkflowErrorEventArgs();
          ee._ErrorCode = le.GetCode();
          ee._Description = le.GetDescription();
          errorHandler(this, ee);
        }
        ((nsoftware.Async.Toolkit) obj).FireExceptionEvent(le);
      }
    }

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
      get { return obj.get_SyncRoot(); }
      set { ((nsoftware.Async.Toolkit) obj).set_SyncRoot(value); }
    }
    

    [Browsable(true)]
    [Category("SPWorkflow")]
    [Description("A set of properties related to firewall access.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Firewall Firewall {
      get {
        nsoftware.Async.Firewall innerObj = obj.get_Firewall();
        return innerObj != null ? new Firewall(innerObj) : null; 
      }
      set {
        try {
          ((nsoftware.Async.Configurations) obj).set_Firewall(value != null ? value.Unwrap() : null);
        } catch(nsoftware.Async.ListenerException ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }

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
      get {
        nsoftware.Async.Proxy innerObj = obj.get_Proxy();
        return innerObj != null ? new Proxy(innerObj) : null; 
      }
      set {
        try {
          obj.set_Proxy(value != null ? value.Unwrap() : null);
        } catch(nsoftware.Async.ListenerException ex) {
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
        nsoftware.Async.Cert innerObj = obj.get_SSLAcceptServerCert();
        return innerObj != null ? new Certificate(innerObj) : null; 
      }
      set {
        try {
          ((nsoftware.Async.Configurations) obj).set_SSLAcceptServerCert(value != null ? value.Unwrap() : null);
        } catch(nsoftware.Async.ListenerException ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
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
        nsoftware.Async.Cert innerObj = obj.get_SSLCert();
        return innerObj != null ? new Certificate(innerObj) : null; 
      }
      set {
        try {
          obj.set_SSLCert(value != null ? value.Unwrap() : null);
        } catch(nsoftware.Async.ListenerException ex) {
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
      get {
        nsoftware.Async.Cert innerObj = obj.get_SSLServerCert();
        return innerObj != null ? new Certificate(innerObj) : null; 
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      return false;
    }

    [Browsable(true)]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("A collection of task parameters.")]
    public SPParamList TaskParams {
      get { return new SPParamList(obj.get_TaskParams(), true); }
    }
    
    [Browsable(true)]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("A collection of workflow parameters.")]
    public SPParamList WorkflowParams {
      get { return new SPParamList(obj.get_WorkflowParams(), false); }
    }
    

    [Browsable(true)]
    [DefaultValue(SpworkflowAuthSchemes.authNtlm)]
    [Category("SPWorkflow")]
    [Description("The authentication scheme to be used while authenticating with the server.")]
    public SpworkflowAuthSchemes AuthScheme {
      get { return (SpworkflowAuthSchemes) obj.get_AuthScheme(); }
      set {
        try {
          ((nsoftware.Async.Configurations) obj).set_AuthScheme((int) value);
        } catch(nsoftware.Async.ListenerException ex) {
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
      get { return obj.get_Idle(); }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [Description("The URL for the item.")]
    public string ItemURL {
      get { return obj.get_ItemURL(); }
      set {
        try {
          ((nsoftware.Async.Configurations) obj).set_ItemURL(value);
        } catch(nsoftware.Async.ListenerException ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [Description("The password to use for authentication.")]
    public string Password {
      get { return obj.get_Password(); }
      set {
        try {
          ((nsoftware.Async.Configurations) obj).set_Password(value);
        } catch(nsoftware.Async.ListenerException ex) {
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
      get { return obj.get_TaskCount(); }
    }
    

    [Browsable(true)]
    [DefaultValue(0)]
    [Category("SPWorkflow")]
    [Description("The task index.")]
    public int TaskIndex {
      get { return obj.get_TaskIndex(); }
      set {
        try {
          ((nsoftware.Async.Configurations) obj).set_TaskIndex(value);
        } catch(nsoftware.Async.ListenerException ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    

    [Browsable(true)]
    [DefaultValue(60)]
    [Category("SPWorkflow")]
    [Description("A timeout for the component.")]
    public int Timeout {
      get { return obj.get_Timeout(); }
      set {
        try {
          ((nsoftware.Async.Configurations) obj).set_Timeout(value);
        } catch(nsoftware.Async.ListenerException ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [Description("The base URL for the site.")]
    public string URL {
      get { return obj.get_URL(); }
      set {
        try {
          ((nsoftware.Async.Configurations) obj).set_URL(value);
        } catch(nsoftware.Async.ListenerException ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [Description("The user account to use for authentication.")]
    public string User {
      get { return obj.get_User(); }
      set {
        try {
          ((nsoftware.Async.Configurations) obj).set_User(value);
        } catch(nsoftware.Async.ListenerException ex) {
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
      get { return obj.get_WorkflowCount(); }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [Description("The workflow description.")]
    public string WorkflowDescription {
      get { return obj.get_WorkflowDescription(); }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [Description("The workflow id.")]
    public string WorkflowId {
      get { return obj.get_WorkflowId(); }
    }
    

    [Browsable(true)]
    [DefaultValue(0)]
    [Category("SPWorkflow")]
    [Description("The workflow index.")]
    public int WorkflowIndex {
      get { return obj.get_WorkflowIndex(); }
      set {
        try {
          ((nsoftware.Async.Configurations) obj).set_WorkflowIndex(value);
        } catch(nsoftware.Async.ListenerException ex) {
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
      get { return obj.get_WorkflowName(); }
    }
    

    [Browsable(true)]
    [DefaultValue("")]
    [Category("SPWorkflow")]
    [Description("The full XML of the workflow parameters.")]
    public string WorkflowParamXML {
      get { return obj.get_WorkflowParamXML(); }
      set {
        try {
          ((nsoftware.Async.Configurations) obj).set_WorkflowParamXML(value);
        } catch(nsoftware.Async.ListenerException ex) {
          throw new InSPSpworkflowException(ex);
        } 
      }
    }
    
    
    
    public void AlterToDo() {
      if (!rtk_pass) {
        nsoftware.Async.Toolkit.ValidateRuntimeLicense(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.AlterToDo();
      } catch(nsoftware.Async.ListenerException ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public string Config(string configurationString) {
      if (!rtk_pass) {
        nsoftware.Async.Toolkit.ValidateRuntimeLicense(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }if (configurationString == "NodeID") {
        return nsoftware.Async.Toolkit.GetNodeID();
      }try {
        return obj.Config(configurationString);
      } catch(nsoftware.Async.ListenerException ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public void DoEvents() {
      if (!rtk_pass) {
        nsoftware.Async.Toolkit.ValidateRuntimeLicense(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.DoEvents();
      } catch(nsoftware.Async.ListenerException ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public void Interrupt() {
      if (!rtk_pass) {
        nsoftware.Async.Toolkit.ValidateRuntimeLicense(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.Interrupt();
      } catch(nsoftware.Async.ListenerException ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public void ListTasks() {
      if (!rtk_pass) {
        nsoftware.Async.Toolkit.ValidateRuntimeLicense(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.ListTasks();
      } catch(nsoftware.Async.ListenerException ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public void ListWorkflows() {
      if (!rtk_pass) {
        nsoftware.Async.Toolkit.ValidateRuntimeLicense(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.ListWorkflows();
      } catch(nsoftware.Async.ListenerException ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public void Reset() {
      if (!rtk_pass) {
        nsoftware.Async.Toolkit.ValidateRuntimeLicense(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.Reset();
      } catch(nsoftware.Async.ListenerException ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
    public void StartWorkflow() {
      if (!rtk_pass) {
        nsoftware.Async.Toolkit.ValidateRuntimeLicense(15, typeof(Spworkflow), rtk);
        rtk_pass = true;
      }try {
        obj.StartWorkflow();
      } catch(nsoftware.Async.ListenerException ex) {
        throw new InSPSpworkflowException(ex);
      }}
    
  }
  internal class SpworkflowExtraValues : System.ComponentModel.LicenseProvider {
    public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) {
      int maxUsage = 0;
      nsoftware.Async.Toolkit desObj = null;

      if (null == context) {
        return null;
      }
      
      if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        string nrtk = context.GetSavedLicenseKey(type, null);
        if (nrtk != null) {
          desObj = new nsoftware.Async.Toolkit(System.Text.Encoding.Default.GetBytes(nrtk + '\0'));
          Spworkflow t = (Spworkflow) instance;
          t.RuntimeLicense = nrtk;
        }
        if (desObj != null) {
          return desObj;
        }
      }
      
      if (desObj == null) {
        // Verifies the component's development license.
        string nrtk = null;
        try {
          nrtk = nsoftware.Async.Toolkit.GetRuntimeLicense(15, type, ref maxUsage);
        } catch (Exception){}
        if (nrtk != null) {
          context.SetSavedLicenseKey(type, nrtk);
        }
      }
      return new nsoftware.Async.Toolkit(null);
    }
  }

  [ComVisible(false)]
  public class AboutSpworkflowTypeEditor : nsoftware.Async.AboutTypeEditor {
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      return EditAbout(15, context, provider, value);
    }
  }
}
