/*
 * Exposes the HTTP proxy-tunnel settings of an HTTPS client as a separate options object. Each
 * property forwards to a WebTunnel-prefixed member of the client, or to UseWebTunneling and
 * ProxyResult, so values are read and written live. The object stores only the client reference
 * passed to the constructor.
 */
using SBUtils;

using System.Runtime.InteropServices;

using SBHTTPSClient;

namespace SBAS2
{
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class TElAS2WebTunnelOptions : TSBDisposableBase
	{
		/// <summary>
		/// The only state in the class; a null client makes every member throw.
		/// </summary>
		internal TElHTTPSClient FClient;

		/// <summary>
		/// Read-only and hidden from the property grid; returns the client's ProxyResult.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int ServerResult
		{
			get
			{
				return GetServerResult();
			}
		}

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

		/// <summary>
		/// Enabled maps to UseWebTunneling.
		/// </summary>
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

		/// <summary>
		/// Host maps to WebTunnelAddress.
		/// </summary>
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

		/// <summary>
		/// UserID maps to WebTunnelUserId.
		/// </summary>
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

		internal int GetServerResult()
		{
			return FClient.ProxyResult;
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

		/// <summary>
		/// Stores the client without checking it.
		/// </summary>
		public TElAS2WebTunnelOptions(TElHTTPSClient AClient) :base()
		{
			this.FClient = AClient;
		}

		/// <summary>
		/// Copies the six settable values from the source's client, with UseWebTunneling last. The
		/// read-only ServerResult is not copied.
		/// </summary>
		public void  Assign(TElAS2WebTunnelOptions Source)
		{
			FClient.WebTunnelAddress = Source.FClient.WebTunnelAddress;
			FClient.WebTunnelAuthentication = Source.FClient.WebTunnelAuthentication;
			FClient.WebTunnelPassword = Source.FClient.WebTunnelPassword;
			FClient.WebTunnelPort = Source.FClient.WebTunnelPort;
			FClient.WebTunnelUserId = Source.FClient.WebTunnelUserId;
			FClient.UseWebTunneling = Source.FClient.UseWebTunneling;
		}
	}
}
