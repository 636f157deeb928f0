/*
 * Exposes the TLS settings of an HTTPS client as a separate options object that forwards every
 * read and write to that client. Each public property calls an internal Get or Set method, which
 * reads or writes the matching member of the client directly. The object keeps no copy of any
 * value, so what it reports is always the client's current state. Option objects built on the same
 * client share one set of settings. The client must be supplied to the constructor before any
 * property is used.
 */
using System;
using SBUtils;

using System.Runtime.InteropServices;

using SBHTTPSClient;
using SBSSLCommon;
using SBClient;
using SBCustomCertStorage;
using SBSimpleSSL;
using SBX509;

namespace SBAS2
{
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class TElAS2SSLOptions : TSBDisposableBase
	{
		/// <summary>
		/// The only state in the class. Every accessor dereferences it, so a null client makes any
		/// member throw a NullReferenceException.
		/// </summary>
		internal TElHTTPSClient FClient;

		/// <summary>
		/// Read-only pass-through of the client's Active flag. Browsable(false) hides it from the
		/// designer's property grid, while ExpandableObjectConverter on the class lets the grid
		/// expand the settings that stay visible.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool Active
		{
			get
			{
				return GetActive();
			}
		}
		#region Indexed Property CipherSuitePriorities

		/// <summary>
		/// IndexerName makes this indexer appear as CipherSuitePriorities to other .NET languages;
		/// C# callers write options[index]. The short index goes to the client unchanged, with no
		/// range check here.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("CipherSuitePriorities")]
		[System.ComponentModel.Browsable(false)]
		public int this[short Index]
		{
			get
			{
				return GetCipherSuitePriority(Index);
			}
			set
			{
				SetCipherSuitePriority(Index, value);
			}
		}
		#endregion

		#region Indexed Property CipherSuites

		/// <summary>
		/// The get_/set_ pair stands in for a second indexed property, since a C# class can only
		/// have indexers with different parameter types; it forwards one enabled flag per suite
		/// index.
		/// </summary>
		public bool get_CipherSuites(short Index)
		{
			return GetCipherSuite(Index);
		}
		public void set_CipherSuites(short Index, bool value)
		{
			SetCipherSuite(Index, value);
		}
		#endregion

		#region Indexed Property CompressionAlgorithms

		public bool get_CompressionAlgorithms(short Index)
		{
			return GetCompressionAlgorithm(Index);
		}
		public void set_CompressionAlgorithms(short Index, bool value)
		{
			SetCompressionAlgorithm(Index, value);
		}
		#endregion

		/// <summary>
		/// CurrentCipherSuite, CurrentCompression and CurrentVersion are read-only and return the
		/// client's CipherSuite, CompressionAlgorithm and CurrentVersion values as they are at the
		/// moment of the call.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public short CurrentCipherSuite
		{
			get
			{
				return GetCurrentCipherSuite();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public short CurrentCompression
		{
			get
			{
				return GetCurrentCompression();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public short CurrentVersion
		{
			get
			{
				return GetCurrentVersion();
			}
		}

		/// <summary>
		/// Reads the client's PeerExtensions. The setter does not replace that object but copies
		/// into it (see SetServerExtensions).
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TElCustomSSLExtensions ServerExtensions
		{
			get
			{
				return GetServerExtensions();
			}
			set
			{
				SetServerExtensions(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TElClientSSLExtensions Extensions
		{
			get
			{
				return GetExtensions();
			}
			set
			{
				SetExtensions(value);
			}
		}

		public TElCustomCertStorage CertStorage
		{
			get
			{
				return GetCertStorage();
			}
			set
			{
				SetCertStorage(value);
			}
		}

		public TElCustomCertStorage ClientCertStorage
		{
			get
			{
				return GetClientCertStorage();
			}
			set
			{
				SetClientCertStorage(value);
			}
		}

		public string SRPPassword
		{
			get
			{
				return GetSRPPassword();
			}
			set
			{
				SetSRPPassword(value);
			}
		}

		public string SRPUserName
		{
			get
			{
				return GetSRPUserName();
			}
			set
			{
				SetSRPUserName(value);
			}
		}

		public short Versions
		{
			get
			{
				return GetVersions();
			}
			set
			{
				SetVersions(value);
			}
		}

		public TSBRenegotiationAttackPreventionMode RenegotiationAttackPreventionMode
		{
			get
			{
				return GetRenegotiationAttackPreventionMode();
			}
			set
			{
				SetRenegotiationAttackPreventionMode(value);
			}
		}
 
		internal bool GetActive()
		{
			return FClient.Active;
		}

		internal TElCustomCertStorage GetCertStorage()
		{
			return FClient.CertStorage;
		}

		internal bool GetCipherSuite(short Index)
		{
			return FClient.get_CipherSuites(Index);
		}

		internal int GetCipherSuitePriority(short Index)
		{
			return FClient.get_CipherSuitePriorities(Index);
		}

		internal TElCustomCertStorage GetClientCertStorage()
		{
			return FClient.ClientCertStorage;
		}

		internal bool GetCompressionAlgorithm(short Index)
		{
			return FClient.get_CompressionAlgorithms(Index);
		}

		internal short GetCurrentCipherSuite()
		{
			return FClient.CipherSuite;
		}

		internal short GetCurrentCompression()
		{
			return FClient.CompressionAlgorithm;
		}

		internal short GetCurrentVersion()
		{
			return FClient.CurrentVersion;
		}

		internal TElClientSSLExtensions GetExtensions()
		{
			return FClient.Extensions;
		}

		internal TElCustomSSLExtensions GetServerExtensions()
		{
			return FClient.PeerExtensions;
		}

		internal short GetVersions()
		{
			return FClient.Versions;
		}

		internal TSBRenegotiationAttackPreventionMode GetRenegotiationAttackPreventionMode()
		{
			return FClient.RenegotiationAttackPreventionMode;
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
			FClient.set_CipherSuitePriorities(Index, Value);
		}

		internal void SetClientCertStorage(TElCustomCertStorage Value)
		{
			FClient.ClientCertStorage = Value;
		}

		internal void SetCompressionAlgorithm(short Index, bool Value)
		{
			FClient.set_CompressionAlgorithms(Index, Value);
		}

		/// <summary>
		/// Calls Assign on the extensions object the client already holds, so the client keeps its
		/// own instance and the argument's settings are copied into it. The casts to the base type
		/// pick the Assign overload that takes custom extensions.
		/// </summary>
		internal void SetExtensions(TElClientSSLExtensions Value)
		{
			((TElCustomSSLExtensions)FClient.Extensions).Assign((TElCustomSSLExtensions)Value);
		}

		/// <summary>
		/// Copies into the client's existing PeerExtensions object in the same way SetExtensions
		/// does.
		/// </summary>
		internal void SetServerExtensions(TElCustomSSLExtensions Value)
		{
			FClient.PeerExtensions.Assign(Value);
		}

		internal void SetVersions(short Value)
		{
			FClient.Versions = Value;
		}

		internal void SetRenegotiationAttackPreventionMode(TSBRenegotiationAttackPreventionMode Value)
		{
			FClient.RenegotiationAttackPreventionMode = Value;
		}

		internal string GetSRPPassword()
		{
			return FClient.SRPPassword;
		}

		internal string GetSRPUserName()
		{
			return FClient.SRPUserName;
		}

		internal void SetSRPPassword(string Value)
		{
			FClient.SRPPassword = Value;
		}

		internal void SetSRPUserName(string Value)
		{
			FClient.SRPUserName = Value;
		}

		/// <summary>
		/// Stores the client without checking it; the object shares the client rather than owning a
		/// copy.
		/// </summary>
		public TElAS2SSLOptions(TElHTTPSClient AClient) :base()
		{
			this.FClient = AClient;
		}

		/// <summary>
		/// Copies only five settings: certificate storage, client certificate storage, versions,
		/// SRP password and SRP user name. Cipher suites, priorities, compression flags, extensions
		/// and renegotiation mode keep their current values. The storage objects are handed to this
		/// client's setters as they are, and Source and its client must be non-null.
		/// </summary>
		public void  Assign(TElAS2SSLOptions Source)
		{
			FClient.CertStorage = Source.FClient.CertStorage;
			FClient.ClientCertStorage = Source.FClient.ClientCertStorage;
			FClient.Versions = Source.FClient.Versions;
			FClient.SRPPassword = Source.FClient.SRPPassword;
			FClient.SRPUserName = Source.FClient.SRPUserName;
		}

		/// <summary>
		/// The ref parameters let the client's changes to Validity and Reason reach the caller.
		/// </summary>
		public void  InternalValidate(ref TSBCertificateValidity Validity, ref int Reason)
		{
			FClient.InternalValidate(ref Validity, ref Reason);
		}

		public void  RenegotiateCiphers()
		{
			FClient.RenegotiateCiphers();
		}
	}
}
