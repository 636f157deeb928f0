/*
 * Exposes a component whose properties, methods and events all forward to one inner ibr30hk object
 * held in _objbs, which the constructor creates with the component passed as both arguments and
 * then fills with default settings. Property setters and public methods pass values straight to
 * _objbs and turn any ibr30b6 thrown there into InSPSpdocumentsException, and each public method
 * first runs a one-time runtime-key registration guarded by rtk_pass. Calls coming back from
 * _objbs arrive through the explicit ibr30cm and ibr30bb members, which copy their arguments into
 * event-args objects and raise the matching public event. That event is marshalled onto the
 * InvokeThrough control's thread when the control needs it. Handler exceptions are reported
 * through OnError and then handed back to _objbs.d, and Dispose releases both the license and
 * _objbs.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using nsoftware.core;
namespace nsoftware.InSP {
	/// <summary>The Spdocuments component is used to access a SharePoint document library's files and folders.</summary>
	[LicenseProvider(typeof(SpdocumentsExtraValues))]
	[DefaultEvent("OnVersion")]
	public class Spdocuments : System.ComponentModel.Component, ibr30cm {
		// Event delegates.
		public delegate void OnConnectedHandler(object sender, SpdocumentsConnectedEventArgs e);
		public delegate void OnDisconnectedHandler(object sender, SpdocumentsDisconnectedEventArgs e);
		public delegate void OnDocumentHandler(object sender, SpdocumentsDocumentEventArgs e);
		public delegate void OnEndTransferHandler(object sender, SpdocumentsEndTransferEventArgs e);
		public delegate void OnErrorHandler(object sender, SpdocumentsErrorEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, SpdocumentsSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, SpdocumentsSSLStatusEventArgs e);
		public delegate void OnStartTransferHandler(object sender, SpdocumentsStartTransferEventArgs e);
		public delegate void OnTransferHandler(object sender, SpdocumentsTransferEventArgs e);
		public delegate void OnVersionHandler(object sender, SpdocumentsVersionEventArgs e);

		/// <summary>
		/// Shared by all instances as the key for LicenseManager.LockContext and UnlockContext; the
		/// same object must be passed to both calls to release the lock.
		/// </summary>
		private static readonly object licenseManagerLock = new object();

		/// <summary>
		/// Inner object that every property, method and SyncRoot forwards to, and that also
		/// receives wrapped handler exceptions through its d method. It is assigned once in the
		/// constructor, and MyDispose disposes it but does not clear it.
		/// </summary>
		internal ibr30hk _objbs = null;

		/// <summary>
		/// Runtime key string. The constructor's rtk argument or the RuntimeLicense setter can set
		/// it, and the RuntimeLicense getter can fill it lazily. The first public method call
		/// passes it to ibr30gi.a while rtk_pass is still false.
		/// </summary>
		private string _rtkbs = null;


		/// <summary>This event fires immediately after a connection completes (or fails).</summary>
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;
		/// <summary>This event fires when a connection is closed.</summary>
		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;
		/// <summary>This event fires for each document.</summary>
		[Description("Fired for each document.")]
		public event OnDocumentHandler OnDocument;
		/// <summary>This event fires when a document finishes transferring.</summary>
		[Description("Fired when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;
		/// <summary>This event reports information about errors during data delivery.</summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		/// <summary>Fires after the server presents its certificate to the client.</summary>
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		/// <summary>This event shows the progress of the secure connection.</summary>
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;
		/// <summary>This event fires when a document starts transferring (after the headers).</summary>
		[Description("Fired when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;
		/// <summary>This event fires while a document transfers (delivers document).</summary>
		[Description("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;
		/// <summary>This event fires for each version.</summary>
		[Description("Fired for each version.")]
		public event OnVersionHandler OnVersion;

		/// <summary>
		/// Control used to marshal event handlers. While it is null, or while its InvokeRequired is
		/// false, each handler runs on whichever thread made the callback.
		/// </summary>
		private System.Windows.Forms.Control invoker = null;
		/// <summary>If set to a valid Control, all event calls are synchronized through it.</summary>
		[Browsable(true)]
		[DefaultValue((string)null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Windows.Forms.Control InvokeThrough {
			get { return invoker; }
			set { invoker = value; }
		}

		/// <summary>An object that can be used to synchronize access to the class.</summary>
		[Browsable(false)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot { 
			// Holds no value of its own: both accessors go straight to _objbs, and exceptions from
			// them are not converted.
			get { return _objbs.c5(); } 
			set { _objbs.f(value); }
		}

		/// <summary>
		/// Raises OnConnected; when no handler is attached, nothing is built or called. With an
		/// InvokeThrough control that needs invoking, it locks this component, queues the handler
		/// with BeginInvoke, calls ibr30f6.a(this, 10) until the result reports completion, then
		/// calls EndInvoke. Otherwise the handler runs directly. Any exception is wrapped in an
		/// ibr30b6 with code -1, reported through OnError, and passed to _objbs.d. The other event
		/// raisers below repeat these steps, so a change here usually belongs in all of them.
		/// </summary>
		void ibr30cm.c(int statusCode, String description) {
			if (OnConnected != null) {
				SpdocumentsConnectedEventArgs e = new SpdocumentsConnectedEventArgs();
				
				//type conversions as needed for event handler
				e._StatusCode = statusCode;
				e._Description = description;
				//translate security transparency exceptions
				try {
					if (invoker != null && invoker.InvokeRequired) {
						System.IAsyncResult oiar;
						// The lock stays held for the whole wait, so another thread locking on
						// this component blocks until the handler on the control's thread has
						// finished.
						lock (this) {
							oiar = invoker.BeginInvoke((Delegate)OnConnected, new object[] {this, e});

							while (!oiar.IsCompleted)
								ibr30f6.a(this, 10);
							// EndInvoke rethrows an exception raised by the handler on the
							// control's thread, so it reaches the catch below just as a direct
							// call's exception would.
							invoker.EndInvoke(oiar);
						}
					}
					else {
						OnConnected(this, e);
					}
				}
				catch(System.Exception ex) {
					// The message keeps the handler's text: a handler throwing with Message "bad
					// path" produces "External application error: bad path".
					ibr30b6 ex2 = new ibr30b6(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						SpdocumentsErrorEventArgs e2 = new SpdocumentsErrorEventArgs();
						// OnError is called directly here, not through InvokeThrough, so its
						// handler may run on a thread other than the control's.
						e2._ErrorCode = ex2.a();
						e2._Description = ex2.b();
						OnError(this,e2);
					}
					// Reached only after OnError returns; if an OnError handler throws, this call
					// is skipped and that exception leaves the method.
					_objbs.d(ex2);
				}
			}
		}
		
		/// <summary>
		/// Raises OnDisconnected with the status code and description unchanged, using the same
		/// marshalling and error steps as the OnConnected raiser.
		/// </summary>
		void ibr30cm.d(int statusCode, String description) {
			if (OnDisconnected != null) {
				SpdocumentsDisconnectedEventArgs e = new SpdocumentsDisconnectedEventArgs();
				
				//type conversions as needed for event handler
				e._StatusCode = statusCode;
				e._Description = description;
				//translate security transparency exceptions
				try {
					if (invoker != null && invoker.InvokeRequired) {
						System.IAsyncResult oiar;
						lock (this) {
							oiar = invoker.BeginInvoke((Delegate)OnDisconnected, new object[] {this, e});

							while (!oiar.IsCompleted)
								ibr30f6.a(this, 10);
							invoker.EndInvoke(oiar);
						}
					}
					else {
						OnDisconnected(this, e);
					}
				}
				catch(System.Exception ex) {
					ibr30b6 ex2 = new ibr30b6(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						SpdocumentsErrorEventArgs e2 = new SpdocumentsErrorEventArgs();
						e2._ErrorCode = ex2.a();
						e2._Description = ex2.b();
						OnError(this,e2);
					}
					_objbs.d(ex2);
				}
			}
		}
		
		/// <summary>
		/// Raises OnDocument once per call, copying all eight values as given. Dates stay strings,
		/// and isFolder is the only value telling folders from files.
		/// </summary>
		void ibr30cm.a(String fileName, String fileReference, String created, String modified, String author, String checkedOutBy, String sourceControlVersion, bool isFolder) {
			if (OnDocument != null) {
				SpdocumentsDocumentEventArgs e = new SpdocumentsDocumentEventArgs();
				
				//type conversions as needed for event handler
				e._FileName = fileName;
				e._FileReference = fileReference;
				e._Created = created;
				e._Modified = modified;
				e._Author = author;
				e._CheckedOutBy = checkedOutBy;
				e._SourceControlVersion = sourceControlVersion;
				e._IsFolder = isFolder;
				//translate security transparency exceptions
				try {
					if (invoker != null && invoker.InvokeRequired) {
						System.IAsyncResult oiar;
						lock (this) {
							oiar = invoker.BeginInvoke((Delegate)OnDocument, new object[] {this, e});

							while (!oiar.IsCompleted)
								ibr30f6.a(this, 10);
							invoker.EndInvoke(oiar);
						}
					}
					else {
						OnDocument(this, e);
					}
				}
				catch(System.Exception ex) {
					ibr30b6 ex2 = new ibr30b6(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						SpdocumentsErrorEventArgs e2 = new SpdocumentsErrorEventArgs();
						e2._ErrorCode = ex2.a();
						e2._Description = ex2.b();
						OnError(this,e2);
					}
					_objbs.d(ex2);
				}
			}
		}
		
		/// <summary>
		/// Raises OnEndTransfer, passing direction through as the same kind of int the start and
		/// progress raisers receive.
		/// </summary>
		void ibr30cm.a(int direction) {
			if (OnEndTransfer != null) {
				SpdocumentsEndTransferEventArgs e = new SpdocumentsEndTransferEventArgs();
				
				//type conversions as needed for event handler
				e._Direction = direction;
				//translate security transparency exceptions
				try {
					if (invoker != null && invoker.InvokeRequired) {
						System.IAsyncResult oiar;
						lock (this) {
							oiar = invoker.BeginInvoke((Delegate)OnEndTransfer, new object[] {this, e});

							while (!oiar.IsCompleted)
								ibr30f6.a(this, 10);
							invoker.EndInvoke(oiar);
						}
					}
					else {
						OnEndTransfer(this, e);
					}
				}
				catch(System.Exception ex) {
					ibr30b6 ex2 = new ibr30b6(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						SpdocumentsErrorEventArgs e2 = new SpdocumentsErrorEventArgs();
						e2._ErrorCode = ex2.a();
						e2._Description = ex2.b();
						OnError(this,e2);
					}
					_objbs.d(ex2);
				}
			}
		}
		
		/// <summary>
		/// Raises OnError itself, so its catch does not call OnError again. An exception from an
		/// OnError handler is wrapped and only passed to _objbs.d, which keeps the same handler
		/// from being re-entered.
		/// </summary>
		void ibr30cm.e(int errorCode, String description) {
			if (OnError != null) {
				SpdocumentsErrorEventArgs e = new SpdocumentsErrorEventArgs();
				
				//type conversions as needed for event handler
				e._ErrorCode = errorCode;
				e._Description = description;
				//translate security transparency exceptions
				try {
					if (invoker != null && invoker.InvokeRequired) {
						System.IAsyncResult oiar;
						lock (this) {
							oiar = invoker.BeginInvoke((Delegate)OnError, new object[] {this, e});

							while (!oiar.IsCompleted)
								ibr30f6.a(this, 10);
							invoker.EndInvoke(oiar);
						}
					}
					else {
						OnError(this, e);
					}
				}
				catch(System.Exception ex) {
					ibr30b6 ex2 = new ibr30b6(ex, -1, "External application error: " + ex.Message);
					_objbs.d(ex2);
				}
			}
		}
		
		/// <summary>
		/// Raises OnSSLServerAuthentication, using accept as a one-element in/out slot: accept[0]
		/// seeds the event's Accept value and receives the handler's final choice afterwards. With
		/// no handler attached, accept[0] is left untouched; with one attached, the array must hold
		/// at least one element.
		/// </summary>
		void ibr30bb.de(byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				SpdocumentsSSLServerAuthenticationEventArgs e = new SpdocumentsSSLServerAuthenticationEventArgs();
				
				//type conversions as needed for event handler
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				//translate security transparency exceptions
				try {
					if (invoker != null && invoker.InvokeRequired) {
						System.IAsyncResult oiar;
						lock (this) {
							oiar = invoker.BeginInvoke((Delegate)OnSSLServerAuthentication, new object[] {this, e});

							while (!oiar.IsCompleted)
								ibr30f6.a(this, 10);
							invoker.EndInvoke(oiar);
						}
					}
					else {
						OnSSLServerAuthentication(this, e);
					}
				}
				catch(System.Exception ex) {
					ibr30b6 ex2 = new ibr30b6(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						SpdocumentsErrorEventArgs e2 = new SpdocumentsErrorEventArgs();
						e2._ErrorCode = ex2.a();
						e2._Description = ex2.b();
						OnError(this,e2);
					}
					_objbs.d(ex2);
				}
				// Written back after the try, so a choice the handler made before throwing still
				// stands. For example, a handler that sets Accept to true and then throws leaves
				// accept[0] true.
				accept[0] = e._Accept;
			}
		}
		
		/// <summary>
		/// Raises OnSSLStatus with the progress message, using the same marshalling and error steps
		/// as the other raisers.
		/// </summary>
		void ibr30bb.dd(String message) {
			if (OnSSLStatus != null) {
				SpdocumentsSSLStatusEventArgs e = new SpdocumentsSSLStatusEventArgs();
				
				//type conversions as needed for event handler
				e._Message = message;
				//translate security transparency exceptions
				try {
					if (invoker != null && invoker.InvokeRequired) {
						System.IAsyncResult oiar;
						lock (this) {
							oiar = invoker.BeginInvoke((Delegate)OnSSLStatus, new object[] {this, e});

							while (!oiar.IsCompleted)
								ibr30f6.a(this, 10);
							invoker.EndInvoke(oiar);
						}
					}
					else {
						OnSSLStatus(this, e);
					}
				}
				catch(System.Exception ex) {
					ibr30b6 ex2 = new ibr30b6(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						SpdocumentsErrorEventArgs e2 = new SpdocumentsErrorEventArgs();
						e2._ErrorCode = ex2.a();
						e2._Description = ex2.b();
						OnError(this,e2);
					}
					_objbs.d(ex2);
				}
			}
		}
		
		/// <summary>
		/// Raises OnStartTransfer with the direction value passed through unchanged.
		/// </summary>
		void ibr30cm.b(int direction) {
			if (OnStartTransfer != null) {
				SpdocumentsStartTransferEventArgs e = new SpdocumentsStartTransferEventArgs();
				
				//type conversions as needed for event handler
				e._Direction = direction;
				//translate security transparency exceptions
				try {
					if (invoker != null && invoker.InvokeRequired) {
						System.IAsyncResult oiar;
						lock (this) {
							oiar = invoker.BeginInvoke((Delegate)OnStartTransfer, new object[] {this, e});

							while (!oiar.IsCompleted)
								ibr30f6.a(this, 10);
							invoker.EndInvoke(oiar);
						}
					}
					else {
						OnStartTransfer(this, e);
					}
				}
				catch(System.Exception ex) {
					ibr30b6 ex2 = new ibr30b6(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						SpdocumentsErrorEventArgs e2 = new SpdocumentsErrorEventArgs();
						e2._ErrorCode = ex2.a();
						e2._Description = ex2.b();
						OnError(this,e2);
					}
					_objbs.d(ex2);
				}
			}
		}
		
		/// <summary>
		/// Raises OnTransfer. bytesTransferred and percentDone are copied as given, with no range
		/// check here. The text array is assigned to _TextB as it is, and this method does not copy
		/// it.
		/// </summary>
		void ibr30cm.a(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (OnTransfer != null) {
				SpdocumentsTransferEventArgs e = new SpdocumentsTransferEventArgs();
				
				//type conversions as needed for event handler
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				e._TextB = text;
				//translate security transparency exceptions
				try {
					if (invoker != null && invoker.InvokeRequired) {
						System.IAsyncResult oiar;
						lock (this) {
							oiar = invoker.BeginInvoke((Delegate)OnTransfer, new object[] {this, e});

							while (!oiar.IsCompleted)
								ibr30f6.a(this, 10);
							invoker.EndInvoke(oiar);
						}
					}
					else {
						OnTransfer(this, e);
					}
				}
				catch(System.Exception ex) {
					ibr30b6 ex2 = new ibr30b6(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						SpdocumentsErrorEventArgs e2 = new SpdocumentsErrorEventArgs();
						e2._ErrorCode = ex2.a();
						e2._Description = ex2.b();
						OnError(this,e2);
					}
					_objbs.d(ex2);
				}
			}
		}
		
		/// <summary>
		/// Raises OnVersion with one version's details; size stays a long and date a string, both
		/// passed through unconverted.
		/// </summary>
		void ibr30cm.a(String comments, String createdBy, String date, long size, String URL, String version) {
			if (OnVersion != null) {
				SpdocumentsVersionEventArgs e = new SpdocumentsVersionEventArgs();
				
				//type conversions as needed for event handler
				e._Comments = comments;
				e._CreatedBy = createdBy;
				e._Date = date;
				e._Size = size;
				e._URL = URL;
				e._Version = version;
				//translate security transparency exceptions
				try {
					if (invoker != null && invoker.InvokeRequired) {
						System.IAsyncResult oiar;
						lock (this) {
							oiar = invoker.BeginInvoke((Delegate)OnVersion, new object[] {this, e});

							while (!oiar.IsCompleted)
								ibr30f6.a(this, 10);
							invoker.EndInvoke(oiar);
						}
					}
					else {
						OnVersion(this, e);
					}
				}
				catch(System.Exception ex) {
					ibr30b6 ex2 = new ibr30b6(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						SpdocumentsErrorEventArgs e2 = new SpdocumentsErrorEventArgs();
						e2._ErrorCode = ex2.a();
						e2._Description = ex2.b();
						OnError(this,e2);
					}
					_objbs.d(ex2);
				}
			}
		}
		

		
		/// <summary>A set of properties related to firewall access.</summary>
		[Browsable(true)]
		[Description("A set of properties related to firewall access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("SPDocuments")]
		public Firewall Firewall {
			// Each read builds a new Firewall wrapper around what _objbs.ci returns, so two reads
			// give distinct objects, and a null inner value gives null.
			get {
				ibr30d2 retval_ = _objbs.ci();
				return retval_ != null ? new Firewall(retval_) : null;
			}
			set {
				try {
					// Null is passed through as null. Other values are unwrapped and go to an
					// overload of _objbs.a chosen by the type Unwrap returns, the same method name
					// the Proxy and SSLAcceptServerCert setters use.
					_objbs.a(value != null ? value.Unwrap() : null);
				}
				catch (ibr30b6 ex) {
					throw new InSPSpdocumentsException(ex);
				}
			}
		}
		
		/// <summary>
		///  Internal method to aid designer serialization. To be used by the designer host only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			// Serialized whenever the getter yields a wrapper, which means this check calls into
			// _objbs even at design time.
			return (Firewall != null);
		}


		/// <summary>
		/// Set only when the constructor's last licensing branch runs LicenseManager.Validate;
		/// MyDispose disposes it.
		/// </summary>
		private System.ComponentModel.License license = null;
		

		/// <summary>
		/// Clears license after disposing it so a second call skips it. _objbs is not cleared, so a
		/// repeat call disposes it again.
		/// </summary>
		private void MyDispose() {
			// free unmanaged resources...
			if (license != null) {
				license.Dispose();
				license = null;
			}
			if (_objbs != null) _objbs.Dispose();
		}
		/// <summary>
		/// MyDispose runs regardless of the disposing flag, and the finally makes sure base.Dispose
		/// runs even if MyDispose throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				// free managed resources...
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}

		/// <summary>Information about the component.</summary>
		[Editor(typeof(AboutSpdocumentsTypeEditor), typeof(UITypeEditor))]
		[Description("Information about the component. Click to visit the product web page.")]
		[ParenthesizePropertyName(true)]
		[DefaultValue("SharePoint Integrator V3 - www.vendor.example")]
		public string About {
			// Returns a fixed string; the setter discards whatever is assigned.
			get { return "SharePoint Integrator V3 [Build 4330]"; }
			set { }
		}
	
		private static Object GetHttpContextBase() {
			return null;
		}
	
		private static Object GetHttpContext() {
			try {
				return GetHttpContextBase();
			} catch {
				return null;
			}
		}
	
		/// <summary>In-design license validation.</summary>
		public Spdocuments() : this(null, null) {
		}
		
		/// <summary>Runtime license validation.</summary>
		public Spdocuments(String rtk) : this(null, rtk) {
		}
		
		/// <summary>In-design license validation.</summary>
		public Spdocuments(IContainer container) : this(container, null) {
		}

		/// <summary>
		/// True once the runtime key has been handled. Every public method checks it and, while it
		/// is false, calls ibr30gi.a with _rtkbs before doing its work.
		/// </summary>
		private bool rtk_pass = false;
		/// <summary>Development license constructor.</summary>
		public Spdocuments(IContainer container, String rtk) {
			// The component is added to the container before _objbs exists, so it stays registered
			// even if later setup fails.
			if (container != null)
				container.Add(this);

			// An ibr30b6 thrown anywhere in this block is swallowed, so any defaults after the
			// failing call stay unset. If creating the ibr30hk itself throws, _objbs stays null.
			try {
				// Each default below uses the same call as a property setter: l(4) as AuthScheme,
				// e as DocumentLibrary, h as LocalFile, l(string) as Password, an(60) as Timeout,
				// j as URL and k as User.
				_objbs = new ibr30hk(this, this);
				
		//Set default values for properties
		
				_objbs.l(4);
				
				_objbs.e("");
				
				_objbs.h("");
				
				_objbs.l("");
				
				_objbs.an(60);
				
				_objbs.j("");
				
				_objbs.k("");
				
			} catch (ibr30b6) {}
			
			
		//Register provider for run-time evaluation
		
			if (ibr30hn.a()) {
				// When ibr30hn.a() returns true, no key is registered and rtk_pass is set at once,
				// so public methods skip ibr30gi.a entirely.
				rtk_pass = true;
			}
			else if (rtk != null) {
				// A key passed to the constructor is kept for RuntimeLicense and registered
				// immediately; an exception from ibr30gi.a here is not caught and leaves the
				// constructor.
				this._rtkbs = rtk;
				ibr30gi.a(0xA,typeof(Spdocuments),rtk);
				rtk_pass = true;
			} else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				System.Threading.Monitor.Enter(typeof(System.ComponentModel.LicenseManager));
				try {
					LicenseContext prev = LicenseManager.CurrentContext;
					try {
						LicenseManager.CurrentContext = new ibr30fb();
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(Spdocuments), this);
					} catch(Exception) {
					}
					finally {
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = prev;
					}
				}
				finally {
					System.Threading.Monitor.Exit(typeof(System.ComponentModel.LicenseManager));
				}
			} else {
				// LicenseManager.Validate throws LicenseException when no license can be granted,
				// so construction fails in that case; otherwise the returned license is kept for
				// disposal. rtk_pass stays false on this path, so the first public method call
				// still runs ibr30gi.a with _rtkbs, which is null unless RuntimeLicense was set.
				license = LicenseManager.Validate(typeof(Spdocuments), this);
			}
	
		}
		

		
		[Browsable(false)]
		[DefaultValue("")]
		[Category("SPDocuments")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			// Returns a cached non-empty key. Otherwise it asks ibr30gi.a for one and caches the
			// result, swallowing any exception and ignoring dwret. It returns "" rather than null.
			get {
				if (this._rtkbs != null && this._rtkbs.Length > 0) return this._rtkbs;
				try
				{
					int dwret = 0;
					this._rtkbs = ibr30gi.a(0xA,typeof(Spdocuments), ref dwret);
				} catch (Exception) { }
				return (_rtkbs == null ? "" : _rtkbs);
			}
			// Null and "" are ignored, and "-" clears the key. Because "-" is non-empty, the first
			// line stores it and the second resets it to null, so the next read fetches a key
			// again.
			set {
				if (value != null && value.Length > 0) this._rtkbs = value;
				if (value == "-") this._rtkbs = null;
			}
		}
		
		/// <summary>A set of properties related to proxy access.</summary>
		[Browsable(true)]
		[Description("A set of properties related to proxy access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("SPDocuments")]
		public Proxy Proxy {
			// Same pattern as Firewall: a new Proxy wrapper per read around _objbs.a6, and null
			// passed through on write.
			get {
				ibr30c9 retval_ = _objbs.a6();
				return retval_ != null ? new Proxy(retval_) : null;
			}
			set {
				try {
					_objbs.a(value != null ? value.Unwrap() : null);
				}
				catch (ibr30b6 ex) {
					throw new InSPSpdocumentsException(ex);
				}
			}
		}
		
		/// <summary>
		///  Internal method to aid designer serialization. To be used by the designer host only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return (Proxy != null);
		}
		
		/// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
		[Browsable(true)]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("SPDocuments")]
		public Certificate SSLAcceptServerCert {
			// Builds a new Certificate wrapper per read around _objbs.ce; the setter goes through
			// the shared _objbs.a overload set.
			get {
				ibr30f retval_ = _objbs.ce();
				return retval_ != null ? new Certificate(retval_) : null;
			}
			set {
				try {
					_objbs.a(value != null ? value.Unwrap() : null);
				}
				catch (ibr30b6 ex) {
					throw new InSPSpdocumentsException(ex);
				}
			}
		}
		
		/// <summary>
		///  Internal method to aid designer serialization. To be used by the designer host only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return (SSLAcceptServerCert != null);
		}
		
		/// <summary>The certificate to be used during SSL negotiation.</summary>
		[Browsable(true)]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		[Description("The certificate to be used during SSL negotiation.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("SPDocuments")]
		public Certificate SSLCert {
			// Unlike SSLAcceptServerCert, this is written through _objbs.ad, an overload distinct
			// from the parameterless ad that the URL getter reads.
			get {
				ibr30f retval_ = _objbs.ac();
				return retval_ != null ? new Certificate(retval_) : null;
			}
			set {
				try {
					_objbs.ad(value != null ? value.Unwrap() : null);
				}
				catch (ibr30b6 ex) {
					throw new InSPSpdocumentsException(ex);
				}
			}
		}
		
		/// <summary>
		///  Internal method to aid designer serialization. To be used by the designer host only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return (SSLCert != null);
		}
		
		/// <summary>The server certificate for the last established connection.</summary>
		[ReadOnly(true)]
		[Description("The server certificate for the last established connection.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Category("SPDocuments")]
		public Certificate SSLServerCert {
			// Read-only: wraps _objbs.cm on each read and gives null when that returns null.
			get {
				ibr30f retval_ = _objbs.cm();
				return retval_ != null ? new Certificate(retval_) : null;
			}
		}
		
		/// <summary>
		///  Internal method to aid designer serialization. To be used by the designer host only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			// Always false, so the designer never writes this read-only value.
			return false;
		}
		
		
		/// <summary>A collection of document versions.</summary>
		[Browsable(true)]
		[Description("A collection of document versions.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("SPDocuments")]
		public SPVersionList Versions {
			get {
				// Each read builds a new SPVersionList from _objbs.d() with true as its second
				// argument, so two reads give distinct list objects.
				return new SPVersionList(_objbs.d(), true);
			}
		}



		/// <summary>The authentication scheme to be used while authenticating with the server.</summary>
		[Browsable(true)]
		[DefaultValue(SpdocumentsAuthSchemes.authNtlm)]
		[Description("The authentication scheme to be used while authenticating with the server.")]
		[Category("SPDocuments")]
		public SpdocumentsAuthSchemes AuthScheme {
			// Getters in this class are not wrapped, so their exceptions pass through as they are.
			// The setter casts the enum to int with no range check, and only an ibr30b6 from
			// _objbs.l becomes InSPSpdocumentsException. _objbs.l(int) here and _objbs.l(string)
			// in Password are different overloads.
			get { return (SpdocumentsAuthSchemes) _objbs.a4(); }
			set {
				try {
					_objbs.l((int) value);
				}
				catch (ibr30b6 ex) {
					throw new InSPSpdocumentsException(ex);
				}
			}
		}

		/// <summary>The name of the selected document library.</summary>
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The name of the selected document library.")]
		[Category("SPDocuments")]
		public string DocumentLibrary {
			// Read through the parameterless _objbs.b and written through _objbs.e(string); GetId
			// and Reset use other overloads of b and e.
			get { return _objbs.b(); }
			set {
				try {
					_objbs.e(value);
				}
				catch (ibr30b6 ex) {
					throw new InSPSpdocumentsException(ex);
				}
			}
		}
		/// <summary>The current status of the component.</summary>
		[Browsable(true)]
		[DefaultValue(true)]
		[Description("The current status of the component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("SPDocuments")]
		[ReadOnly(true)]
		public bool Idle {
			// Read-only, taken from _objbs.a7 on every access with no caching.
			get { return _objbs.a7(); }
		}

		/// <summary>The path to a local file for downloading.</summary>
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The path to a local file for downloading.")]
		[Category("SPDocuments")]
		public string LocalFile {
			// Read via _objbs.p and written via _objbs.h; the constructor starts it at an empty
			// string.
			get { return _objbs.p(); }
			set {
				try {
					_objbs.h(value);
				}
				catch (ibr30b6 ex) {
					throw new InSPSpdocumentsException(ex);
				}
			}
		}
		/// <summary>The password to use for authentication.</summary>
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The password to use for authentication.")]
		[Category("SPDocuments")]
		public string Password {
			// The getter returns the value as _objbs.z gives it. The setter shares the name l with
			// the AuthScheme setter but takes the string overload.
			get { return _objbs.z(); }
			set {
				try {
					_objbs.l(value);
				}
				catch (ibr30b6 ex) {
					throw new InSPSpdocumentsException(ex);
				}
			}
		}

		/// <summary>A timeout for the component.</summary>
		[Browsable(true)]
		[DefaultValue(60)]
		[Description("A timeout for the component.")]
		[Category("SPDocuments")]
		public int Timeout {
			// The constructor sets 60 through the same _objbs.an call, matching the DefaultValue
			// attribute, so the designer does not serialize an unchanged timeout.
			get { return _objbs.cv(); }
			set {
				try {
					_objbs.an(value);
				}
				catch (ibr30b6 ex) {
					throw new InSPSpdocumentsException(ex);
				}
			}
		}

		/// <summary>The base URL for the site.</summary>
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The base URL for the site.")]
		[Category("SPDocuments")]
		public string URL {
			// Read via the parameterless _objbs.ad and written via _objbs.j.
			get { return _objbs.ad(); }
			set {
				try {
					_objbs.j(value);
				}
				catch (ibr30b6 ex) {
					throw new InSPSpdocumentsException(ex);
				}
			}
		}
		/// <summary>The user account to use for authentication.</summary>
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The user account to use for authentication.")]
		[Category("SPDocuments")]
		public string User {
			// Read via _objbs.v and written via _objbs.k; both start empty from the constructor.
			get { return _objbs.v(); }
			set {
				try {
					_objbs.k(value);
				}
				catch (ibr30b6 ex) {
					throw new InSPSpdocumentsException(ex);
				}
			}
		}

/// <summary>
/// Each public method starts with this gate. If rtk_pass is false, it calls ibr30gi.a with the
/// stored key and then sets the flag, so the call happens once per instance. If ibr30gi.a throws,
/// the flag stays false, the method does no work, and the next call tries again. After the gate, an
/// ibr30b6 from _objbs becomes InSPSpdocumentsException. Add hands remoteFile to _objbs.i.
/// </summary>
public void Add(string remoteFile) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.i(remoteFile);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Passes folderName to _objbs.g after the same key gate.
/// </summary>
public void AddFolder(string folderName) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.g(folderName);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Passes both arguments to _objbs.b(string, string); GetId and Copy use the one- and
/// three-argument overloads of b.
/// </summary>
public void CheckIn(string remoteFile, string comment) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.b(remoteFile, comment);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Passes remoteFile to _objbs.d(string), which is distinct from the parameterless d behind
/// Versions and the d overload taking ibr30b6 that receives handler errors.
/// </summary>
public void CheckOut(string remoteFile) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.d(remoteFile);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// After the key gate, the exact, case-sensitive string "NodeID" is answered by ibr30h.a() without
/// reaching _objbs. Any other string goes to _objbs.ax, and its result is returned.
/// </summary>
public String Config(string configurationString) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}

		
			if (configurationString == @"NodeID") {
				return ibr30h.a();
			}
		
			try {
				return _objbs.ax(configurationString);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Copy and Move take the same three arguments but go to _objbs.b and _objbs.a respectively, so
/// swapping the calls changes the operation.
/// </summary>
public void Copy(string documentName, string newDocumentLibrary, string newName) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.b(documentName, newDocumentLibrary, newName);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Passes remoteFile to _objbs.c4 after the key gate.
/// </summary>
public void Delete(string remoteFile) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.c4(remoteFile);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Uses the one-string overload of _objbs.c. List, Rename and SendCustomRequest use the zero-, two-
/// and three-string overloads of c.
/// </summary>
public void DiscardCheckout(string remoteFile) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.c(remoteFile);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Calls _objbs.cx after the key gate, with no arguments and no result.
/// </summary>
public void DoEvents() {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.cx();
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Passes remoteFile to _objbs.m after the key gate.
/// </summary>
public void Get(string remoteFile) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.m(remoteFile);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Returns the string from _objbs.b(remoteFile) unchanged.
/// </summary>
public String GetId(string remoteFile) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				return _objbs.b(remoteFile);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Returns whatever _objbs.u gives for the xpath string; the expression is not checked here.
/// </summary>
public String GetXAttribute(string xpath) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				return _objbs.u(xpath);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Calls _objbs.aq. Because it goes through the same gate, a first call to Interrupt can itself
/// trigger key registration.
/// </summary>
public void Interrupt() {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.aq();
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Calls the parameterless _objbs.c and returns nothing.
/// </summary>
public void List() {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.c();
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Passes fileName to _objbs.f(string); SyncRoot's setter uses another f overload taking object.
/// </summary>
public void ListVersions(string fileName) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.f(fileName);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Goes to the three-string overload of _objbs.a, whereas Copy uses _objbs.b with the same
/// arguments.
/// </summary>
public void Move(string documentName, string newDocumentLibrary, string newName) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.a(documentName, newDocumentLibrary, newName);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Goes to the two-string overload of _objbs.c.
/// </summary>
public void Rename(string documentName, string newName) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.c(documentName, newName);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Calls the parameterless _objbs.e; the DocumentLibrary setter uses e(string).
/// </summary>
public void Reset() {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.e();
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Sends the three strings to _objbs.c and returns its string result. The URL parameter hides the
/// URL property inside this method, so the property is not read here.
/// </summary>
public String SendCustomRequest(string URL, string requestData, string otherHeaders) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				return _objbs.c(URL, requestData, otherHeaders);
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// The stream is converted by ibr30l.a before _objbs.a receives it; exceptions other than ibr30b6
/// pass through unconverted.
/// </summary>
public void SetDownloadStream(System.IO.Stream downloadStream) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.a(nsoftware.core.j2cs.ibr30l.a(downloadStream));
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
/// <summary>
/// Uses the same conversion as SetDownloadStream, but hands the result to _objbs.b instead.
/// </summary>
public void SetUploadStream(System.IO.Stream uploadStream) {
			if (!rtk_pass) {
				ibr30gi.a(0xA,typeof(Spdocuments),this._rtkbs);
				rtk_pass = true;
			}


			try {
				_objbs.b(nsoftware.core.j2cs.ibr30l.a(uploadStream));
			}
			catch (ibr30b6 ex) {
				throw new InSPSpdocumentsException(ex);
			}
		}
	}
}
