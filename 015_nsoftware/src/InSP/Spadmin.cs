/*
 * Spadmin is a designer-friendly Component that wraps one internal ibr30cy object, held in obj,
 * and forwards the coded methods and most properties to it. Every ibr30b6 failure coming back from
 * those calls is rethrown as InSPSpadminException. The internal object calls back through the
 * explicitly implemented ibr30gs and ibr30bb methods. Each of these fills an event-argument object
 * and raises the matching public event, either directly or marshalled onto the InvokeThrough
 * control's thread. The constructor runs a license check, and a coded method called before any
 * check has passed repeats it once through ibr30gi.a with the stored runtime key. Disposal
 * releases the license object first and then the internal object.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing.Design;

using nsoftware.InSP;
using nsoftware.core;

namespace nsoftware.InSP {
  ////////////////////
  //
  // The Spadmin Component.
  //

  [DefaultEvent("OnUser")]
  [System.ComponentModel.LicenseProviderAttribute(typeof(SpadminExtraValues))]
  public class Spadmin : System.ComponentModel.Component, ibr30gs {

    /// <summary>
    /// Each handler delegate takes the sender and a typed argument object. Every event-raising
    /// method below passes this component as the sender and builds the argument object before
    /// invoking.
    /// </summary>
    public delegate void OnErrorHandler(object sender, SpadminErrorEventArgs e);

    public delegate void OnGroupHandler(object sender, SpadminGroupEventArgs e);

    public delegate void OnRoleHandler(object sender, SpadminRoleEventArgs e);

    public delegate void OnSSLServerAuthenticationHandler(object sender, SpadminSSLServerAuthenticationEventArgs e);

    public delegate void OnSSLStatusHandler(object sender, SpadminSSLStatusEventArgs e);

    public delegate void OnUserHandler(object sender, SpadminUserEventArgs e);




    // ************************************************************************

    internal ibr30cy obj;
	/// <summary>
	/// Runtime license key, set by the string constructor, by the RuntimeLicense setter, or by a
	/// lookup in the RuntimeLicense getter. The first coded method called while rtk_pass is still
	/// false passes it to ibr30gi.a, and it may still be null at that point.
	/// </summary>
	private string rtk;
    /// <summary>
    /// License returned by LicenseManager.Validate on the direct validation path. It stays null on
    /// the other paths, and MyDispose disposes and clears it.
    /// </summary>
    private System.ComponentModel.License lob;

    // ************************************************************************

    #region Store implementation
    private static object GetHttpContextBase() { return null; }

    /// <summary>
    /// Calls GetHttpContextBase and turns any exception into null, so the constructor's test only
    /// ever sees an object or null. GetHttpContextBase returns null, so this does too.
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
    #endregion

    #region Constructors and Destructor

    /// <summary>
    /// The three public convenience constructors all funnel into the two-argument constructor,
    /// passing null for whichever of container and key is omitted.
    /// </summary>
    public Spadmin() : this(null, null) {}
	public Spadmin(string rtk) : this(null, rtk) {}
    public Spadmin(System.ComponentModel.IContainer container) : this(container, null) {}
    /// <summary>
    /// Only ever set to true: by the constructor when ibr30hn.a() holds or a key is supplied, and
    /// by a coded method once its ibr30gi.a call returns without throwing. After that, the
    /// per-method check is skipped for the rest of this instance's life.
    /// </summary>
    private bool rtk_pass = false;
    public Spadmin(System.ComponentModel.IContainer container, string rtk)
    {
      System.ComponentModel.LicenseContext licenseContext;

      // Registers with the container before any other setup, so the container already holds this
      // component even if the license validation below throws.
      if (container != null) container.Add(this);

      // Creates the internal object with this instance as both callback arguments, then applies
      // starting values through the same members the property setters use. an(60) matches
      // Timeout's default of 60, and j, k and the string overload of l get the empty defaults of
      // URL, User and Password. An ibr30b6 thrown here is swallowed, so construction continues
      // with whatever state was reached.
      try {
        // Create the internal SPAdmin object
        obj = new ibr30cy(this, this);

        // Set the initial values
        obj.l(4);
        obj.l("");
        obj.a(0);
        obj.an(60);
        obj.j("");
        obj.k("");
      } catch (ibr30b6) {}
      // The license path is chosen in order: ibr30hn.a() returning true needs nothing more, a key
      // given to the constructor is stored and handed to ibr30gi.a, and otherwise LicenseManager
      // validates the type. Example: with ibr30hn.a() false, new Spadmin("k1") stores "k1" in rtk
      // and sets rtk_pass, so later method calls skip their check.
      if (ibr30hn.a())
      {
        rtk_pass = true;
      } else {
        if (rtk != null)
        {
          this.rtk = rtk; ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true;
        } else {
          // The context-swapping branch runs only when an HTTP context object exists and the
          // license manager reports runtime usage. Otherwise Validate runs directly, and a
          // LicenseException from it propagates out of the constructor.
          if ((GetHttpContext() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime))
          {
            // Locking on the LicenseManager type serializes this context swap across all
            // instances, because CurrentContext is process-wide static state.
            lock (typeof(System.ComponentModel.LicenseManager))
            {
                licenseContext = System.ComponentModel.LicenseManager.CurrentContext;
                try
                {
                  // An ibr30fb context is installed and locked with licenseManagerLock, so other
                  // code cannot replace CurrentContext while Validate runs. Any exception from
                  // these steps is swallowed, and the license Validate returns is not kept.
                  System.ComponentModel.LicenseManager.CurrentContext = new ibr30fb();
                  System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
                  System.ComponentModel.LicenseManager.Validate(typeof(Spadmin), this);
                }
                catch (Exception){}
                finally
                {
                  // Always unlocks with the same object used to lock and restores the saved
                  // context, even when Validate fails, so later license checks elsewhere see the
                  // original context.
                  System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
                  System.ComponentModel.LicenseManager.CurrentContext = licenseContext;
                }
            }
          }
          else { lob = System.ComponentModel.LicenseManager.Validate(typeof(Spadmin), this); }
        }
      }
    }

    /// <summary>
    /// Static so that every instance locks and unlocks LicenseManager's context with one shared
    /// object; UnlockContext must receive the same object that was passed to LockContext.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    /// <summary>
    /// Disposes the license first and nulls the field, so a repeated call skips it. The internal
    /// object is disposed whenever the field is non-null.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      if (obj != null) obj.Dispose();
    }

    [Category("SPAdmin")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [DefaultValue("")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense {
      // Returns the stored key when it is non-empty. Otherwise it asks ibr30gi.a for a key for
      // this type and caches the result in rtk, ignoring the error number and any exception. It
      // returns "" when nothing comes back.
      get {
        if ((rtk != null) && (rtk.Length > 0)) return rtk; else {
          try {
            int errorNumber = 0;
            rtk = ibr30gi.a(13, typeof(Spadmin), ref errorNumber);
          } catch (Exception) { }
          return (rtk == null) ? "" : rtk;
        }
      }
      // Null or empty values leave the key unchanged. The value "-" is first stored and then
      // replaced by null, which clears it. Example: after setting "-", the next getter read falls
      // back to the ibr30gi.a lookup.
      set {
        if ((value != null) && (value.Length > 0)) rtk = value;
        if (value == "-") rtk = null;
      }
    }


    /// <summary>
    /// The finally block lets the Component base class complete its own disposal even when
    /// MyDispose throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }

    #endregion

    #region Properties
    [System.ComponentModel.Editor(typeof(AboutSpadminTypeEditor),typeof(System.Drawing.Design.UITypeEditor))]
    [DefaultValue("SharePoint Integrator V3 - www.vendor.example")]
    [Description("Information about the component. Click to visit the product web page.")]
    [ParenthesizePropertyName(true)]
    public string About {
      // The getter returns a fixed build string and the setter discards its value, so assignments
      // have no effect; the property is shown in the designer through AboutSpadminTypeEditor.
      get { return "SharePoint Integrator V3 [Build 4330]"; }
      set {  }
    }

    
    #endregion

    #region Events

    /// <summary>
    /// Raised by ibr30gs.h, and also directly by every other event method whenever one of their
    /// handlers throws.
    /// </summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;

    /// <summary>
    /// Raised once per ibr30gs.c callback from the internal object.
    /// </summary>
    [Description("Fired for each group.")]
    public event OnGroupHandler OnGroup;

    /// <summary>
    /// Raised by the ibr30gs.a overload that carries role fields.
    /// </summary>
    [Description("Fired for each role.")]
    public event OnRoleHandler OnRole;

    /// <summary>
    /// Raised by ibr30bb.de; the handler's Accept value is copied back to the internal object's
    /// array.
    /// </summary>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

    /// <summary>
    /// Raised once per ibr30bb.dd callback with a single message.
    /// </summary>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;

    /// <summary>
    /// Raised by the ibr30gs.a overload that carries user fields.
    /// </summary>
    [Description("Fired for each user.")]
    public event OnUserHandler OnUser;

    #endregion

    #region Runtime-Only Properties
    #region InvokeThrough implementation
    /// <summary>
    /// When this control is set and its InvokeRequired is true, every event is posted to its thread
    /// with BeginInvoke and the raising thread waits. When it is null or already on that thread,
    /// handlers run directly on the raising thread.
    /// </summary>
    Control invoker = null;
    [DefaultValue(null)]
    [Browsable(true)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public Control InvokeThrough {
      get { return invoker; }
      set { invoker = value; }
    }
    #endregion

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot {
      // Both accessors go straight to the internal object, getting through c5 and setting through
      // its ibr30hn view. Nothing is stored in this class, and the designer neither shows nor
      // serializes the property.
      get { return obj.c5(); }
      set { ((ibr30hn)obj).f(value); }
    }

    #endregion

#region Event firing methods

    /// <summary>
    /// Raises OnError with the code and description supplied by the internal object. If an OnError
    /// handler throws, the exception is wrapped in an ibr30b6 with code -1 and passed to d on the
    /// internal object's ibr30hn view. OnError is not raised again, so a failing error handler is
    /// not called a second time.
    /// </summary>
    void ibr30gs.h(int errorCode, string description) {
      if (OnError != null) {
        SpadminErrorEventArgs args = new SpadminErrorEventArgs();
        args._ErrorCode = errorCode;
        args._Description = description;
			  try
				{
				  // On the marshalled path, BeginInvoke queues the handler on the control's
				  // thread. This thread then polls IsCompleted, calling ibr30f6.a(this, 10)
				  // between checks, and EndInvoke finishes the call. lock(this) stops two
				  // callbacks on different threads from marshalling through this component at the
				  // same time.
				  if ((invoker != null) && invoker.InvokeRequired)
				  {
					System.IAsyncResult ar;
					lock (this) {
					  ar = invoker.BeginInvoke(OnError, new object[]{this, args});
					  while (!ar.IsCompleted) ibr30f6.a(this, 10);
					  invoker.EndInvoke(ar);
					}
				  }
				  else OnError(this, args);
				}
				catch (Exception ex) {
					// Example: a handler throwing an exception with message "bad value" becomes an
					// ibr30b6 with code -1 and message "External application error: bad value".
					ibr30b6 noex = new ibr30b6(ex, -1, "External application error: " + ex.Message);
					((ibr30hn)obj).d(noex);
				}
      }
    }

    /// <summary>
    /// Raises OnGroup with the five group fields copied into the arguments. When no handler is
    /// attached, the arguments are never built and nothing happens.
    /// </summary>
    void ibr30gs.c(string description, string id, string name, string ownerId, string ownerType) {
      if (OnGroup != null) {
        SpadminGroupEventArgs args = new SpadminGroupEventArgs();
        args._Description = description;
        args._Id = id;
        args._Name = name;
        args._OwnerId = ownerId;
        args._OwnerType = ownerType;
			  try
				{
				  if ((invoker != null) && invoker.InvokeRequired)
				  {
					System.IAsyncResult ar;
					lock (this) {
					  ar = invoker.BeginInvoke(OnGroup, new object[]{this, args});
					  while (!ar.IsCompleted) ibr30f6.a(this, 10);
					  invoker.EndInvoke(ar);
					}
				  }
				  else OnGroup(this, args);
				}
				catch (Exception ex) {
					// A throwing handler is reported twice. First comes an OnError event with
					// ErrorCode from a() and Description from b(), raised directly rather than
					// through InvokeThrough. Then the wrapper goes to d. An exception thrown by
					// that OnError handler is not caught here.
					ibr30b6 noex = new ibr30b6(ex, -1, "External application error: " + ex.Message);
                    if (OnError != null)
                    {
                      SpadminErrorEventArgs errorargs = new SpadminErrorEventArgs();
                      errorargs._ErrorCode = noex.a();
                      errorargs._Description = noex.b();
                      OnError(this, errorargs);
                    }
					((ibr30hn)obj).d(noex);
				}
      }
    }

    /// <summary>
    /// Raises OnRole with the description, hidden flag, id, name, permissions and role type. The
    /// permissions value is copied as a long without change.
    /// </summary>
    void ibr30gs.a(string description, bool hidden, string id, string name, long permissions, string roleType) {
      if (OnRole != null) {
        SpadminRoleEventArgs args = new SpadminRoleEventArgs();
        args._Description = description;
        args._Hidden = hidden;
        args._Id = id;
        args._Name = name;
        args._Permissions = permissions;
        args._RoleType = roleType;
			  try
				{
				  if ((invoker != null) && invoker.InvokeRequired)
				  {
					System.IAsyncResult ar;
					lock (this) {
					  ar = invoker.BeginInvoke(OnRole, new object[]{this, args});
					  while (!ar.IsCompleted) ibr30f6.a(this, 10);
					  invoker.EndInvoke(ar);
					}
				  }
				  else OnRole(this, args);
				}
				catch (Exception ex) {
					ibr30b6 noex = new ibr30b6(ex, -1, "External application error: " + ex.Message);
                    if (OnError != null)
                    {
                      SpadminErrorEventArgs errorargs = new SpadminErrorEventArgs();
                      errorargs._ErrorCode = noex.a();
                      errorargs._Description = noex.b();
                      OnError(this, errorargs);
                    }
					((ibr30hn)obj).d(noex);
				}
      }
    }

    /// <summary>
    /// The accept flag travels in a one-element array so the handler's decision can flow back:
    /// args.Accept starts as accept[0] and is copied back afterwards, even if the handler threw.
    /// Example: with accept[0] false, a handler that sets Accept to true leaves accept[0] true.
    /// With no handler attached, accept[0] is left untouched. The array must have at least one
    /// element.
    /// </summary>
    void ibr30bb.de(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        SpadminSSLServerAuthenticationEventArgs args = new SpadminSSLServerAuthenticationEventArgs();
        args._CertEncodedB = certEncoded;
        args._CertSubject = certSubject;
        args._CertIssuer = certIssuer;
        args._Status = status;		  args._Accept = accept[0];
			  try
				{
				  if ((invoker != null) && invoker.InvokeRequired)
				  {
					System.IAsyncResult ar;
					lock (this) {
					  ar = invoker.BeginInvoke(OnSSLServerAuthentication, new object[]{this, args});
					  while (!ar.IsCompleted) ibr30f6.a(this, 10);
					  invoker.EndInvoke(ar);
					}
				  }
				  else OnSSLServerAuthentication(this, args);
				}
				catch (Exception ex) {
					ibr30b6 noex = new ibr30b6(ex, -1, "External application error: " + ex.Message);
                    if (OnError != null)
                    {
                      SpadminErrorEventArgs errorargs = new SpadminErrorEventArgs();
                      errorargs._ErrorCode = noex.a();
                      errorargs._Description = noex.b();
                      OnError(this, errorargs);
                    }
					((ibr30hn)obj).d(noex);
				}
// Runs only after EndInvoke or the direct call has returned, so the value copied is the handler's
// final choice.
accept[0] = args._Accept;
      }
    }

    /// <summary>
    /// Raises OnSSLStatus with one progress message per callback, using the same dispatch and error
    /// handling as the other events.
    /// </summary>
    void ibr30bb.dd(string message) {
      if (OnSSLStatus != null) {
        SpadminSSLStatusEventArgs args = new SpadminSSLStatusEventArgs();
        args._Message = message;
			  try
				{
				  if ((invoker != null) && invoker.InvokeRequired)
				  {
					System.IAsyncResult ar;
					lock (this) {
					  ar = invoker.BeginInvoke(OnSSLStatus, new object[]{this, args});
					  while (!ar.IsCompleted) ibr30f6.a(this, 10);
					  invoker.EndInvoke(ar);
					}
				  }
				  else OnSSLStatus(this, args);
				}
				catch (Exception ex) {
					ibr30b6 noex = new ibr30b6(ex, -1, "External application error: " + ex.Message);
                    if (OnError != null)
                    {
                      SpadminErrorEventArgs errorargs = new SpadminErrorEventArgs();
                      errorargs._ErrorCode = noex.a();
                      errorargs._Description = noex.b();
                      OnError(this, errorargs);
                    }
					((ibr30hn)obj).d(noex);
				}
      }
    }

    /// <summary>
    /// Raises OnUser with the eight user fields. This ibr30gs.a overload is told apart from the
    /// role overload by its parameter list.
    /// </summary>
    void ibr30gs.a(string email, string id, bool isDomainGroup, bool isSiteAdmin, string loginName, string name, string notes, string sid) {
      if (OnUser != null) {
        SpadminUserEventArgs args = new SpadminUserEventArgs();
        args._Email = email;
        args._Id = id;
        args._IsDomainGroup = isDomainGroup;
        args._IsSiteAdmin = isSiteAdmin;
        args._LoginName = loginName;
        args._Name = name;
        args._Notes = notes;
        args._Sid = sid;
			  try
				{
				  if ((invoker != null) && invoker.InvokeRequired)
				  {
					System.IAsyncResult ar;
					lock (this) {
					  ar = invoker.BeginInvoke(OnUser, new object[]{this, args});
					  while (!ar.IsCompleted) ibr30f6.a(this, 10);
					  invoker.EndInvoke(ar);
					}
				  }
				  else OnUser(this, args);
				}
				catch (Exception ex) {
					ibr30b6 noex = new ibr30b6(ex, -1, "External application error: " + ex.Message);
                    if (OnError != null)
                    {
                      SpadminErrorEventArgs errorargs = new SpadminErrorEventArgs();
                      errorargs._ErrorCode = noex.a();
                      errorargs._Description = noex.b();
                      OnError(this, errorargs);
                    }
					((ibr30hn)obj).d(noex);
				}
      }
    }

#endregion

#region Coded Methods
    
    #region AddGroups()
    /// <summary>
    /// Creates a new group in the SharePoint site.
    /// </summary>
    public void AddGroups()
    {
      // Every coded method starts with this check. If no check has passed yet, ibr30gi.a runs with
      // the current key, which may be null, and rtk_pass is set so later calls skip it. Only
      // ibr30b6 is converted to InSPSpadminException; exceptions of other types pass through
      // unchanged.
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.b();	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region AddGroupsToRole()
    /// <summary>
    /// Assigns a group to a role.
    /// </summary>
    public void AddGroupsToRole(string roleName)
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        // Uses the one-argument overload of b, while AddGroups uses the parameterless one and
        // DeleteGroupFromRole the two-argument one; the compiler picks between them by argument
        // count.
        obj.b(roleName);	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region AddRoles()
    /// <summary>
    /// Creates a new role in the SharePoint site.
    /// </summary>
    public void AddRoles()
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.k();	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region AddSite()
    /// <summary>
    /// Creates a new site.
    /// </summary>
    public void AddSite()
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.c();	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region AddUsersToGroup()
    /// <summary>
    /// Assigns a user to a group.
    /// </summary>
    public void AddUsersToGroup(string groupName)
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.a(groupName);	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region AddUsersToRole()
    /// <summary>
    /// Assigns a user to a role.
    /// </summary>
    public void AddUsersToRole(string roleName)
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.g(roleName);	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region Config()
    /// <summary>
    ///  Sets or retrieves a configuration setting.
    /// </summary>
    public string Config(string configurationString) {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      // An exact, case-sensitive match on "NodeID" is answered by ibr30h.a() without the internal
      // object and outside the try, so its exceptions are not converted. Example: "nodeid" does
      // not match and goes to obj.ax like any other string.
      if (configurationString == "NodeID") { return ibr30h.a(); }
      try {
        return obj.ax(configurationString);
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region DeleteGroup()
    /// <summary>
    /// Deletes a group from the SharePoint site.
    /// </summary>
    public void DeleteGroup(string groupName)
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.c(groupName);	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region DeleteGroupFromRole()
    /// <summary>
    /// Removes a group from a role.
    /// </summary>
    public void DeleteGroupFromRole(string roleName, string groupName)
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        // The role name is passed before the group name, the same order as the public parameters.
        obj.b(roleName, groupName);	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region DeleteRole()
    /// <summary>
    /// Deletes a role from the SharePoint site.
    /// </summary>
    public void DeleteRole(string roleName)
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.d(roleName);	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region DeleteSite()
    /// <summary>
    /// Deletes a site from the SharePoint server.
    /// </summary>
    public void DeleteSite(string URL)
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.e(URL);	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region DeleteUser()
    /// <summary>
    /// Deletes a user from the SharePoint site.
    /// </summary>
    public void DeleteUser(string userLoginName)
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.f(userLoginName);	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region DeleteUserFromGroup()
    /// <summary>
    /// Removes a user from a group.
    /// </summary>
    public void DeleteUserFromGroup(string groupName, string userLoginName)
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.c(groupName, userLoginName);	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region DeleteUserFromRole()
    /// <summary>
    /// Removes a user from a role.
    /// </summary>
    public void DeleteUserFromRole(string roleName, string userLoginName)
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        // Role name first, then login name; DeleteUserFromGroup uses the same order with the group
        // name first.
        obj.a(roleName, userLoginName);	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region DoEvents()
    /// <summary>
    ///  Accept calls from the OS.
    /// </summary>
    public void DoEvents() {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.cx();	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region Interrupt()
    /// <summary>
    /// Interrupts the current action.
    /// </summary>
    public void Interrupt()
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.aq();	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region ListGroups()
    /// <summary>
    /// Lists all of the groups on the site.
    /// </summary>
    public void ListGroups()
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.a();	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region ListGroupsOfUser()
    /// <summary>
    /// Lists the groups that a user is part of.
    /// </summary>
    public void ListGroupsOfUser(string userLogin)
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.n(userLogin);	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region ListRoles()
    /// <summary>
    /// Lists the roles assocated with the site.
    /// </summary>
    public void ListRoles()
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.h();	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region ListRolesOfUser()
    /// <summary>
    /// Lists the roles that a user is assigned to.
    /// </summary>
    public void ListRolesOfUser(string userLogin)
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.i(userLogin);	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region ListUsers()
    /// <summary>
    /// Lists the users of a site.
    /// </summary>
    public void ListUsers()
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.i();	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region Reset()
    /// <summary>
    ///  Resets an SPAdmin connection.
    /// </summary>
    public void Reset() {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.e();	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region UpdateGroups()
    /// <summary>
    /// Updates the current group properties.
    /// </summary>
    public void UpdateGroups()
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.j();	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region UpdateRoles()
    /// <summary>
    /// Updates the current role properties.
    /// </summary>
    public void UpdateRoles()
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.n();	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion
    #region UpdateUsers()
    /// <summary>
    /// Updates the current user properties.
    /// </summary>
    public void UpdateUsers()
    {
      if (!rtk_pass) { ibr30gi.a(13, typeof(Spadmin), rtk); rtk_pass = true; }
      try {
        obj.m();	return;
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
    }

    #endregion

    #endregion // Coded Methods


    #region Public Properties

    [DefaultValue(nsoftware.InSP.SpadminAuthSchemes.authNtlm)]
    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("The authentication scheme to be used while authenticating with the server.")]
    public SpadminAuthSchemes AuthScheme {
      // The getter casts the internal int back to the enum, so an int with no named member still
      // yields a value without error. The setter passes the enum's underlying int to the same
      // member the constructor calls with 4.
      get { return (SpadminAuthSchemes) obj.a4(); }
      set {
      try {
        obj.l((int) value);
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
      }
    }

    [DefaultValue(true)]
    [ReadOnly(true)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("SPAdmin")]
    [Description("The current status of the component.")]
    public bool Idle {
      // Getter only, read from the internal object on each access; nothing is cached in this
      // class.
      get { return obj.a7(); }
    }

    [DefaultValue("")]
    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("The password to use for authentication.")]
    public string Password {
      get { return obj.z(); }
      set {
      try {
        obj.l(value);
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
      }
    }

    [DefaultValue(nsoftware.InSP.SpadminSiteLevels.slSiteCollection)]
    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("The site level.")]
    public SpadminSiteLevels SiteLevel {
      // Forwards to the same a(int) member the constructor calls with 0, with the same int-to-enum
      // cast rules as AuthScheme.
      get { return (SpadminSiteLevels) obj.g(); }
      set {
      try {
        obj.a((int) value);
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
      }
    }

    [DefaultValue(60)]
    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("A timeout for the component.")]
    public int Timeout {
      // Read from the internal object on each access; the constructor's an(60) call matches the
      // declared default of 60.
      get { return obj.cv(); }
      set {
      try {
        obj.an(value);
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
      }
    }

    [DefaultValue("")]
    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("The base URL for the site.")]
    public string URL {
      get { return obj.ad(); }
      set {
      try {
        obj.j(value);
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
      }
    }

    [DefaultValue("")]
    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("The user account to use for authentication.")]
    public string User {
      get { return obj.v(); }
      set {
      try {
        obj.k(value);
      } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
      }
    }

    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("A set of properties related to firewall access.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Firewall Firewall {
      get {
        // The getter wraps a non-null internal value in a new Firewall on each read and returns
        // null as null. The setter unwraps the value, passes null through, and calls through the
        // ibr30dq view of obj.
        nsoftware.core.ibr30d2 val = obj.ci();
        return (val != null) ? new Firewall(val) : null;
      }
      set {
          try {
            ((ibr30dq)obj).a(value != null ? value.Unwrap() : null);
          } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
      }
    }

    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("A collection of SharePoint groups.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public SPGroupList Groups {
      get {
        // Each read builds a new SPGroupList around obj.f(), so two reads return different wrapper
        // objects over the same internal data.
        return new SPGroupList(obj.f(), false);
      }
      }

    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("A set of properties related to proxy access.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Proxy Proxy {
      get {
        nsoftware.core.ibr30c9 val = obj.a6();
        return (val != null) ? new Proxy(val) : null;
      }
      set {
          try {
            // The Proxy and SiteInfo setters both call obj.a, and the overload used is chosen by
            // the compile-time type of the unwrapped value.
            obj.a(value != null ? value.Unwrap() : null);
          } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
      }
    }

    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("A collection of SharePoint roles.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public SPRoleList Roles {
      get {
        return new SPRoleList(obj.o(), false);
      }
      }

    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("The site definition.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public SPSiteInfo SiteInfo {
      get {
        // Same wrap-on-read and unwrap-on-write pattern as Firewall; a null internal value reads
        // back as null.
        nsoftware.core.ibr30fw val = obj.d();
        return (val != null) ? new SPSiteInfo(val) : null;
      }
      set {
          try {
            obj.a(value != null ? value.Unwrap() : null);
          } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
      }
    }

    [Editor(typeof(CertificateUITypeEditor),typeof(System.Drawing.Design.UITypeEditor))]
    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLAcceptServerCert {
      get {
        // Read and written like Firewall, with the setter going through the ibr30dq view.
        nsoftware.core.ibr30f val = obj.ce();
        return (val != null) ? new Certificate(val) : null;
      }
      set {
          try {
            ((ibr30dq)obj).a(value != null ? value.Unwrap() : null);
          } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
      }
    }

    [Editor(typeof(CertificateUITypeEditor),typeof(System.Drawing.Design.UITypeEditor))]
    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("The certificate to be used during SSL negotiation.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLCert {
      get {
        // Each read builds a new Certificate around the internal value; the setter stores through
        // obj.ad.
        nsoftware.core.ibr30f val = obj.ac();
        return (val != null) ? new Certificate(val) : null;
      }
      set {
          try {
            obj.ad(value != null ? value.Unwrap() : null);
          } catch (ibr30b6 ex) { throw new InSPSpadminException(ex); }
      }
    }

    /// <summary>
    /// The designer serializes SSLCert only when a certificate is set. The check calls the getter,
    /// which builds a throwaway Certificate.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeSSLCert() { return SSLCert != null; }

    [ReadOnly(true)]
    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("The server certificate for the last established connection.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLServerCert {
      get {
        nsoftware.core.ibr30f val = obj.cm();
        return (val != null) ? new Certificate(val) : null;
      }
    }

/// <summary>
/// Always false, so the designer never writes the server certificate, which has no setter.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeSSLServerCert() { return false;}

    [Browsable(true)]
    [Category("SPAdmin")]
    [Description("A collection of SharePoint users.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public SPUserList Users {
      get {
        // Like Groups and Roles, each read builds a new SPUserList around obj.q().
        return new SPUserList(obj.q(), false);
      }
      }
    #endregion // Public Properties

    #region Designer Compatibility Properties

    /// <summary>
    /// The designer calls these ShouldSerialize methods by naming convention. Each returns true
    /// only when the matching getter returns non-null, and each check builds and discards a
    /// wrapper.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeFirewall() { return Firewall != null;}

    [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeProxy() { return Proxy != null;}

    [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeSiteInfo() { return SiteInfo != null;}

    [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null;}

    #endregion
  }
}
