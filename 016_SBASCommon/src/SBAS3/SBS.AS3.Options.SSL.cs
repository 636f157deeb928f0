/*
 * Wraps a transfer client's secure-channel settings and live session state as one object that can
 * be edited in a designer, reading and writing the client on every access. Editable settings such
 * as Enabled, Mode, Versions and the certificate storages pass through internal getter and setter
 * pairs to the client's properties. The Browsable(false) members are read-only and report the
 * client's runtime values. Indexed cipher-suite and compression switches go through index-taking
 * methods. Assign copies settings between two holders' clients, and the last two methods hand
 * validation and cipher renegotiation to the client.
 */
namespace SBAS3
{
using System;
using System.ComponentModel;
using SBClient;
using SBSimpleFTPS;
using SBX509;
using SBSSLCommon;
using SBCustomCertStorage;



[TypeConverter(typeof(ExpandableObjectConverter))]
public class TElAS3SSLOptions : SBUtils.TSBDisposableBase
{
    /// <summary>
    /// This holds the only state, so a null client here makes every member throw
    /// NullReferenceException when used.
    /// </summary>
    internal TElSimpleFTPSClient FClient;
    internal bool GetActive()
    {
        return (bool)(FClient.Active);
    }
    internal TElCustomCertStorage GetCertStorage()
    {
        return (TElCustomCertStorage)(FClient.CertStorage);
    }
    /// <summary>
    /// Index is passed unchanged to the client, so the client decides which suite it names and what
    /// happens outside its range.
    /// </summary>
    internal bool GetCipherSuite(short Index)
    {
        return (bool)(FClient.get_CipherSuites(Index));
    }
    internal int GetCipherSuitePriority(short Index)
    {
        return (int)(FClient.get_CipherSuitePriorities(Index));
    }
    internal TElCustomCertStorage GetClientCertStorage()
    {
        return (TElCustomCertStorage)(FClient.ClientCertStorage);
    }
    internal bool GetCompressionAlgorithm(short Index)
    {
        return (bool)(FClient.get_CompressionAlgorithms(Index));
    }
    internal short GetCurrentCipherSuite()
    {
        return (short)(FClient.CipherSuite);
    }
    internal short GetCurrentCompression()
    {
        return (short)(FClient.CompressionAlgorithm);
    }
    internal short GetCurrentVersion()
    {
        return (short)(FClient.Version);
    }
    internal bool GetEnabled()
    {
        return (bool)(FClient.UseSSL);
    }
    internal TElClientSSLExtensions GetExtensions()
    {
        return (TElClientSSLExtensions)(FClient.Extensions);
    }
    internal TSBSSLMode GetMode()
    {
        return (TSBSSLMode)(FClient.SSLMode);
    }
    internal bool GetResumeSessions()
    {
        return (bool)(FClient.UseSSLSessionResumption);
    }
    /// <summary>
    /// Maps the client's PeerExtensions to this holder's ServerExtensions property.
    /// </summary>
    internal TElCustomSSLExtensions GetServerExtensions()
    {
        return (TElCustomSSLExtensions)(FClient.PeerExtensions);
    }
    internal short GetVersions()
    {
        return (short)(FClient.Versions);
    }
    internal void SetCertStorage(TElCustomCertStorage Value)
    {
        FClient.CertStorage = Value;
    }

    internal void SetCipherSuite(short Index, bool Value)
    {
        FClient.set_CipherSuites(Index, Value);
    }

    internal void SetCipherSuitePriority(short Index, int Value)
    {
        FClient.set_CipherSuitePriorities(Index, (int)Value);
    }

    internal void SetClientCertStorage(TElCustomCertStorage Value)
    {
        FClient.ClientCertStorage = Value;
    }

    internal void SetCompressionAlgorithm(short Index, bool Value)
    {
        FClient.set_CompressionAlgorithms(Index, Value);
    }

    internal void SetEnabled(bool Value)
    {
        FClient.UseSSL = Value;
    }

    internal void SetMode(TSBSSLMode Value)
    {
        FClient.SSLMode = Value;
    }

    internal void SetResumeSessions(bool Value)
    {
        FClient.UseSSLSessionResumption = Value;
    }

    internal void SetVersions(short Value)
    {
        FClient.Versions = Value;
    }

    internal bool GetEncryptData()
    {
        return FClient.EncryptDataChannel;
    }

    internal void SetEncryptData(bool Value)
    {
        FClient.EncryptDataChannel = Value;
    }

    /// <summary>
    /// Stores the client only, and none of the DefaultValue attributes below are applied to it.
    /// </summary>
    public TElAS3SSLOptions(TElSimpleFTPSClient AClient) : base()
    {
        FClient = AClient;
    }

    /// <summary>
    /// This is hidden from the property grid, and with no setter it only reports the client's
    /// Active value.
    /// </summary>
    [Browsable(false)]
    public bool Active
    {
        get { return GetActive(); }
    }

    /// <summary>
    /// IndexerName makes this indexer appear as CipherSuitePriorities to other .NET languages and
    /// to reflection, while C# code writes options[index]. Example: options[3] = 10 calls
    /// SetCipherSuitePriority(3, 10), which calls FClient.set_CipherSuitePriorities(3, 10).
    /// </summary>
    [Browsable(false)]
    [System.Runtime.CompilerServices.IndexerName("CipherSuitePriorities")]
    public int this[short Index]
    {
        get { return GetCipherSuitePriority(Index); }
        set { SetCipherSuitePriority(Index, (int)value); }
    }

    /// <summary>
    /// A C# type can declare only one indexer for a given parameter list, and the short-keyed one
    /// here is taken by priorities. The cipher-suite switches are therefore offered as a get_/set_
    /// method pair that forwards the index to the client.
    /// </summary>
    public bool get_CipherSuites(short Index)
    {
        return GetCipherSuite(Index);
    }

    public void set_CipherSuites(short Index, bool value)
    {
        SetCipherSuite(Index, value);
    }

    /// <summary>
    /// Compression algorithms use the same forwarding pattern, keyed by a short index that the
    /// client interprets.
    /// </summary>
    public bool get_CompressionAlgorithms(short Index)
    {
        return GetCompressionAlgorithm(Index);
    }

    public void set_CompressionAlgorithms(short Index, bool value)
    {
        SetCompressionAlgorithm(Index, value);
    }

    [Browsable(false)]
    public short CurrentCipherSuite
    {
        get { return GetCurrentCipherSuite(); }
    }

    [Browsable(false)]
    public short CurrentCompression
    {
        get { return GetCurrentCompression(); }
    }

    [Browsable(false)]
    public short CurrentVersion
    {
        get { return GetCurrentVersion(); }
    }

    [Browsable(false)]
    public TElClientSSLExtensions Extensions
    {
        get { return GetExtensions(); }
    }

    [Browsable(false)]
    public TElCustomSSLExtensions ServerExtensions
    {
        get { return GetServerExtensions(); }
    }

    /// <summary>
    /// The designer default is null, and the setter hands whatever storage it receives to the
    /// client, including null.
    /// </summary>
    [DefaultValue(null)]
    [Description("Contains certificate storage that should be used for server certificate validation.")]
    public TElCustomCertStorage CertStorage
    {
        get { return GetCertStorage(); }
        set { SetCertStorage(value); }
    }

    [DefaultValue(null)]
    [Description("Specifies the certificate storage where client-side certificates are stored.")]
    public TElCustomCertStorage ClientCertStorage
    {
        get { return GetClientCertStorage(); }
        set { SetClientCertStorage(value); }
    }

    [Description("Specifies if the secure connection should be established.")]
    [DefaultValue(false)]
    public bool Enabled
    {
        get { return GetEnabled(); }
        set { SetEnabled(value); }
    }

    [DefaultValue(false)]
    [Description("Specifies security settings for data channel.")]
    public bool EncryptData
    {
        get { return GetEncryptData(); }
        set { SetEncryptData(value); }
    }

    [DefaultValue(TSBSSLMode.smImplicit)]
    [Description("Specifies if explicit or implicit SSL mode should be used.")]
    public TSBSSLMode Mode
    {
        get { return GetMode(); }
        set { SetMode(value); }
    }

    [DefaultValue(false)]
    [Description("")]
    public bool ResumeSessions
    {
        get { return GetResumeSessions(); }
        set { SetResumeSessions(value); }
    }

    /// <summary>
    /// The value 7 is only the designer's marker for an unchanged value, and this holder never
    /// writes it to the client itself.
    /// </summary>
    [Description("Specifies the allowed SSL/TLS versions.")]
    [DefaultValue(7)]
    public short Versions
    {
        get { return GetVersions(); }
        set { SetVersions(value); }
    }

    /// <summary>
    /// Copies the certificate storages, data-channel encryption, mode, enable flag, session
    /// resumption and allowed versions from Source's client to this client, in the order written.
    /// Source must not be null, or the first line throws.
    /// </summary>
    public void Assign(TElAS3SSLOptions Source)
    {
        FClient.CertStorage = Source.FClient.CertStorage;
        FClient.ClientCertStorage = Source.FClient.ClientCertStorage;
        FClient.EncryptDataChannel = Source.FClient.EncryptDataChannel;
        FClient.SSLMode = Source.FClient.SSLMode;
        FClient.UseSSL = Source.FClient.UseSSL;
        FClient.UseSSLSessionResumption = Source.FClient.UseSSLSessionResumption;
        FClient.Versions = Source.FClient.Versions;
    }

    /// <summary>
    /// Passes both ref arguments to the client's InternalValidate, so any values the client assigns
    /// to Validity and Reason are visible to the caller afterwards.
    /// </summary>
    public void InternalValidate(ref TSBCertificateValidity Validity, ref int Reason)
    {
        FClient.InternalValidate(ref Validity, ref Reason);  
    }
    /// <summary>
    /// Forwards straight to the client, and this holder adds no checks before the call.
    /// </summary>
    public void RenegotiateCiphers()
    {
        FClient.RenegotiateCiphers();
    }
}
}
