using SBHTTPSClient;
using SBUtils;
using SBAS2;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace SBAS2
{
	/// <summary>
	/// Represents HTTP proxy-specific properties of AS2web transport protocol.
	/// 	
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TElAS2ProxyOptions : TSBDisposableBase
	{
		internal TElHTTPSClient FClient;

		internal bool GetEnabled()
		{
			return FClient.UseHTTPProxy;
		}

		internal string GetHost()
		{
			return FClient.HTTPProxyHost;
		}

		internal string GetPassword()
		{
			return FClient.HTTPProxyPassword;
		}

		internal int GetPort()
		{
			return FClient.HTTPProxyPort;
		}

		internal string GetUserName()
		{
			return FClient.HTTPProxyUsername;
		}

		internal void SetEnabled(bool Value)
		{
			FClient.UseHTTPProxy = Value;
		}

		internal void SetHost(string Value)
		{
			FClient.HTTPProxyHost = Value;
		}

		internal void SetPassword(string Value)
		{
			FClient.HTTPProxyPassword = Value;
		}

		internal void SetPort(int Value)
		{
			FClient.HTTPProxyPort = Value;
		}

		internal void SetUserName(string Value)
		{
			FClient.HTTPProxyUsername = Value;
		}

		/// <summary>
		/// Creates a new instance of TElAS2ProxyOptions class.
		/// </summary>
		public TElAS2ProxyOptions(TElHTTPSClient AClient)
		{
			FClient = AClient;
		}

		/// <summary>
		/// Assigns properties from one object to the another.
		/// </summary>
		/// <param name="Source">Specifies the object to copy the values from.</param>
		public void Assign(TElAS2ProxyOptions Source)
		{
			FClient.HTTPProxyHost = Source.FClient.HTTPProxyHost;
			FClient.HTTPProxyPassword = Source.FClient.HTTPProxyPassword;
			FClient.HTTPProxyPort = Source.FClient.HTTPProxyPort;
			FClient.HTTPProxyUsername = Source.FClient.HTTPProxyUsername;
			FClient.UseHTTPProxy = Source.FClient.UseHTTPProxy;
		}
		/// <summary>
		/// Specifies whether the client should use an HTTP proxy server.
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
		/// Specifies the HTTP proxy host name.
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

		/// <summary>
		/// Specifies the password for the HTTP proxy authentication.
		/// </summary>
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
		/// Specifies the HTTP proxy port.
		/// </summary>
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
		/// Specifies the usernabe for the HTTP proxy authentication.
		/// </summary>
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
	}
}
