// Stand-in for the toolkit's HTTPS and FTPS clients and their socket and TLS settings (SBHTTPSClient,
// SBSimpleFTPS, SBSocket, SBSSLCommon): 016's option classes only copy settings onto them, so they hold the
// settings and send nothing.
namespace SBHTTPSClient
{
	public class TElHTTPSClient : SBSSLCommon.TElSSLClientSettings
	{
		public short CurrentVersion;
		public SBSocket.TElDNSSettings DNS = new SBSocket.TElDNSSettings();
		public SBSSLCommon.TElClientSSLExtensions Extensions = new SBSSLCommon.TElClientSSLExtensions();
		public string HTTPProxyHost;
		public string HTTPProxyPassword;
		public int HTTPProxyPort;
		public string HTTPProxyUsername;
		public SBHTTPSConstants.TSBHTTPVersion HTTPVersion;
		public int MaxRedirections;
		public SBSSLCommon.TElCustomSSLExtensions PeerExtensions = new SBSSLCommon.TElCustomSSLExtensions();
		public bool PreferKeepAlive;
		public int ProxyResult;
		public SBSSLCommon.TSBRenegotiationAttackPreventionMode RenegotiationAttackPreventionMode;
		public string SRPPassword;
		public string SRPUserName;
		public SBSocket.TElClientSocketBinding SocketBinding = new SBSocket.TElClientSocketBinding();
		public bool UseCompression;
		public bool UseDigestAuth;
		public bool UseHTTPProxy;
		public bool UseNTLMAuth;
		public object RequestParameters = new SBHTTPSCommon.TElHTTPCustomRequestParams();
	}
}
namespace SBHTTPSCommon { public class TElHTTPCustomRequestParams { public string Password = "", UserAgent = "", Username = ""; } }
namespace SBHTTPSConstants { public enum TSBHTTPVersion { hvHTTP10, hvHTTP11 } }
namespace SBSimpleFTPS
{
	public class TElFTPProxySettings { public string Host = "", Password = "", Username = ""; public int Port; public short ProxyType; }

	public class TElSimpleFTPSClient : SBSSLCommon.TElSSLClientSettings
	{
		public SBSSLCommon.TElClientSSLExtensions Extensions = new SBSSLCommon.TElClientSSLExtensions();
		public SBSSLCommon.TElCustomSSLExtensions PeerExtensions = new SBSSLCommon.TElCustomSSLExtensions();
		public string AccountInfo;
		public string Address;
		public bool AdjustPasvAddress;
		public short AuthCmd;
		public SBSocket.TElClientSocketBinding CommandSocketBinding = new SBSocket.TElClientSocketBinding();
		public int ConcurrentConnections;
		public SBSocket.TElDNSSettings DNS = new SBSocket.TElDNSSettings();
		public SBSocket.TElClientSocketBinding DataSocketBinding = new SBSocket.TElClientSocketBinding();
		public bool EncryptDataChannel;
		public bool ExtMDTMSupported;
		public bool ExtMLSTSupported;
		public bool ExtRESTSupported;
		public bool ExtSIZESupported;
		public bool ExtXCRCSupported;
		public bool ExtXMD5Supported;
		public bool ExtXSHA1Supported;
		public int FTPBufferSize;
		public string LastReceivedReply;
		public int ListenTimeout;
		public long MinSizeForConcurrentDownload;
		public bool ModeZ;
		public byte ModeZLevel;
		public bool ModeZSupported;
		public int Options;
		public bool PassiveMode;
		public string Password;
		public ushort Port;
		public int RemoteCodePage;
		public SBSSLCommon.TSBSSLMode SSLMode;
		public int TransferTimeout;
		public short TransferType;
		public bool UseFEATCmd;
		public bool UseProxySettingsForDataChannel;
		public bool UseSIZECmd;
		public bool UseSSL;
		public bool UseSSLSessionResumption;
		public string Username;
		public short Version;
		public int WebTunnelResult;
		public readonly TElFTPProxySettings ProxySettings = new TElFTPProxySettings();
	}
}
namespace SBSocket
{
	public class TElClientSocketBinding
	{
		public string LocalIntfAddress = "";
		public int Port;
		public void Assign(TElClientSocketBinding Source) { LocalIntfAddress = Source.LocalIntfAddress; Port = Source.Port; }
	}
	public class TElDNSSettings
	{
		public bool Enabled;
		public string[] Servers = new string[0];
		public void Assign(TElDNSSettings Source) { Enabled = Source.Enabled; Servers = (string[])Source.Servers.Clone(); }
	}
}
namespace SBSSLCommon
{
	// What both clients hold: TLS (cipher suites, their priorities, compression), socket, SOCKS and web tunnel settings.
	public class TElSSLClientSettings
	{
		public bool Active;
		public SBCustomCertStorage.TElCustomCertStorage CertStorage;
		public short CipherSuite;
		public SBCustomCertStorage.TElCustomCertStorage ClientCertStorage;
		public short CompressionAlgorithm;
		public int IncomingSpeedLimit;
		public int OutgoingSpeedLimit;
		public int SocketTimeout;
		public int SocksAuthentication;
		public string SocksPassword;
		public int SocksPort;
		public bool SocksResolveAddress;
		public string SocksServer;
		public bool SocksUseIPv6;
		public string SocksUserCode;
		public int SocksVersion;
		public bool UseIPv6;
		public bool UseSocks;
		public bool UseWebTunneling;
		public bool UsingIPv6;
		public short Versions;
		public string WebTunnelAddress;
		public int WebTunnelAuthentication;
		public string WebTunnelPassword;
		public int WebTunnelPort;
		public string WebTunnelUserId;
		readonly System.Collections.Generic.Dictionary<int, bool> Suites = new System.Collections.Generic.Dictionary<int, bool>(), Compressions = new System.Collections.Generic.Dictionary<int, bool>();
		readonly System.Collections.Generic.Dictionary<int, int> Priorities = new System.Collections.Generic.Dictionary<int, int>();
		public bool get_CipherSuites(int Index) { bool v; return Suites.TryGetValue(Index, out v) && v; }
		public void set_CipherSuites(int Index, bool Value) { Suites[Index] = Value; }
		public int get_CipherSuitePriorities(int Index) { int v; return Priorities.TryGetValue(Index, out v) ? v : 0; }
		public void set_CipherSuitePriorities(int Index, int Value) { Priorities[Index] = Value; }
		public bool get_CompressionAlgorithms(int Index) { bool v; return Compressions.TryGetValue(Index, out v) && v; }
		public void set_CompressionAlgorithms(int Index, bool Value) { Compressions[Index] = Value; }
		// Nothing is connected here: no certificate has been received to validate.
		public void InternalValidate(ref SBX509.TSBCertificateValidity Validity, ref int Reason) { Validity = SBX509.TSBCertificateValidity.cvInvalid; Reason = 0; }
		public void RenegotiateCiphers() { }
	}

	public class TElCustomSSLExtensions
	{
		public string ServerName = "";
		public virtual void Assign(TElCustomSSLExtensions Source) { ServerName = Source.ServerName; }
	}
	public class TElClientSSLExtensions : TElCustomSSLExtensions { }
	public enum TSBSSLMode { smImplicit, smExplicit }
	public enum TSBRenegotiationAttackPreventionMode { rapmCompatible, rapmStrict, rapmAuto }
}
namespace SBX509 { public enum TSBCertificateValidity { cvOk, cvSelfSigned, cvInvalid, cvStorageError, cvChainUnvalidated } }
