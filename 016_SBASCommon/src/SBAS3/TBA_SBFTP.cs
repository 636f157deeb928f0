/*
 * Groups the settings of one secure FTP client object into option classes that a designer can
 * show: web tunnelling, FTP protocol and proxy settings. None of the classes stores a value of its
 * own. Each keeps a reference to the client, and every property getter and setter goes through an
 * internal accessor that reads or writes the matching client member at once. Wrappers built over
 * the same client therefore see each other's changes immediately. Assign copies values from
 * another wrapper's client into this wrapper's client one member at a time, so the two wrappers do
 * not end up sharing a client.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using SBSimpleFTPS;
using SBSocket;
using SBHTTPCommon;
using SBBlackboxProxyDefs;
using SBBlackboxServerProxyDefs;
using SBBlackboxServerProxy;
using SBConstants;
using SBUtils;
using SBX509;
using SBUDPCommon;
using SBSocks;

namespace SBAS3
{
	/// <summary>
	/// The expandable converter lets a property grid show an instance as a collapsible group of its
	/// properties instead of a single value. This class maps the client's web tunnelling members
	/// (UseWebTunneling, WebTunnelAddress and the rest) to shorter property names.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class TElAS3WebTunnelOptions : TSBDisposableBase
	{
		/// <summary>
		/// The client that actually holds the values. Only the constructor writes it, so it must be
		/// non-null before any property is read or written.
		/// </summary>
		internal TElSimpleFTPSClient FClient;

		#region Private accessor methods.
		
		/// <summary>
		/// Every accessor below is a single pass-through with no caching, validation or range
		/// check. Any checking of values is left to the client members.
		/// </summary>
		internal bool GetEnabled()
		{
			return FClient.UseWebTunneling;
		}
		
		internal void SetEnabled(bool Value)
		{
			FClient.UseWebTunneling = Value;
		}
		
		internal int GetAuthentication()
		{
			return FClient.WebTunnelAuthentication;
		}
		
		internal string GetHost()
		{
			return FClient.WebTunnelAddress;
		}
		
		internal string GetPassword()
		{
			return FClient.WebTunnelPassword;
		}
		
		internal int GetPort()
		{
			return FClient.WebTunnelPort;
		}
		
		/// <summary>
		/// Reads WebTunnelResult from the client. No setter exists for it, so it is read-only here
		/// and Assign leaves it alone.
		/// </summary>
		internal int GetServerResult()
		{
			return FClient.WebTunnelResult;
		}
		
		internal string GetUserID()
		{
			return FClient.WebTunnelUserId;
		}
		
		internal void SetAuthentication(int Value)
		{
			FClient.WebTunnelAuthentication = Value;
		}
		
		internal void SetHost(string Value)
		{
			FClient.WebTunnelAddress = Value;
		}
		
		internal void SetPassword(string Value)
		{
			FClient.WebTunnelPassword = Value;
		}
		
		internal void SetPort(int Value)
		{
			FClient.WebTunnelPort = Value;
		}
		
		internal void SetUserID(string Value)
		{
			FClient.WebTunnelUserId = Value;
		}
		
		#endregion
		
		/// <summary>
		/// Stores the given client without copying or checking it. A null argument is accepted here
		/// but makes every later property access throw NullReferenceException.
		/// </summary>
		public TElAS3WebTunnelOptions(TElSimpleFTPSClient AClient) : base()
		{
			FClient = AClient;
		}
		
		/// <summary>
		/// Copies the six tunnel settings from Source's client into this one's. ServerResult has no
		/// setter and is not copied. Source must be non-null. Passing a wrapper over the same
		/// client rewrites each value with itself. UseWebTunneling is written last, after address,
		/// credentials and port are already in place.
		/// </summary>
		public void Assign(TElAS3WebTunnelOptions Source)
		{
			FClient.WebTunnelAddress = Source.FClient.WebTunnelAddress;
			FClient.WebTunnelAuthentication = Source.FClient.WebTunnelAuthentication;
			FClient.WebTunnelPassword = Source.FClient.WebTunnelPassword;
			FClient.WebTunnelPort = Source.FClient.WebTunnelPort;
			FClient.WebTunnelUserId = Source.FClient.WebTunnelUserId;
			FClient.UseWebTunneling = Source.FClient.UseWebTunneling;
		}
		
		#region Properties.
		/// <summary>
		/// Hidden from the designer because it has no setter and only reports a value held by the
		/// client.
		/// </summary>
		[Browsable(false)]
		public int ServerResult
		{
			get
			{
				return GetServerResult();
			}
		}
		
		/// <summary>
		/// DefaultValue only tells the designer when to show the value in bold and when to
		/// serialize it, which is when it differs from 0. The client's starting value still comes
		/// from the client itself.
		/// </summary>
		[DefaultValue(0)]
		[Description("Specifies whether authentication is used when connecting to HTTP Proxy server.")]
		public int Authentication
		{
			get
			{
				return GetAuthentication();
			}

			set
			{
				SetAuthentication(value);
			}
		}
		
		[Description("Specifies whether connection is established via HTTP Proxy using HTTP CONNECT method.")]
		[DefaultValue(false)]
		public bool Enabled
		{
			get
			{
				return GetEnabled();
			}

			set
			{
				SetEnabled(value);
			}
		}
		
		[Description("Specifies the address of the HTTP Proxy server.")]
		public string Host
		{
			get
			{
				return GetHost();
			}

			set
			{
				SetHost(value);
			}
		}
		
		[Description("Specifies the password to access the HTTP Proxy server.")]
		public string Password
		{
			get
			{
				return GetPassword();
			}

			set
			{
				SetPassword(value);
			}
		}
		
		/// <summary>
		/// The designer treats any value other than 3128 as changed, even if the client started
		/// with that value.
		/// </summary>
		[Description("Specifies the port being bound for the HTTP Proxy server.")]
		[DefaultValue(3128)]
		public int Port
		{
			get
			{
				return GetPort();
			}

			set
			{
				SetPort(value);
			}
		}
		
		[Description("Specifies the user id (username) to access the HTTP Proxy server.")]
		public string UserID
		{
			get
			{
				return GetUserID();
			}

			set
			{
				SetUserID(value);
			}
		}
		
		#endregion
	}
	
	/// <summary>
	/// Maps the client's FTP-level members: login credentials and account, command options,
	/// transfer mode and type, compression, and the server extension flags.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class TElAS3FTPOptions : TSBDisposableBase
	{
		/// <summary>
		/// Plays the same role as in the tunnel wrapper. It is the only state and is written once,
		/// by the constructor.
		/// </summary>
		internal TElSimpleFTPSClient FClient;

		#region Private accessor methods.
		
		internal string GetAccountInfo()
		{
			return FClient.AccountInfo;
		}
		
		internal bool GetAdjustPasvAddress()
		{
			return FClient.AdjustPasvAddress;
		}
		
		internal short GetAuthCmd()
		{
			return FClient.AuthCmd;
		}
		
		/// <summary>
		/// This and the other Ext*Supported getters, like ModeZSupported, return flags held by the
		/// client. The class gives them no setters.
		/// </summary>
		internal bool GetExtMDTMSupported()
		{
			return FClient.ExtMDTMSupported;
		}
		
		internal bool GetExtMLSTSupported()
		{
			return FClient.ExtMLSTSupported;
		}
		
		internal bool GetExtRESTSupported()
		{
			return FClient.ExtRESTSupported;
		}
		
		internal bool GetExtSIZESupported()
		{
			return FClient.ExtSIZESupported;
		}
		
		internal bool GetExtXCRCSupported()
		{
			return FClient.ExtXCRCSupported;
		}
		
		internal bool GetExtXMD5Supported()
		{
			return FClient.ExtXMD5Supported;
		}
		
		internal bool GetExtXSHA1Supported()
		{
			return FClient.ExtXSHA1Supported;
		}
		
		/// <summary>
		/// Exposes the client's LastReceivedReply under the name LastReply.
		/// </summary>
		internal string GetLastReply()
		{
			return FClient.LastReceivedReply;
		}
		
		internal bool GetModeZ()
		{
			return FClient.ModeZ;
		}
		
		internal byte GetModeZLevel()
		{
			return FClient.ModeZLevel;
		}
		
		internal bool GetModeZSupported()
		{
			return FClient.ModeZSupported;
		}
		
		internal int GetOptions()
		{
			return FClient.Options;
		}
		
		internal bool GetPassiveMode()
		{
			return FClient.PassiveMode;
		}
		
		internal string GetPassword()
		{
			return FClient.Password;
		}
		
		internal int GetRemoteCodePage()
		{
			return FClient.RemoteCodePage;
		}
		
		internal short GetTransferType()
		{
			return FClient.TransferType;
		}
		
		internal bool GetUseFEATCmd()
		{
			return FClient.UseFEATCmd;
		}
		
		/// <summary>
		/// The client's Username member is exposed as UserName, and SetUserName writes that same
		/// member.
		/// </summary>
		internal string GetUserName()
		{
			return FClient.Username;
		}
		
		internal bool GetUseSIZECmd()
		{
			return FClient.UseSIZECmd;
		}
		
		internal void SetAccountInfo(string Value)
		{
			FClient.AccountInfo = Value;
		}
		
		internal void SetAdjustPasvAddress(bool Value)
		{
			FClient.AdjustPasvAddress = Value;
		}
		
		internal void SetAuthCmd(short Value)
		{
			FClient.AuthCmd = Value;
		}
		
		
		internal void SetModeZ(bool Value)
		{
			FClient.ModeZ = Value;
		}
		
		internal void SetModeZLevel(byte Value)
		{
			FClient.ModeZLevel = Value;
		}
		
		internal void SetOptions(int Value)
		{
			FClient.Options = Value;
		}
		
		internal void SetPassiveMode(bool Value)
		{
			FClient.PassiveMode = Value;
		}
		
		internal void SetPassword(string Value)
		{
			FClient.Password = Value;
		}
		
		internal void SetRemoteCodePage(int Value)
		{
			FClient.RemoteCodePage = Value;
		}
		
		internal void SetTransferType(short Value)
		{
			FClient.TransferType = Value;
		}
		
		internal void SetUseFEATCmd(bool Value)
		{
			FClient.UseFEATCmd = Value;
		}
		
		internal void SetUserName(string Value)
		{
			FClient.Username = Value;
		}
		
		internal void SetUseSIZECmd(bool Value)
		{
			FClient.UseSIZECmd = Value;
		}
		
		#endregion
		
		public TElAS3FTPOptions(TElSimpleFTPSClient AClient) : base()
		{
			FClient = AClient;
		}
		
		/// <summary>
		/// Copies the listed FTP options from Source's client into this one's, in the order
		/// written. The read-only Ext* flags, ModeZSupported and LastReply have no setters and are
		/// not part of the copy. Source must be non-null.
		/// </summary>
		public void Assign(TElAS3FTPOptions Source)
		{
			FClient.AccountInfo = Source.FClient.AccountInfo;
			FClient.AdjustPasvAddress = Source.FClient.AdjustPasvAddress;
			FClient.AuthCmd = Source.FClient.AuthCmd;
			FClient.ModeZ = Source.FClient.ModeZ;
			FClient.ModeZLevel = Source.FClient.ModeZLevel;
			FClient.Options = Source.FClient.Options;
			FClient.PassiveMode = Source.FClient.PassiveMode;
			FClient.Password = Source.FClient.Password;
			FClient.RemoteCodePage = Source.FClient.RemoteCodePage;
			FClient.TransferType = Source.FClient.TransferType;
			FClient.UseFEATCmd = Source.FClient.UseFEATCmd;
			FClient.Username = Source.FClient.Username;
			FClient.UseSIZECmd = Source.FClient.UseSIZECmd;
		}
		
		#region Properties.
		/// <summary>
		/// Hidden from the designer, like the other read-only members below, because these have no
		/// setter and cannot be edited in the grid.
		/// </summary>
		[Browsable(false)]
		public bool ExtMDTMSupported
		{
			get
			{
				return GetExtMDTMSupported();
			}
		}
		
		[Browsable(false)]
		public bool ExtMLSTSupported
		{
			get
			{
				return GetExtMLSTSupported();
			}
		}
		
		[Browsable(false)]
		public bool ExtRESTSupported
		{
			get
			{
				return GetExtRESTSupported();
			}
		}
		
		[Browsable(false)]
		public bool ExtSIZESupported
		{
			get
			{
				return GetExtSIZESupported();
			}
		}
		
		[Browsable(false)]
		public bool ExtXCRCSupported
		{
			get
			{
				return GetExtXCRCSupported();
			}
		}
		
		[Browsable(false)]
		public bool ExtXMD5Supported
		{
			get
			{
				return GetExtXMD5Supported();
			}
		}
		
		[Browsable(false)]
		public bool ExtXSHA1Supported
		{
			get
			{
				return GetExtXSHA1Supported();
			}
		}
		
		[Browsable(false)]
		public string LastReply
		{
			get
			{
				return GetLastReply();
			}
		}
		
		[Browsable(false)]
		public bool ModeZSupported
		{
			get
			{
				return GetModeZSupported();
			}
		}
		
		public string AccountInfo
		{
			get
			{
				return GetAccountInfo();
			}
			set
			{
				SetAccountInfo(value);
			}
		}
		
		[DefaultValue(true)]
		[Description("Specifies whether the address of the remote host in passive mode should be adjusted automatically.")]
		public bool AdjustPasvAddress
		{
			get
			{
				return GetAdjustPasvAddress();
			}
			set
			{
				SetAdjustPasvAddress(value);
			}
		}
		
		[Description("Specifies an authorization command that should be sent to server to request an explicit SSL session.")]
		[DefaultValue(0)]
		public short AuthCmd
		{
			get
			{
				return GetAuthCmd();
			}
			set
			{
				SetAuthCmd(value);
			}
		}
		
		[DefaultValue(false)]
		[Description("Specifies whether the in-flight ZLib data compression is turned on.")]
		public bool ModeZ
		{
			get
			{
				return GetModeZ();
			}
			set
			{
				SetModeZ(value);
			}
		}
		
		/// <summary>
		/// The byte type limits values to 0–255, and no narrower range is enforced here. The
		/// designer treats any value other than 8 as changed.
		/// </summary>
		[Description("Specifies the level of compression.")]
		[DefaultValue(8)]
		public byte ModeZLevel
		{
			get
			{
				return GetModeZLevel();
			}
			set
			{
				SetModeZLevel(value);
			}
		}
		
		[Description("")]
		[DefaultValue(0)]
		public int Options
		{
			get
			{
				return GetOptions();
			}
			set
			{
				SetOptions(value);
			}
		}
		
		[Description("Specifies if passive or active data transfer mode should be used for uploads and downloads.")]
		[DefaultValue(false)]
		public bool PassiveMode
		{
			get
			{
				return GetPassiveMode();
			}
			set
			{
				SetPassiveMode(value);
			}
		}
		
		[Description("Specifies a password that should be used for authentication on server side.")]
		public string Password
		{
			get
			{
				return GetPassword();
			}
			set
			{
				SetPassword(value);
			}
		}
		
		/// <summary>
		/// The designer compares the client's current value against 20127. The number is passed to
		/// the client unchanged.
		/// </summary>
		[Description("Specifies what codepage (and charset) the remote server uses.")]
		[DefaultValue(20127)]
		public int RemoteCodePage
		{
			get
			{
				return GetRemoteCodePage();
			}
			set
			{
				SetRemoteCodePage(value);
			}
		}
		
		[Description("Specifies the type of transferred data.")]
		[DefaultValue(1)]
		public short TransferType
		{
			get
			{
				return GetTransferType();
			}
			set
			{
				SetTransferType(value);
			}
		}
		
		[DefaultValue(true)]
		[Description("Specifies whether FEAT command is sent when the client is logged in.")]
		public bool UseFEATCmd
		{
			get
			{
				return GetUseFEATCmd();
			}
			set
			{
				SetUseFEATCmd(value);
			}
		}
		
		[Description("Specifies the username that should be used for authentication on server side.")]
		public string UserName
		{
			get
			{
				return GetUserName();
			}
			set
			{
				SetUserName(value);
			}
		}
		
		[DefaultValue(true)]
		[Description("Specifies whether SIZE command is sent when the data is downloaded.")]
		public bool UseSIZECmd
		{
			get
			{
				return GetUseSIZECmd();
			}
			set
			{
				SetUseSIZECmd(value);
			}
		}
		
		#endregion
	}

	/// <summary>
	/// Maps the client's ProxySettings object. Each accessor reads FClient.ProxySettings again, so
	/// it always targets whatever settings object the client holds at the time of the call.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class TElAS3ProxyOptions : TSBDisposableBase
	{
		internal TElSimpleFTPSClient FClient;

		#region Private accessor methods.
		
		internal string GetHost()
		{
			return FClient.ProxySettings.Host;
		}
		
		internal string GetPassword()
		{
			return FClient.ProxySettings.Password;
		}
		
		/// <summary>
		/// The cast narrows the client's port to ushort. In an unchecked context a value above
		/// 65535 keeps only its low 16 bits, so 65536 reads back as 0.
		/// </summary>
		internal ushort GetPort()
		{
			return (ushort)FClient.ProxySettings.Port;
		}
		
		internal short GetProxyType()
		{
			return FClient.ProxySettings.ProxyType;
		}
		
		internal string GetUserName()
		{
			return FClient.ProxySettings.Username;
		}
		
		internal void SetHost(string Value)
		{
			FClient.ProxySettings.Host = Value;
		}
		
		internal void SetPassword(string Value)
		{
			FClient.ProxySettings.Password = Value;
		}
		
		/// <summary>
		/// A ushort widens without loss into the client's port, so values 0–65535 round-trip
		/// unchanged.
		/// </summary>
		internal void SetPort(ushort Value)
		{
			FClient.ProxySettings.Port = Value;
		}
		
		internal void SetProxyType(short Value)
		{
			FClient.ProxySettings.ProxyType = Value;
		}
		
		internal void SetUserName(string Value)
		{
			FClient.ProxySettings.Username = Value;
		}
		
		#endregion
		
		public TElAS3ProxyOptions(TElSimpleFTPSClient AClient) : base()
		{
			FClient = AClient;
		}
		
		/// <summary>
		/// Copies the five proxy fields into this client's existing ProxySettings object rather
		/// than replacing the object, so this client keeps its own settings instance. Source must
		/// be non-null.
		/// </summary>
		public void Assign(TElAS3ProxyOptions Source)
		{
			FClient.ProxySettings.Host = Source.FClient.ProxySettings.Host;
		    FClient.ProxySettings.Password = Source.FClient.ProxySettings.Password;
		    FClient.ProxySettings.Port = Source.FClient.ProxySettings.Port;
		    FClient.ProxySettings.ProxyType = Source.FClient.ProxySettings.ProxyType;
		    FClient.ProxySettings.Username = Source.FClient.ProxySettings.Username;
		}
		
		#region Properties.
		
		[Description("Specifies proxy server address.")]
		public string Host
		{
			get
			{
				return GetHost();
			}
			set
			{
				SetHost(value);
			}
		}
		
		[Description("Specifies password for authorization on the proxy server.")]
		public string Password
		{
			get
			{
				return GetPassword();
			}
			set
			{
				SetPassword(value);
			}
		}
		
		/// <summary>
		/// The default of 21 applies to the grid only. The actual starting port comes from the
		/// client's ProxySettings.
		/// </summary>
		[DefaultValue(21)]
		[Description("Specifies port on the proxy server.")]
		public ushort Port
		{
			get
			{
				return GetPort();
			}
			set
			{
				SetPort(value);
			}
		}
		
		[Description("Specifies proxy server type.")]
		[DefaultValue(0)]
		public short ProxyType
		{
			get
			{
				return GetProxyType();
			}
			set
			{
				SetProxyType(value);
			}
		}
		
		[Description("Specifies username for authorization on the proxy server.")]
		public string UserName
		{
			get
			{
				return GetUserName();
			}
			set
			{
				SetUserName(value);
			}
		}
		
		#endregion
	}
}
