/*
 * Wraps a transfer client's proxy settings as one object that can be edited in a designer, and its
 * properties read and write the client directly. The object keeps no copy of any value: the
 * constructor stores the client reference, each public property calls an internal getter or
 * setter, and that call goes straight to the matching client property. Two option objects built
 * over the same client therefore see each other's changes at once. Assign copies values from
 * another object's client into this one's client.
 */
using System;
using System.ComponentModel;
using SBSimpleFTPS;

namespace SBAS3
{
  /// <summary>
  /// ExpandableObjectConverter lets a property grid show these settings as nested, expandable child
  /// entries under the owning component.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class TElAS3SocksOptions : SBUtils.TSBDisposableBase
  {
    /// <summary>
    /// This is the only state, and every accessor dereferences it, so a null client passed to the
    /// constructor makes each property get or set throw NullReferenceException.
    /// </summary>
    internal TElSimpleFTPSClient FClient;
    internal bool GetEnabled()
    {
      return (bool)(FClient.UseSocks);
    }
    internal void SetEnabled(bool Value)
    {
      FClient.UseSocks = Value;
    }
    internal int GetAuthentication()
    {
      return (int)(FClient.SocksAuthentication);
    }
    internal string GetHost()
    {
      return (string)(FClient.SocksServer);
    }
    internal string GetPassword()
    {
      return (string)(FClient.SocksPassword);
    }
    internal int GetPort()
    {
      return (int)(FClient.SocksPort);
    }
    internal bool GetResolveAddress()
    {
      return (bool)(FClient.SocksResolveAddress);
    }
    internal bool GetUseIPv6()
    {
      return (bool)(FClient.SocksUseIPv6);
    }
    internal string GetUserCode()
    {
      return (String)(FClient.SocksUserCode);
    }
    internal int GetVersion()
    {
      return (int)(FClient.SocksVersion);
    }
    internal void SetAuthentication(int Value)
    {
      FClient.SocksAuthentication = (int)(Value);
    }

    internal void SetHost(string Value)
    {
      FClient.SocksServer = (string)(Value);
    }

    internal void SetPassword(string Value)
    {
      FClient.SocksPassword = (string)(Value);
    }

    internal void SetPort(int Value)
    {
      FClient.SocksPort = (int)(Value);
    }

    internal void SetResolveAddress(bool Value)
    {
      FClient.SocksResolveAddress = (bool)(Value);
    }

    internal void SetUseIPv6(bool Value)
    {
      FClient.SocksUseIPv6 = (bool)(Value);
    }

    internal void SetUserCode(string Value)
    {
      FClient.SocksUserCode = (String)(Value);
    }

    internal void SetVersion(int Value)
    {
      FClient.SocksVersion = (int)(Value);
    }


    /// <summary>
    /// Stores the client without writing any values, so the options start as whatever the client
    /// already holds.
    /// </summary>
    public TElAS3SocksOptions(TElSimpleFTPSClient AClient) : base()
    {
      FClient = AClient;
    }

    /// <summary>
    /// DefaultValue attributes only tell the designer which value counts as unchanged, and none of
    /// them is written to the client by this class.
    /// </summary>
    [Description("Specifies whether authentication is used when connecting to SOCKS server.")]
    [DefaultValue(0)]
    public int Authentication
    {
      get { return GetAuthentication(); }
      set { SetAuthentication(value); }
    }

    [DefaultValue(false)]
    [Description("Specifies whether connection is established via SOCKS server.")]
    public bool Enabled
    {
      get { return GetEnabled(); }
      set { SetEnabled(value); }
    }

    [Description("Specifies the address of the SOCKS server.")]
    public string Host
    {
      get { return GetHost(); }
      set { SetHost(value); }
    }

    [Description("Specifies the password to access the SOCKS server.")]
    public string Password
    {
      get { return GetPassword(); }
      set { SetPassword(value); }
    }

    /// <summary>
    /// Example: setting Port = 2080 calls SetPort, which writes FClient.SocksPort = 2080. Reading
    /// Port then returns 2080 from the client, not from a field, and so does any other holder
    /// wrapping the same client.
    /// </summary>
    [Description("Specifies the port being bound for the SOCKS server.")]
    [DefaultValue(1080)]
    public int Port
    {
      get { return GetPort(); }
      set { SetPort(value); }
    }

    [Description("Specifies whether the address of destination host is resolved or passed to SOCKS server for resolving.")]
    [DefaultValue(false)]
    public bool ResolveAddress
    {
      get { return GetResolveAddress(); }
      set { SetResolveAddress(value); }
    }

    [Description("Specifies if the SOCKS server should use IPv6.")]
    [DefaultValue(false)]
    public bool UseIPv6
    {
      get { return GetUseIPv6(); }
      set { SetUseIPv6(value); }
    }

    [Description("Specifies the usercode (username) to access the SOCKS server.")]
    public string UserCode
    {
      get { return GetUserCode(); }
      set { SetUserCode(value); }
    }

    [Description("Specifies the version of SOCKS protocol to be used with the SOCKS server.")]
    [DefaultValue(1)]
    public int Version
    {
      get { return GetVersion(); }
      set { SetVersion(value); }
    }

    /// <summary>
    /// Reads each listed setting from Source's client and writes it to this object's client, one
    /// line at a time. If both objects wrap the same client, each line rewrites a value with
    /// itself. Source must be non-null and hold a client, or the first line throws.
    /// </summary>
    public void Assign(TElAS3SocksOptions Source)
    {
      FClient.SocksAuthentication = Source.FClient.SocksAuthentication;
      FClient.SocksPassword = Source.FClient.SocksPassword;
      FClient.SocksPort = Source.FClient.SocksPort;
      FClient.SocksResolveAddress = Source.FClient.SocksResolveAddress;
      FClient.SocksServer = Source.FClient.SocksServer;
      FClient.SocksUserCode = Source.FClient.SocksUserCode;
      FClient.SocksUseIPv6 = Source.FClient.SocksUseIPv6;
      FClient.SocksVersion = Source.FClient.SocksVersion;
      FClient.UseSocks = Source.FClient.UseSocks;
    }
  }
}
