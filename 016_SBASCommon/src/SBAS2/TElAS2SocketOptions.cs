using SBSimpleSSL;
using SBHTTPSClient;
using SBUtils;
using SBAS2;
using SBSocket;
using System.Runtime.InteropServices;
using System.ComponentModel;
namespace SBAS2
{
	/// <summary>
	/// Represents the socket properties of AS2web transport protocol.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TElAS2SocketOptions : TSBDisposableBase
	{
		internal TElHTTPSClient FClient;

		[Browsable(false)]
		public bool UsingIPv6
		{
			get
			{
				return GetUsingIPv6();
			}
		}
		internal int GetIncomingSpeedLimit()
		{
			return FClient.IncomingSpeedLimit;
		}

		internal int GetOutgoingSpeedLimit()
		{
			return FClient.OutgoingSpeedLimit;
		}

		internal int GetTimeout()
		{
			return FClient.SocketTimeout;
		}

		internal void SetIncomingSpeedLimit(int Value)
		{
			FClient.IncomingSpeedLimit = Value;
		}

		internal void SetOutgoingSpeedLimit(int Value)
		{
			FClient.OutgoingSpeedLimit = Value;
		}

		internal void SetTimeout(int Value)
		{
			FClient.SocketTimeout = Value;
		}
		internal TElClientSocketBinding GetBinding()
		{
			return FClient.SocketBinding;
		}

		internal void SetBinding(TElClientSocketBinding Value)
		{
			FClient.SocketBinding.Assign(Value);
		}

		internal bool GetUsingIPv6()
		{
			return FClient.UsingIPv6;
		}

		internal bool GetUseIPv6()
		{
			return FClient.UseIPv6;
		}

		internal void SetUseIPv6(bool Value)
		{
			FClient.UseIPv6 = Value;
		}
		internal TElDNSSettings GetDNS()
		{
			return FClient.DNS;
		}

		internal void SetDNS(TElDNSSettings AValue)
		{
			FClient.DNS.Assign(AValue);
		}

		/// <summary>
		/// Creates a new instance of TElAS2SocketOptions class.
		/// </summary>
		public TElAS2SocketOptions(TElHTTPSClient AClient)
		{
			FClient = AClient;
		}

		/// <summary>
		/// Assigns properties from one object to the another.
		/// </summary>
		/// <param name="Source">Specifies the object to copy the values from.</param>
		public void Assign(TElAS2SocketOptions Source)
		{
			FClient.IncomingSpeedLimit = Source.FClient.IncomingSpeedLimit;
			FClient.OutgoingSpeedLimit = Source.FClient.OutgoingSpeedLimit;
			FClient.SocketTimeout = Source.FClient.SocketTimeout;
			FClient.SocketBinding.Assign(Source.FClient.SocketBinding);
			FClient.UseIPv6 = Source.FClient.UseIPv6;
			FClient.DNS.Assign(Source.FClient.DNS);
		}
		/// <summary>
		/// Specifies the client socket binding.
		/// </summary>
		public TElClientSocketBinding Binding
		{
			get
			{
				return GetBinding();
			}
			set
			{
				SetBinding(value);
			}
		}

		/// <summary>
		/// Specifies the settings to use for DNS.
		/// </summary>
		public TElDNSSettings DNS
		{
			get
			{
				return GetDNS();
			}
			set
			{
				SetDNS(value);
			}
		}

		/// <summary>
		/// Specifies how many kilobytes the client can receive in one second.
		/// </summary>
		public int IncomingSpeedLimit
		{
			get
			{
				return GetIncomingSpeedLimit();
			}
			set
			{
				SetIncomingSpeedLimit(value);
			}
		}

		/// <summary>
		/// Gets how many kilobytes the client can send in one second.
		/// </summary>
		public int OutgoingSpeedLimit
		{
			get
			{
				return GetOutgoingSpeedLimit();
			}
			set
			{
				SetOutgoingSpeedLimit(value);
			}
		}

		/// <summary>
		/// Gets client socket timeout.
		/// </summary>
		public int Timeout
		{
			get
			{
				return GetTimeout();
			}
			set
			{
				SetTimeout(value);
			}
		}

		/// <summary>
		/// Specifies whether the client should use Internet Protocol v6 instead of Internet Protocol v4.
		/// </summary>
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
	}
}
