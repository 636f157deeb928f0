/*
 * Exposes the SOCKS proxy settings of an HTTPS client as a separate options object. Each property
 * maps to one Socks-prefixed member of the client, or to UseSocks for Enabled, and reads or writes
 * it directly. No value is stored here. Assign copies settings from one client to another through
 * the option objects that wrap them.
 */
using System;
using SBUtils;

using System.Runtime.InteropServices;

using SBHTTPSClient;
using SBSSLCommon;

namespace SBAS2
{
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class TElAS2SocksOptions : TSBDisposableBase
	{
		/// <summary>
		/// The only state in the class; every accessor dereferences it, so the client must be
		/// non-null.
		/// </summary>
		internal TElHTTPSClient FClient;

		/// <summary>
		/// Integer pass-through to SocksAuthentication, with no range check at this level.
		/// </summary>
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
		/// Enabled maps to the client's UseSocks rather than to a Socks-prefixed member.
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
		/// Host maps to SocksServer.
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

		/// <summary>
		/// Port and Version are passed through as plain ints without validation.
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

		public bool ResolveAddress
		{
			get
			{
				return GetResolveAddress();
			}
			set
			{
				SetResolveAddress(value);
			}
		}

		public bool UseIPv6
		{
			get
			{
				return GetUseIPv6();
			}
			set
			{
				SetUseIPv6(value);
			}
		}

		public string UserCode
		{
			get
			{
				return GetUserCode();
			}
			set
			{
				SetUserCode(value);
			}
		}

		public int Version
		{
			get
			{
				return GetVersion();
			}
			set
			{
				SetVersion(value);
			}
		}

 
		internal bool GetEnabled()
		{
			return FClient.UseSocks;
		}

		internal void SetEnabled(bool Value)
		{
			FClient.UseSocks = Value;
		}

		internal int GetAuthentication()
		{
			return FClient.SocksAuthentication;
		}

		internal string GetHost()
		{
			return FClient.SocksServer;
		}

		internal string GetPassword()
		{
			return FClient.SocksPassword;
		}

		internal int GetPort()
		{
			return FClient.SocksPort;
		}

		internal bool GetResolveAddress()
		{
			return FClient.SocksResolveAddress;
		}

		internal bool GetUseIPv6()
		{
			return FClient.SocksUseIPv6;
		}

		internal string GetUserCode()
		{
			return FClient.SocksUserCode;
		}

		internal int GetVersion()
		{
			return FClient.SocksVersion;
		}

		internal void SetAuthentication(int Value)
		{
			FClient.SocksAuthentication = Value;
		}

		internal void SetHost(string Value)
		{
			FClient.SocksServer = Value;
		}

		internal void SetPassword(string Value)
		{
			FClient.SocksPassword = Value;
		}

		internal void SetPort(int Value)
		{
			FClient.SocksPort = Value;
		}

		internal void SetResolveAddress(bool Value)
		{
			FClient.SocksResolveAddress = Value;
		}

		internal void SetUseIPv6(bool Value)
		{
			FClient.SocksUseIPv6 = Value;
		}

		internal void SetUserCode(string Value)
		{
			FClient.SocksUserCode = Value;
		}

		internal void SetVersion(int Value)
		{
			FClient.SocksVersion = Value;
		}

		/// <summary>
		/// Keeps a reference to the given client; option objects built on the same client see each
		/// other's changes.
		/// </summary>
		public TElAS2SocksOptions(TElHTTPSClient AClient) :base()
		{
			this.FClient = AClient;
		}

		/// <summary>
		/// Copies all nine settings this class exposes, reading each one from the source's client.
		/// UseSocks is assigned last, after the connection details it enables.
		/// </summary>
		public void  Assign(TElAS2SocksOptions Source)
		{
			FClient.SocksAuthentication = Source.FClient.SocksAuthentication;
			FClient.SocksPassword = Source.FClient.SocksPassword;
			FClient.SocksPort = Source.FClient.SocksPort;
			FClient.SocksResolveAddress = Source.FClient.SocksResolveAddress;
			FClient.SocksServer = Source.FClient.SocksServer;
			FClient.SocksUseIPv6 = Source.FClient.SocksUseIPv6;
			FClient.SocksUserCode = Source.FClient.SocksUserCode;
			FClient.SocksVersion = Source.FClient.SocksVersion;
			FClient.UseSocks = Source.FClient.UseSocks;
		}
	}
}
