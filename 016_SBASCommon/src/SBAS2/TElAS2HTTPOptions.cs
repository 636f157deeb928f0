using System;
using SBHTTPSClient;
using SBUtils;
using SBHTTPSConstants;
using SBHTTPSCommon;
using System.ComponentModel;
using SBAS2;
using System.Runtime.InteropServices;
namespace SBAS2
{
	/// <summary>
	/// Represents HTTP-specific properties of AS2web transport protocol.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TElAS2HTTPOptions : TSBDisposableBase
	{
		internal TElHTTPSClient FClient;

		internal bool GetKeepAlive()
		{
			return FClient.PreferKeepAlive;
		}

		internal int GetMaxRedirections()
		{
			return FClient.MaxRedirections;
		}

		internal string GetPassword()
		{
			return ((TElHTTPCustomRequestParams)(FClient.RequestParameters)).Password;
		}

		internal bool GetUseDigestAuth()
		{
			return FClient.UseDigestAuth;
		}

		internal string GetUserAgent()
		{
			return ((TElHTTPCustomRequestParams)(FClient.RequestParameters)).UserAgent;
		}

		internal string GetUserName()
		{
			return ((TElHTTPCustomRequestParams)(FClient.RequestParameters)).Username;
		}

		internal TSBHTTPVersion GetVersion()
		{
			return FClient.HTTPVersion;
		}

		internal void SetKeepAlive(bool Value)
		{
			FClient.PreferKeepAlive = Value;
		}

		internal void SetMaxRedirections(int Value)
		{
			FClient.MaxRedirections = Value;
		}

		internal void SetPassword(string Value)
		{
			((TElHTTPCustomRequestParams)(FClient.RequestParameters)).Password = Value;
		}

		internal void SetUseDigestAuth(bool Value)
		{
			FClient.UseDigestAuth = Value;
		}

		internal void SetUserAgent(string Value)
		{
			((TElHTTPCustomRequestParams)(FClient.RequestParameters)).UserAgent = Value;
		}

		internal void SetUserName(string Value)
		{
			((TElHTTPCustomRequestParams)(FClient.RequestParameters)).Username = Value;
		}

		internal void SetVersion(TSBHTTPVersion Value)
		{
			FClient.HTTPVersion = Value;
		}
		internal bool GetUseCompression()
		{
			return FClient.UseCompression;
		}

		internal void SetUseCompression(bool Value)
		{
			FClient.UseCompression = Value;
		}

		internal bool GetUseNTLMAuth()
		{
			return FClient.UseNTLMAuth;
		}

		internal void SetUseNTLMAuth(bool Value)
		{
			FClient.UseNTLMAuth = Value;
		}

		/// <summary>
		/// Creates a new instance of TElAS2HTTPOptions class.
		/// </summary>
		public TElAS2HTTPOptions(TElHTTPSClient AClient)
		{
			FClient = AClient;
		}

		/// <summary>
		/// Assigns properties from one object to the another.
		/// </summary>
		/// <param name="Source">Specifies the object to copy the values from.</param>
		public void Assign(TElAS2HTTPOptions Source)
		{
			FClient.HTTPVersion = Source.FClient.HTTPVersion;
			FClient.PreferKeepAlive = Source.FClient.PreferKeepAlive;
			FClient.MaxRedirections = Source.FClient.MaxRedirections;
			FClient.UseCompression = Source.FClient.UseCompression;
			FClient.UseDigestAuth = Source.UseDigestAuth;
			((TElHTTPCustomRequestParams)(FClient.RequestParameters)).UserAgent = ((TElHTTPCustomRequestParams)(Source.FClient.RequestParameters)).UserAgent;
			((TElHTTPCustomRequestParams)(FClient.RequestParameters)).Username = ((TElHTTPCustomRequestParams)(Source.FClient.RequestParameters)).Username;
			((TElHTTPCustomRequestParams)(FClient.RequestParameters)).Password = ((TElHTTPCustomRequestParams)(Source.FClient.RequestParameters)).Password;
			FClient.UseNTLMAuth = Source.FClient.UseNTLMAuth;
		}
		/// <summary>
		/// Specifies whether the client should enable HTTP keep-alives.
		/// </summary>
		public bool KeepAlive
		{
			get
			{
				return GetKeepAlive();
			}
			set
			{
				SetKeepAlive(value);
			}
		}

		/// <summary>
		/// Specifies the maximum number of redirections allowed.
		/// </summary>
		public int MaxRedirections
		{
			get
			{
				return GetMaxRedirections();
			}
			set
			{
				SetMaxRedirections(value);
			}
		}

		/// <summary>
		/// Specifies password for the HTTP authentication.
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
		/// Specifies whether the client should request HTTP server to use compression.
		/// </summary>
		public bool UseCompression
		{
			get
			{
				return GetUseCompression();
			}
			set
			{
				SetUseCompression(value);
			}
		}

		/// <summary>
		/// Specifies whether digest authenticatioin must be used.
		/// </summary>
		public bool UseDigestAuth
		{
			get
			{
				return GetUseDigestAuth();
			}
			set
			{
				SetUseDigestAuth(value);
			}
		}

		/// <summary>
		/// Specifies whether NTLM authenticatioin must be used.
		/// </summary>
		public bool UseNTLMAuth
		{
			get
			{
				return GetUseNTLMAuth();
			}
			set
			{
				SetUseNTLMAuth(value);
			}
		}

		/// <summary>
		/// Specifies User-Agent field value to be sent with an HTTP request.
		/// </summary>
		public string UserAgent
		{
			get
			{
				return GetUserAgent();
			}
			set
			{
				SetUserAgent(value);
			}
		}

		/// <summary>
		/// Specifies username for the HTTP authentication.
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

		/// <summary>
		/// Specifies the HTTP version to use.
		/// </summary>
		public TSBHTTPVersion Version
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
	}
}
