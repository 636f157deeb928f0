/*
 * Exposes the connection-level settings of a secure FTP client as one expandable option group:
 * host address and port, socket bindings, timeouts, speed limits, buffer size, concurrent download
 * settings, IPv6 and DNS. It keeps only a client reference and forwards every get and set to the
 * matching client member. Changes therefore reach the client at once and are shared by any wrapper
 * over the same client. Assign copies the listed values from another wrapper's client.
 */
using SBSimpleFTPS;
using System.ComponentModel;
using System.Runtime.InteropServices;
using SBSocket;
using SBWinsock;
using SBConstants;
using SBUtils;

#pragma warning disable 1591

namespace SBAS3
{
	/// <summary>
	/// Mostly renames client members. For example, FTPBufferSize becomes BufferSize, SocketTimeout
	/// becomes Timeout and UseProxySettingsForDataChannel becomes UseProxyForData.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class TElAS3SocketOptions : TSBDisposableBase
	{
		/// <summary>
		/// The only state: the client given to the constructor. It must be non-null before any
		/// property is used.
		/// </summary>
		internal TElSimpleFTPSClient FClient;

		#region Private accessor methods.
		
		internal string GetAddress()
		{
			return FClient.Address;
		}
		
		internal int GetBufferSize()
		{
			return FClient.FTPBufferSize;
		}
		
		/// <summary>
		/// Returns the client's binding object itself, so changes made to it through the grid act
		/// directly on the client's binding.
		/// </summary>
		internal TElClientSocketBinding GetCommandBinding()
		{
			return FClient.CommandSocketBinding;
		}
		
		internal int GetConcurrentConnections()
		{
			return FClient.ConcurrentConnections;
		}
		
		internal TElClientSocketBinding GetDataBinding()
		{
			return FClient.DataSocketBinding;
		}
		
		internal int GetIncomingSpeedLimit()
		{
			return FClient.IncomingSpeedLimit;
		}
		
		internal int GetListenTimeout()
		{
			return FClient.ListenTimeout;
		}
		
		internal long GetMinSizeForConcurrentDownload()
		{
			return FClient.MinSizeForConcurrentDownload;
		}
		
		internal int GetOutgoingSpeedLimit()
		{
			return FClient.OutgoingSpeedLimit;
		}
		
		/// <summary>
		/// Narrows the client's port to ushort. In an unchecked context only the low 16 bits
		/// survive, so 65537 reads back as 1.
		/// </summary>
		internal ushort GetPort()
		{
			return (ushort)FClient.Port;
		}
		
		internal int GetTimeout()
		{
			return FClient.SocketTimeout;
		}
		
		internal int GetTransferTimeout()
		{
			return FClient.TransferTimeout;
		}
		
		internal bool GetUseIPv6()
		{
			return FClient.UseIPv6;
		}
		
		internal bool GetUseProxyForData()
		{
			return FClient.UseProxySettingsForDataChannel;
		}
		
		
		/// <summary>
		/// UsingIPv6 is read-only client state, separate from the UseIPv6 setting, and has no
		/// setter here.
		/// </summary>
		internal bool GetUsingIPv6()
		{
			return FClient.UsingIPv6;
		}
		
		internal void SetAddress(string Value)
		{
			FClient.Address = Value;
		}
		
		internal void SetBufferSize(int Value)
		{
			FClient.FTPBufferSize = Value;
		}
		
		internal void SetCommandBinding(TElClientSocketBinding Value)
		{
			FClient.CommandSocketBinding = Value;
		}
		
		internal void SetConcurrentConnections(int Value)
		{
			FClient.ConcurrentConnections = Value;
		}
		
		internal void SetDataBinding(TElClientSocketBinding Value)
		{
			FClient.DataSocketBinding = Value;
		}
		
		internal void SetIncomingSpeedLimit(int Value)
		{
			FClient.IncomingSpeedLimit = Value;
		}
		
		internal void SetListenTimeout(int Value)
		{
			FClient.ListenTimeout = Value;
		}
		
		internal void SetMinSizeForConcurrentDownload(long Value)
		{
			FClient.MinSizeForConcurrentDownload = Value;
		}
		
		internal void SetOutgoingSpeedLimit(int Value)
		{
			FClient.OutgoingSpeedLimit = Value;
		}
		
		internal void SetPort(ushort Value)
		{
			FClient.Port = Value;
		}
		
		internal void SetTimeout(int Value)
		{
			FClient.SocketTimeout = Value;
		}
		
		internal void SetTransferTimeout(int Value)
		{
			FClient.TransferTimeout = Value;
		}
		
		internal void SetUseIPv6(bool Value)
		{
			FClient.UseIPv6 = Value;
		}
		
		internal void SetUseProxyForData(bool Value)
		{
			FClient.UseProxySettingsForDataChannel = Value;
		}
		
		/// <summary>
		/// Returns the client's own DNS settings object, so edits made on the returned object go
		/// straight to the client.
		/// </summary>
		internal TElDNSSettings GetDNS()
        {
            return FClient.DNS;
        }
        
        /// <summary>
        /// Hands the given settings to Assign on the client's existing DNS object instead of
        /// replacing the client's reference. The client therefore keeps the same DNS instance that
        /// GetDNS returns.
        /// </summary>
        internal void SetDNS(TElDNSSettings AValue)
        {
            FClient.DNS.Assign(AValue);
        }

		#endregion
		
		/// <summary>
		/// Stores the client without copying or checking it. A null client makes every later
		/// accessor throw NullReferenceException.
		/// </summary>
		public TElAS3SocketOptions(TElSimpleFTPSClient AClient) : base()
		{
			FClient = AClient;
		}
		
		/// <summary>
		/// Writes each listed value into this client in the order written. The two socket bindings
		/// are passed as the source client's binding objects, so whether they end up shared depends
		/// on the client's setters. Read-only UsingIPv6 is not copied. Source must be non-null.
		/// </summary>
		public void Assign(TElAS3SocketOptions Source)
		{
		    FClient.Address = Source.FClient.Address;
		    FClient.CommandSocketBinding = Source.FClient.CommandSocketBinding;
		    FClient.DataSocketBinding = Source.FClient.DataSocketBinding;
			FClient.ConcurrentConnections  = Source.FClient.ConcurrentConnections;
		    FClient.FTPBufferSize = Source.FClient.FTPBufferSize;
		    FClient.IncomingSpeedLimit = Source.FClient.IncomingSpeedLimit;
		    FClient.ListenTimeout = Source.FClient.ListenTimeout;
		    FClient.MinSizeForConcurrentDownload = Source.FClient.MinSizeForConcurrentDownload;
		    FClient.OutgoingSpeedLimit = Source.FClient.OutgoingSpeedLimit;
		    FClient.Port = Source.FClient.Port;
		    FClient.SocketTimeout = Source.FClient.SocketTimeout;
		    FClient.TransferTimeout = Source.FClient.TransferTimeout;
		    FClient.UseIPv6 = Source.FClient.UseIPv6;
		    FClient.UseProxySettingsForDataChannel = Source.FClient.UseProxySettingsForDataChannel;
		    FClient.DNS.Assign(Source.FClient.DNS);
		}

		#region Properties.
		/// <summary>
		/// Hidden from the designer because it has no setter and only reports the client's state.
		/// </summary>
		[Description("Specifies whether IP v6 is used.")]
		[Browsable(false)]
		public bool UsingIPv6
		{
			get
			{
				return GetUsingIPv6();
			}
		}
		
		[Description("Specifies the address of the host to connect to.")]
		public string Address
		{
			get
			{
				return GetAddress();
			}

			set
			{
				SetAddress(value);
			}
		}
		
		[DefaultValue(1024)]
		[Description("Specifies the size of data channel chunk.")]
		public int BufferSize
		{
			get
			{
				return GetBufferSize();
			}

			set
			{
				SetBufferSize(value);
			}
		}
		
		[Description("This property specifies local binding of the command socket.")]
		public TElClientSocketBinding CommandBinding
		{
			get
			{
				return GetCommandBinding();
			}

			set
			{
				SetCommandBinding(value);
			}
		}
		
		[DefaultValue(1)]
		[Description("Specifies the maximal number of concurrent connections.")]
		public int ConcurrentConnections
		{
			get
			{
				return GetConcurrentConnections();
			}

			set
			{
				SetConcurrentConnections(value);
			}
		}
		
		[Description("This property specifies local binding of the data socket.")]
		public TElClientSocketBinding DataBinding
		{
			get
			{
				return GetDataBinding();
			}

			set
			{
				SetDataBinding(value);
			}
		}
		
        /// <summary>
        /// Has no DefaultValue, so the designer has nothing to compare this group against.
        /// Assigning a new object goes through SetDNS, which copies into the existing object
        /// instead of swapping it.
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
		/// The value is passed to the client unchanged. The designer treats anything other than 0
		/// as changed.
		/// </summary>
		[Description("Specifies the incoming traffic limit. The value of 0 (zero) means \"no limitation\".")]
		[DefaultValue(0)]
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
		
		[Description("Specifies maximal time during which the listening socket will be open in the active mode.")]
		[DefaultValue(60000)]
		public int ListenTimeout
		{
			get
			{
				return GetListenTimeout();
			}

			set
			{
				SetListenTimeout(value);
			}
		}
		
		/// <summary>
		/// The designer default of 5242880 equals 5 × 1024 × 1024.
		/// </summary>
		[Description("Specifies the minimal size of the downloaded file that makes concurrent download being used.")]
		[DefaultValue(5242880)]
		public long MinSizeForConcurrentDownload
		{
			get
			{
				return GetMinSizeForConcurrentDownload();
			}

			set
			{
				SetMinSizeForConcurrentDownload(value);
			}
		}
		
		[Description("Specifies the outgoing traffic limit. The value of 0 (zero) means \"no limitation\".")]
		[DefaultValue(0)]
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
		/// The setter takes a ushort, so values outside 0–65535 cannot be assigned through this
		/// property. The designer default is 21.
		/// </summary>
		[DefaultValue(21)]
		[Description("This property specifies the port on the host to connect to.")]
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
		
		[DefaultValue(60000)]
		[Description("Specifies a time period during which the client will try to establish socket connection to server.")]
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
		
		[Description("Specifies how long a client should wait for data connection from remote side to be accepted.")]
		[DefaultValue(20000)]
		public int TransferTimeout
		{
			get
			{
				return GetTransferTimeout();
			}

			set
			{
				SetTransferTimeout(value);
			}
		}
		
		[DefaultValue(false)]
		[Description("Specifies whether IP v6 should be used.")]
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
		
		/// <summary>
		/// Reads and writes the client's UseProxySettingsForDataChannel member.
		/// </summary>
		[Description("Specifies if proxy settings should be used for data channel.")]
		[DefaultValue(false)]
		public bool UseProxyForData
		{
			get
			{
				return GetUseProxyForData();
			}
			
			set
			{
				SetUseProxyForData(value);
			}
		}
		#endregion
	}
}
