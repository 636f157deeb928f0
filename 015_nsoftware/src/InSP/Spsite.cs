using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using nsoftware.core;
using SpsiteCore = nsoftware.core.ibr30dv;
using CoreException = nsoftware.core.ibr30b6;
using ComponentBase = nsoftware.core.ibr30hn;
using SslClientBase = nsoftware.core.ibr30dq;
using EventPump = nsoftware.core.ibr30f6;
using LicenseUtil = nsoftware.core.ibr30gi;
using RuntimeLicenseContext = nsoftware.core.ibr30fb;
using IibSysInternal = nsoftware.core.ibr30bd;
using ISslClientEvents = nsoftware.core.ibr30bb;
using CoreFirewall = nsoftware.core.ibr30d2;
using CoreProxy = nsoftware.core.ibr30c9;
using CoreCertificate = nsoftware.core.ibr30f;



namespace nsoftware.InSP {
	/// <summary>
	///   The Spsite component is used to manage SharePoint lists.
	/// </summary>
	/// <remarks>
	///   Spsite is used to access and manage SharePoint lists.
	///   
	///   Spsite can list sub-sites, lists, document libraries, templates, columns and content types, and can add, describe,
	///   update and delete lists, document libraries and content types.
	/// </remarks>
	[LicenseProvider(typeof(nsoftware.InSP.SpsiteExtraValues))]
	[DefaultEvent("OnTemplate")]
	public class Spsite : System.ComponentModel.Component, IibSysInternal {
		internal SpsiteCore obj;
		
		// used for Design-Time Licensing
		private string rtk;
		private License lob;
		private static readonly object licenseManagerLock = new object();
		private bool rtk_pass = false;
		
		/// <summary>
		///   Handler for the OnColumn event.
		/// </summary>
		public delegate void OnColumnHandler(object sender, SpsiteColumnEventArgs e);
		
		/// <summary>
		///   Handler for the OnContentType event.
		/// </summary>
		public delegate void OnContentTypeHandler(object sender, SpsiteContentTypeEventArgs e);
		
		/// <summary>
		///   Handler for the OnDocumentLibrary event.
		/// </summary>
		public delegate void OnDocumentLibraryHandler(object sender, SpsiteDocumentLibraryEventArgs e);
		
		/// <summary>
		///   Information about errors during data delivery.
		/// </summary>
		public delegate void OnErrorHandler(object sender, SpsiteErrorEventArgs e);
		
		/// <summary>
		///   Handler for the OnList event.
		/// </summary>
		public delegate void OnListHandler(object sender, SpsiteListEventArgs e);
		
		/// <summary>
		///   Fired after the the server presents its certificate to the client.
		/// </summary>
		/// <remarks>
		///   The component will accept or reject the certificate based on the value of the Accept parameter.
		/// </remarks>
		public delegate void OnSSLServerAuthenticationHandler(object sender, SpsiteSSLServerAuthenticationEventArgs e);
		
		/// <summary>
		///   Shows the progress of the secure connection.
		/// </summary>
		public delegate void OnSSLStatusHandler(object sender, SpsiteSSLStatusEventArgs e);
		
		/// <summary>
		///   Handler for the OnSubSite event.
		/// </summary>
		public delegate void OnSubSiteHandler(object sender, SpsiteSubSiteEventArgs e);
		
		/// <summary>
		///   Handler for the OnTemplate event.
		/// </summary>
		public delegate void OnTemplateHandler(object sender, SpsiteTemplateEventArgs e);

		private OnColumnHandler onColumn;
		private OnContentTypeHandler onContentType;
		private OnDocumentLibraryHandler onDocumentLibrary;
		private OnErrorHandler onError;
		private OnListHandler onList;
		private OnSSLServerAuthenticationHandler onSSLServerAuthentication;
		private OnSSLStatusHandler onSSLStatus;
		private OnSubSiteHandler onSubSite;
		private OnTemplateHandler onTemplate;
		private System.Windows.Forms.Control invoker;

		//HttpContext wrapper
		private static object GetHttpContextBase(){
			return null;
		}
		private static object GetHttpContext(){
			try{ return GetHttpContextBase();}catch{return null;}
		}


		/// <summary>
		///   Creates an instance of Spsite.
		/// </summary>
		public Spsite() : this(null, null) { }

		/// <summary>
		///   Creates an instance of Spsite with the given license key.
		/// </summary>
		public Spsite(string rtk) : this(null, rtk) { }

		/// <summary>
		///   Creates an instance of Spsite with the given container.
		/// </summary>
		public Spsite(System.ComponentModel.IContainer container) : this(container, null) { }

		/// <summary>
		///   (Internal) Creates an instance of Spsite with the given container and license key.
		/// </summary>
		public Spsite(System.ComponentModel.IContainer container, string rtk) {
			if (container != null)
				container.Add(this);
			try {
				this.obj = new SpsiteCore(this, this);
				this.obj.l(4);
				this.obj.l("");
				this.obj.an(60);
				this.obj.j("");
				this.obj.k("");
			}catch(CoreException ibexception){
			}
			if (ComponentBase.a()) {
				// license key already in cache
				rtk_pass = true;
			}else if(rtk != null){
				this.rtk = rtk;
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}else if(GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				lock(typeof(LicenseManager)) {
					LicenseContext licCtx = LicenseManager.CurrentContext;
					try {
						LicenseManager.CurrentContext = new RuntimeLicenseContext();
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(Spsite),this);
					}catch(Exception ex){
					}finally {
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = licCtx;
					}
				}
			}else{
				lob = LicenseManager.Validate(typeof(Spsite), this);
			}
		}

		private void MyDispose() {
			// Call Dispose() on all objects that have one.
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if(obj != null) obj.Dispose();
		}

		/// <summary>
		///   Runtime license key (derived automatically from the development license).
		/// </summary>
		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("SPSite")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			get {
				if (rtk != null && rtk.Length > 0) return rtk;
				try {
					int licErr = 0;
					rtk = LicenseUtil.a(12, typeof(Spsite), ref licErr);
				}
				catch(Exception ex) { }
				return rtk == null ? "" : rtk;
			}
			set {
				if (value != null && value.Length > 0) rtk = value;
				if (value == "-") rtk = null;
			}
		}

		protected override void Dispose(bool disposing)	{
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}

		/// <summary>
		///   Information about the component.
		/// </summary>
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("SharePoint Integrator V3 - www.nsoftware.com")]
		[Editor(typeof(AboutSpsiteTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[ParenthesizePropertyName(true)]
		public string About {
			get {
				return  "SharePoint Integrator V3 [Build 4330]";
			}
			set { }
		}


		/// <summary>
		///   Fired for each column.
		/// </summary>
		[Description("Fired for each column.")]
		public event OnColumnHandler OnColumn {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onColumn += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onColumn -= value; }
		}

		/// <summary>
		///   Fired for each content type.
		/// </summary>
		[Description("Fired for each content type.")]
		public event OnContentTypeHandler OnContentType {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onContentType += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onContentType -= value; }
		}

		/// <summary>
		///   Fired for each document library.
		/// </summary>
		[Description("Fired for each document library.")]
		public event OnDocumentLibraryHandler OnDocumentLibrary {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onDocumentLibrary += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onDocumentLibrary -= value; }
		}

		/// <summary>
		///   Information about errors during data delivery.
		/// </summary>
		/// <remarks>
		///   This event is also fired when an exception is thrown in the handler of another event.
		///   
		///   Parameter ErrorCode is an integer indicating the error code, and Description is a textual description.
		/// </remarks>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onError += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onError -= value; }
		}

		/// <summary>
		///   Fired for each list.
		/// </summary>
		[Description("Fired for each list.")]
		public event OnListHandler OnList {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onList += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onList -= value; }
		}

		/// <summary>
		///   Fired after the server presents its certificate to the client.
		/// </summary>
		/// <remarks>
		///   The component will accept or reject the certificate based on the Accept parameter of the event.
		/// </remarks>
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onSSLServerAuthentication += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onSSLServerAuthentication -= value; }
		}

		/// <summary>
		///   Shows the progress of the secure connection.
		/// </summary>
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onSSLStatus += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onSSLStatus -= value; }
		}

		/// <summary>
		///   Fired for each subsite.
		/// </summary>
		[Description("Fired for each subsite.")]
		public event OnSubSiteHandler OnSubSite {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onSubSite += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onSubSite -= value; }
		}

		/// <summary>
		///   Fired for each template.
		/// </summary>
		[Description("Fired for each template.")]
		public event OnTemplateHandler OnTemplate {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onTemplate += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onTemplate -= value; }
		}

		/// <summary>
		///   If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((string)null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Windows.Forms.Control InvokeThrough { get { return this.invoker; } set { this.invoker = value; } }

		/// <summary>
		///   Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot { get { return obj.c5(); }  set { ((ComponentBase)obj).f(value); } }
		
		/// <summary>
		///   Raises the OnColumn event.
		/// </summary>
		void IibSysInternal.a(string columnType, string name, string displayName, bool isRequired, string columnName){
			if (this.onColumn!=null){
				SpsiteColumnEventArgs e = new SpsiteColumnEventArgs();
				e._ColumnType = columnType;
				e._Name = name;
				e._DisplayName = displayName;
				e._IsRequired = isRequired;
				e._ColumnName = columnName;
				try {
					if ((invoker != null) && invoker.InvokeRequired){
						object p = (object) (this);
						lock(p){
							System.IAsyncResult result =
							  invoker.BeginInvoke(this.onColumn, new object[] { this, e });
							while(!result.IsCompleted){
								EventPump.a(this, 10);
							};
							invoker.EndInvoke(result);
						}
					} else {
						this.onColumn(this, e);
					}
				} catch (Exception ex) {
					CoreException ibex = new CoreException(ex, -1, "External application error: " + ex.Message);
					if (this.onError != null) {
						SpsiteErrorEventArgs ee = new SpsiteErrorEventArgs();
						ee._ErrorCode = ibex.a(); ee._Description = ibex.b();
						this.onError(this, ee);
					}
					((ComponentBase)obj).d(ibex);
				}
			}
		}

		/// <summary>
		///   Raises the OnContentType event.
		/// </summary>
		void IibSysInternal.a(string id, string name, string group, string description, string version){
			if (this.onContentType!=null){
				SpsiteContentTypeEventArgs e = new SpsiteContentTypeEventArgs();
				e._Id = id;
				e._Name = name;
				e._Group = group;
				e._Description = description;
				e._Version = version;
				try {
					if ((invoker != null) && invoker.InvokeRequired){
						object p = (object) (this);
						lock(p){
							System.IAsyncResult result =
							  invoker.BeginInvoke(this.onContentType, new object[] { this, e });
							while(!result.IsCompleted){
								EventPump.a(this, 10);
							};
							invoker.EndInvoke(result);
						}
					} else {
						this.onContentType(this, e);
					}
				} catch (Exception ex) {
					CoreException ibex = new CoreException(ex, -1, "External application error: " + ex.Message);
					if (this.onError != null) {
						SpsiteErrorEventArgs ee = new SpsiteErrorEventArgs();
						ee._ErrorCode = ibex.a(); ee._Description = ibex.b();
						this.onError(this, ee);
					}
					((ComponentBase)obj).d(ibex);
				}
			}
		}

		/// <summary>
		///   Raises the OnDocumentLibrary event.
		/// </summary>
		void IibSysInternal.a(string title, string description, string created, string modified, int itemCount){
			if (this.onDocumentLibrary!=null){
				SpsiteDocumentLibraryEventArgs e = new SpsiteDocumentLibraryEventArgs();
				e._Title = title;
				e._Description = description;
				e._Created = created;
				e._Modified = modified;
				e._ItemCount = itemCount;
				try {
					if ((invoker != null) && invoker.InvokeRequired){
						object p = (object) (this);
						lock(p){
							System.IAsyncResult result =
							  invoker.BeginInvoke(this.onDocumentLibrary, new object[] { this, e });
							while(!result.IsCompleted){
								EventPump.a(this, 10);
							};
							invoker.EndInvoke(result);
						}
					} else {
						this.onDocumentLibrary(this, e);
					}
				} catch (Exception ex) {
					CoreException ibex = new CoreException(ex, -1, "External application error: " + ex.Message);
					if (this.onError != null) {
						SpsiteErrorEventArgs ee = new SpsiteErrorEventArgs();
						ee._ErrorCode = ibex.a(); ee._Description = ibex.b();
						this.onError(this, ee);
					}
					((ComponentBase)obj).d(ibex);
				}
			}
		}

		/// <summary>
		///   Information about errors during data delivery.
		/// </summary>
		void IibSysInternal.a(int errorCode, string description){
			if (this.onError!=null){
				SpsiteErrorEventArgs e = new SpsiteErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					if ((invoker != null) && invoker.InvokeRequired){
						lock (this){
							System.IAsyncResult result =
							  invoker.BeginInvoke(this.onError, new object[] { this, e });
							while(!result.IsCompleted){
								EventPump.a(this, 10);
							};
							invoker.EndInvoke(result);
						}
					} else {
						this.onError(this, e);
					}
				} catch (Exception ex) {
					CoreException ibex = new CoreException(ex, -1, "External application error: " + ex.Message);
					((ComponentBase)obj).d(ibex);
				}
			}
		}

		/// <summary>
		///   Raises the OnList event.
		/// </summary>
		void IibSysInternal.a(string id, int listType, int listBaseType, string title, string description, string created, string modified, int itemCount, string viewURL){
			if (this.onList!=null){
				SpsiteListEventArgs e = new SpsiteListEventArgs();
				e._Id = id;
				e._ListType = listType;
				e._ListBaseType = listBaseType;
				e._Title = title;
				e._Description = description;
				e._Created = created;
				e._Modified = modified;
				e._ItemCount = itemCount;
				e._ViewURL = viewURL;
				try {
					if ((invoker != null) && invoker.InvokeRequired){
						object p = (object) (this);
						lock(p){
							System.IAsyncResult result =
							  invoker.BeginInvoke(this.onList, new object[] { this, e });
							while(!result.IsCompleted){
								EventPump.a(this, 10);
							};
							invoker.EndInvoke(result);
						}
					} else {
						this.onList(this, e);
					}
				} catch (Exception ex) {
					CoreException ibex = new CoreException(ex, -1, "External application error: " + ex.Message);
					if (this.onError != null) {
						SpsiteErrorEventArgs ee = new SpsiteErrorEventArgs();
						ee._ErrorCode = ibex.a(); ee._Description = ibex.b();
						this.onError(this, ee);
					}
					((ComponentBase)obj).d(ibex);
				}
			}
		}

		/// <summary>
		///   Fired after the the server presents its certificate to the client.
		/// </summary>
		void ISslClientEvents.de(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept){
			if (this.onSSLServerAuthentication!=null){
				SpsiteSSLServerAuthenticationEventArgs e = new SpsiteSSLServerAuthenticationEventArgs();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				try {
					if ((invoker != null) && invoker.InvokeRequired){
						object p = (object) (this);
						lock(p){
							System.IAsyncResult result =
							  invoker.BeginInvoke(this.onSSLServerAuthentication, new object[] { this, e });
							while(!result.IsCompleted){
								EventPump.a(this, 10);
							};
							invoker.EndInvoke(result);
						}
					} else {
						this.onSSLServerAuthentication(this, e);
					}
				} catch (Exception ex) {
					CoreException ibex = new CoreException(ex, -1, "External application error: " + ex.Message);
					if (this.onError != null) {
						SpsiteErrorEventArgs ee = new SpsiteErrorEventArgs();
						ee._ErrorCode = ibex.a(); ee._Description = ibex.b();
						this.onError(this, ee);
					}
					((ComponentBase)obj).d(ibex);
				}
				accept[0] = e._Accept;
			}
		}

		/// <summary>
		///   Shows the progress of the secure connection.
		/// </summary>
		void ISslClientEvents.dd(string message){
			if (this.onSSLStatus!=null){
				SpsiteSSLStatusEventArgs e = new SpsiteSSLStatusEventArgs();
				e._Message = message;
				try {
					if ((invoker != null) && invoker.InvokeRequired){
						object p = (object) (this);
						lock(p){
							System.IAsyncResult result =
							  invoker.BeginInvoke(this.onSSLStatus, new object[] { this, e });
							while(!result.IsCompleted){
								EventPump.a(this, 10);
							};
							invoker.EndInvoke(result);
						}
					} else {
						this.onSSLStatus(this, e);
					}
				} catch (Exception ex) {
					CoreException ibex = new CoreException(ex, -1, "External application error: " + ex.Message);
					if (this.onError != null) {
						SpsiteErrorEventArgs ee = new SpsiteErrorEventArgs();
						ee._ErrorCode = ibex.a(); ee._Description = ibex.b();
						this.onError(this, ee);
					}
					((ComponentBase)obj).d(ibex);
				}
			}
		}

		/// <summary>
		///   Raises the OnSubSite event.
		/// </summary>
		void IibSysInternal.a(string title, string URL){
			if (this.onSubSite!=null){
				SpsiteSubSiteEventArgs e = new SpsiteSubSiteEventArgs();
				e._Title = title;
				e._URL = URL;
				try {
					if ((invoker != null) && invoker.InvokeRequired){
						object p = (object) (this);
						lock(p){
							System.IAsyncResult result =
							  invoker.BeginInvoke(this.onSubSite, new object[] { this, e });
							while(!result.IsCompleted){
								EventPump.a(this, 10);
							};
							invoker.EndInvoke(result);
						}
					} else {
						this.onSubSite(this, e);
					}
				} catch (Exception ex) {
					CoreException ibex = new CoreException(ex, -1, "External application error: " + ex.Message);
					if (this.onError != null) {
						SpsiteErrorEventArgs ee = new SpsiteErrorEventArgs();
						ee._ErrorCode = ibex.a(); ee._Description = ibex.b();
						this.onError(this, ee);
					}
					((ComponentBase)obj).d(ibex);
				}
			}
		}

		/// <summary>
		///   Raises the OnTemplate event.
		/// </summary>
		void IibSysInternal.a(string name, string displayName, string templateId, string description){
			if (this.onTemplate!=null){
				SpsiteTemplateEventArgs e = new SpsiteTemplateEventArgs();
				e._Name = name;
				e._DisplayName = displayName;
				e._TemplateId = templateId;
				e._Description = description;
				try {
					if ((invoker != null) && invoker.InvokeRequired){
						object p = (object) (this);
						lock(p){
							System.IAsyncResult result =
							  invoker.BeginInvoke(this.onTemplate, new object[] { this, e });
							while(!result.IsCompleted){
								EventPump.a(this, 10);
							};
							invoker.EndInvoke(result);
						}
					} else {
						this.onTemplate(this, e);
					}
				} catch (Exception ex) {
					CoreException ibex = new CoreException(ex, -1, "External application error: " + ex.Message);
					if (this.onError != null) {
						SpsiteErrorEventArgs ee = new SpsiteErrorEventArgs();
						ee._ErrorCode = ibex.a(); ee._Description = ibex.b();
						this.onError(this, ee);
					}
					((ComponentBase)obj).d(ibex);
				}
			}
		}

		/// <summary>
		///   The column collection corresponding to the current operation.
		/// </summary>
		[Description("The column collection corresponding to the current operation.")]
		[Category("SPSite")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SPColumnList Columns {
			get {
				return new SPColumnList(this.obj.i(), false);
			}
		}

		/// <summary>
		///   A set of properties related to firewall access.
		/// </summary>
		[Description("A set of properties related to firewall access.")]
		[Category("SPSite")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Firewall Firewall {
			get { CoreFirewall x = obj.ci(); return x != null ? new Firewall(x) : null; }
			set {
				try { ((SslClientBase)obj).a(value != null ? value.Unwrap() : null); }
				catch (CoreException ex) { throw new InSPSpsiteException(ex); }
			}
		}
		/// <summary>
		///   A set of properties related to proxy access.
		/// </summary>
		[Description("A set of properties related to proxy access.")]
		[Category("SPSite")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Proxy Proxy {
			get { CoreProxy x = obj.a6(); return x != null ? new Proxy(x) : null; }
			set {
				try { obj.a(value != null ? value.Unwrap() : null); }
				catch (CoreException ex) { throw new InSPSpsiteException(ex); }
			}
		}
		/// <summary>
		///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary>
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Category("SPSite")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Certificate SSLAcceptServerCert {
			get { CoreCertificate x = obj.ce(); return x != null ? new Certificate(x) : null; }
			set {
				try { ((SslClientBase)obj).a(value != null ? value.Unwrap() : null); }
				catch (CoreException ex) { throw new InSPSpsiteException(ex); }
			}
		}
		/// <summary>
		///   The certificate to be used during SSL negotiation.
		/// </summary>
		[Description("The certificate to be used during SSL negotiation.")]
		[Category("SPSite")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Certificate SSLCert {
			get { CoreCertificate x = obj.ac(); return x != null ? new Certificate(x) : null; }
			set {
				try { obj.ad(value != null ? value.Unwrap() : null); }
				catch (CoreException ex) { throw new InSPSpsiteException(ex); }
			}
		}
		/// <summary>
		///   The server certificate for the last established connection.
		/// </summary>
		[Description("The server certificate for the last established connection.")]
		[Category("SPSite")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Certificate SSLServerCert {
			get { CoreCertificate x = obj.cm(); return x != null ? new Certificate(x) : null; }
		}
		/// <summary>
		///   The authentication scheme to be used while authenticating with the server.
		/// </summary>
		[Description("The authentication scheme to be used while authenticating with the server.")]
		[Category("SPSite")]
		[DefaultValue(SpsiteAuthSchemes.authNtlm)]
		[Browsable(true)]
		public SpsiteAuthSchemes AuthScheme {
			get { return (SpsiteAuthSchemes) obj.a4(); }
			set {
				try { obj.l((int) value); }
				catch (CoreException ex) { throw new InSPSpsiteException(ex); }
			}
		}
		/// <summary>
		///   The current status of the component.
		/// </summary>
		[Description("The current status of the component.")]
		[Category("SPSite")]
		[DefaultValue(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		public bool Idle {
			get { return obj.a7(); }
		}
		/// <summary>
		///   The password to use for authentication.
		/// </summary>
		[Description("The password to use for authentication.")]
		[Category("SPSite")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Password {
			get { return obj.z(); }
			set {
				try { obj.l(value); }
				catch (CoreException ex) { throw new InSPSpsiteException(ex); }
			}
		}
		/// <summary>
		///   A timeout for the component.
		/// </summary>
		[Description("A timeout for the component.")]
		[Category("SPSite")]
		[DefaultValue(60)]
		[Browsable(true)]
		public int Timeout {
			get { return obj.cv(); }
			set {
				try { obj.an(value); }
				catch (CoreException ex) { throw new InSPSpsiteException(ex); }
			}
		}
		/// <summary>
		///   The base URL for the site.
		/// </summary>
		[Description("The base URL for the site.")]
		[Category("SPSite")]
		[DefaultValue("")]
		[Browsable(true)]
		public string URL {
			get { return obj.ad(); }
			set {
				try { obj.j(value); }
				catch (CoreException ex) { throw new InSPSpsiteException(ex); }
			}
		}
		/// <summary>
		///   The user account to use for authentication.
		/// </summary>
		[Description("The user account to use for authentication.")]
		[Category("SPSite")]
		[DefaultValue("")]
		[Browsable(true)]
		public string User {
			get { return obj.v(); }
			set {
				try { obj.k(value); }
				catch (CoreException ex) { throw new InSPSpsiteException(ex); }
			}
		}
		/// <summary>
		///   Adds a new Content Type.
		/// </summary>
		/// <remarks>
		///   The AddContentType method adds a new content type and returns the new Id.
		/// </remarks>
		/// <param name="contentType">The Content Type to add.</param>
		/// <param name="parentContentTypeId">The new content type's parent id.</param>
		public string AddContentType(string contentType, string parentContentTypeId) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				return obj.b(contentType, parentContentTypeId);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}
		
		/// <summary>
		///   Adds a content type to a list.
		/// </summary>
		/// <param name="contentTypeId">The id of this content type.</param>
		/// <param name="listName">The name of the list.</param>
		public void AddContentTypeToList(string contentTypeId, string listName) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.e(contentTypeId, listName);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Adds a new library.
		/// </summary>
		/// <param name="documentLibrary">The name of the new library.</param>
		/// <param name="listType">The List Type number for this library.</param>
		public void AddLibrary(string documentLibrary, int listType) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.a(documentLibrary, listType);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Adds a new list.
		/// </summary>
		/// <param name="list">The name of the list to be added</param>
		/// <param name="description">The description for the newly added list.</param>
		/// <param name="listType">The list's type number.</param>
		public void AddList(string list, string description, int listType) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.a(list, description, listType);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   This method provides access to library-wide settings.
		/// </summary>
		/// <param name="configurationString">Configuration parameter.</param>
		public string Config(string configurationString) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			if (configurationString=="NodeID") return ibr30h.a();
			try {
			return obj.ax(configurationString);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}
		
		/// <summary>
		///   Deletes a Content Type by id.
		/// </summary>
		/// <param name="contentTypeId">The Content Type Id.</param>
		public void DeleteContentType(string contentTypeId) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.a(contentTypeId);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Deletes a content type from a list.
		/// </summary>
		/// <param name="contentTypeId">The id of the content type to remove from the list.</param>
		/// <param name="listName">The name of the list.</param>
		public void DeleteContentTypeFromList(string contentTypeId, string listName) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.a(contentTypeId, listName);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Deletes a list.
		/// </summary>
		/// <param name="list">The name of the list to be deleted.</param>
		public void DeleteList(string list) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.f(list);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Retrieves information about a specified content type.
		/// </summary>
		/// <param name="contentTypeId">The id of the content type to be described.</param>
		public void DescribeContentType(string contentTypeId) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.g(contentTypeId);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Retrieves information about the specified list's schema.
		/// </summary>
		/// <param name="list">The name of the list to be described.</param>
		public void DescribeList(string list) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.b(list);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Describes a content type associated with a given list.
		/// </summary>
		/// <param name="listName">The name of the list.</param>
		/// <param name="contentTypeId">The id of the content type whose relation to the list will be described.</param>
		public void DescribeListContentType(string listName, string contentTypeId) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.c(listName, contentTypeId);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Process events from the underlying protocol stack.
		/// </summary>
		public void DoEvents() {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.cx();
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Returns the value at the given path in the last response.
		/// </summary>
		/// <param name="xpath">Path of the requested value.</param>
		public string GetXAttribute(string xpath) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				return obj.u(xpath);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}


		/// <summary>
		///   Interrupts the current action.
		/// </summary>
		public void Interrupt() {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.aq();
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Lists the columns in the current schema.
		/// </summary>
		public void ListColumns() {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.f();
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Lists the content types of the site.
		/// </summary>
		public void ListContentTypes() {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.c();
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}
		
		/// <summary>
		///   Lists document libraries.
		/// </summary>
		public void ListLibraries() {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.b();
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Lists content types for a list.
		/// </summary>
		/// <param name="listName">The name of the list.</param>
		public void ListListContentTypes(string listName) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.d(listName);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Lists lists in the current URL.
		/// </summary>
		public void ListLists() {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.h();
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Lists sub-sites.
		/// </summary>
		public void ListSubSites() {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.d();
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}
		
		/// <summary>
		///   Lists all templates at the specified URL.
		/// </summary>
		public void ListTemplates() {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.g();
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Resets the parameter set to the original values.
		/// </summary>
		public void Reset() {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.e();
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Use SendCustomRequest to send a custom HTTP request and receive the response.
		/// </summary>
		/// <param name="URL">URL to send request.</param>
		/// <param name="requestData">requestData to send.</param>
		/// <param name="otherHeaders">otherHeaders to send.</param>
		public string SendCustomRequest(string URL, string requestData, string otherHeaders) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				return obj.c(URL, requestData, otherHeaders);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   This method updates the columns specified in the Columns property.
		/// </summary>
		public void UpdateColumns() {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.j();
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Updates a content type.
		/// </summary>
		/// <param name="contentTypeId">The id of the content type to be updated.</param>
		public void UpdateContentType(string contentTypeId) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.c(contentTypeId);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   This operation updates a property of the specified list.
		/// </summary>
		/// <param name="list">The list containing the property to update.</param>
		/// <param name="propertyName">The property name to update.</param>
		/// <param name="propertyValue">The value to be assigned to the specified property.</param>
		public void UpdateList(string list, string propertyName, string propertyValue) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.a(list, propertyName, propertyValue);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}

		/// <summary>
		///   Updates the columns in the specified list.
		/// </summary>
		/// <param name="list">The name of the list.</param>
		public void UpdateListColumns(string list) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.e(list);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}
		
		/// <summary>
		///   Updates a content type's relation to a given list.
		/// </summary>
		/// <param name="listName">The name of the list.</param>
		/// <param name="contentTypeId">The id of the content type whose relation to this list will be updated.</param>
		/// <param name="addToView">Whether to add the columns to the default view.</param>
		public void UpdateListContentType(string listName, string contentTypeId, bool addToView) {
			if (!rtk_pass){
				LicenseUtil.a(12, typeof(Spsite), rtk);
				rtk_pass = true;
			}
			try {
				obj.a(listName, contentTypeId, addToView);
			}catch(CoreException ex) { throw new InSPSpsiteException(ex); }
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return Firewall != null;}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return Proxy != null;}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null;}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return SSLCert != null;}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false;}
	}
}
