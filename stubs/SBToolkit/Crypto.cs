// Stand-in for the toolkit's certificate storage and CMS message classes (SBCustomCertStorage, SBSMIMESignatures,
// SBMessages): detached signatures are handed on to the framework's System.Security.Cryptography.Pkcs; enveloped
// data (which Mono's EnvelopedCms wraps in an extra octet string that other readers keep) and compressed data
// (RFC 3274) to BouncyCastle. A result of 0 is success.
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace SBCustomCertStorage
{
	public class TElCustomCertStorage
	{
		readonly X509Certificate2Collection Certificates = new X509Certificate2Collection();
		public int Count { get { return Certificates.Count; } }
		public void Add(X509Certificate2 Certificate) { Certificates.Add(Certificate); }
		public X509Certificate2Collection Collection { get { return Certificates; } }
	}
}

namespace SBMessages
{
	public delegate void TSBCertIDsEvent(object Sender, ArrayList CertIDs);

	internal static class Data
	{
		public const int NoCertificate = 8194, BadAlgorithm = 8200, BadData = 8207, NoRecipient = 8211, BadSignature = 8213;
		public static byte[] Read(Stream Source, long Size)
		{
			MemoryStream Bytes = new MemoryStream();
			byte[] Buffer = new byte[8192];
			int n;
			while ((Size <= 0 || Bytes.Length < Size) && (n = Source.Read(Buffer, 0, Size <= 0 ? Buffer.Length : (int)Math.Min(Buffer.Length, Size - Bytes.Length))) > 0)
				Bytes.Write(Buffer, 0, n);
			return Bytes.ToArray();
		}
		public static void Write(Stream Dest, byte[] Bytes) { Dest.Write(Bytes, 0, Bytes.Length); }
	}

	public class TElMessageEncryptor
	{
		public event SBUtils.TSBProgressEvent OnProgress;
		public SBCustomCertStorage.TElCustomCertStorage CertStorage;
		public int Algorithm;
		public int BitsInKey;
		public TElMessageEncryptor(object Owner) { }

		// Enveloped data for every certificate of the storage; 3DES (0x7003) is the algorithm the stand-in has.
		public int Encrypt(Stream Source, Stream Dest, long Size)
		{
			if (CertStorage == null || CertStorage.Count == 0)
				return Data.NoCertificate;
			if (Algorithm != 0x7003)
				return Data.BadAlgorithm;
			Org.BouncyCastle.Cms.CmsEnvelopedDataGenerator Envelope = new Org.BouncyCastle.Cms.CmsEnvelopedDataGenerator();
			foreach (X509Certificate2 Certificate in CertStorage.Collection)
				Envelope.AddKeyTransRecipient(Org.BouncyCastle.Security.DotNetUtilities.FromX509Certificate(Certificate));
			Data.Write(Dest, Envelope.Generate(new Org.BouncyCastle.Cms.CmsProcessableByteArray(Data.Read(Source, Size)), Org.BouncyCastle.Cms.CmsEnvelopedGenerator.DesEde3Cbc).GetEncoded());
			bool Cancel = false;
			if (OnProgress != null)
				OnProgress(this, 1, 1, ref Cancel);
			return 0;
		}
	}

	public class TElMessageDecryptor
	{
		public event SBUtils.TSBProgressEvent OnProgress;
		public event TSBCertIDsEvent OnCertIDs;
		public SBCustomCertStorage.TElCustomCertStorage CertStorage;
		public TElMessageDecryptor(object Owner) { }

		// Opens enveloped data with a certificate and key of the storage.
		public int Decrypt(Stream Source, Stream Dest, long Size)
		{
			Org.BouncyCastle.Cms.CmsEnvelopedData Envelope;
			try { Envelope = new Org.BouncyCastle.Cms.CmsEnvelopedData(Data.Read(Source, Size)); }
			catch (Exception) { return Data.BadData; }
			if (OnCertIDs != null)
				OnCertIDs(this, new ArrayList((ICollection)Envelope.GetRecipientInfos().GetRecipients()));
			byte[] Content = null;
			foreach (X509Certificate2 Certificate in CertStorage != null ? CertStorage.Collection : new X509Certificate2Collection())
			{
				if (!Certificate.HasPrivateKey)
					continue;
				Org.BouncyCastle.Cms.RecipientInformation Recipient = Envelope.GetRecipientInfos().GetFirstRecipient(new Org.BouncyCastle.Cms.RecipientID
					{ Issuer = Org.BouncyCastle.Security.DotNetUtilities.FromX509Certificate(Certificate).IssuerDN, SerialNumber = Org.BouncyCastle.Security.DotNetUtilities.FromX509Certificate(Certificate).SerialNumber });
				if (Recipient != null)
				{
					Content = Recipient.GetContent(Org.BouncyCastle.Security.DotNetUtilities.GetKeyPair(Certificate.PrivateKey).Private);
					break;
				}
			}
			if (Content == null)
				return Data.NoRecipient;
			Data.Write(Dest, Content);
			bool Cancel = false;
			if (OnProgress != null)
				OnProgress(this, 1, 1, ref Cancel);
			return 0;
		}
	}

	public class TElMessageCompressor
	{
		public event SBUtils.TSBProgressEvent OnProgress;
		public int CompressionLevel;
		public bool UseUndefSize;

		// CMS compressed data (zlib).
		public int Compress(Stream Source, Stream Dest, long Size)
		{
			Org.BouncyCastle.Cms.CmsCompressedData Compressed = new Org.BouncyCastle.Cms.CmsCompressedDataGenerator().Generate(
				new Org.BouncyCastle.Cms.CmsProcessableByteArray(Data.Read(Source, Size)), Org.BouncyCastle.Cms.CmsCompressedDataGenerator.ZLib);
			Data.Write(Dest, Compressed.GetEncoded());
			bool Cancel = false;
			if (OnProgress != null)
				OnProgress(this, 1, 1, ref Cancel);
			return 0;
		}
	}

	public class TElMessageDecompressor
	{
		public event SBUtils.TSBProgressEvent OnProgress;

		public int Decompress(Stream Source, Stream Dest, long Size)
		{
			byte[] Content;
			try { Content = new Org.BouncyCastle.Cms.CmsCompressedData(Data.Read(Source, Size)).GetContent(); }
			catch (Exception) { return Data.BadData; }
			Data.Write(Dest, Content);
			bool Cancel = false;
			if (OnProgress != null)
				OnProgress(this, 1, 1, ref Cancel);
			return 0;
		}
	}
}

namespace SBSMIMESignatures
{
	// The signed attributes a signer is given; the content type is the one CMS signing writes itself.
	public class TElPKCS7Attributes
	{
		readonly ArrayList Types = new ArrayList();
		readonly ArrayList Values = new ArrayList();
		public int Count
		{
			get { return Types.Count; }
			set { while (Types.Count < value) { Types.Add(null); Values.Add(new ArrayList()); } }
		}
		public int FindAttribute(byte[] Oid)
		{
			for (int i = 0; i < Types.Count; i++)
				if (Types[i] is byte[] && Convert.ToBase64String((byte[])Types[i]) == Convert.ToBase64String(Oid))
					return i;
			return -1;
		}
		public void set_Attributes(int Index, byte[] Oid) { Types[Index] = Oid; }
		public ArrayList get_Values(int Index) { return (ArrayList)Values[Index]; }
	}

	public class TElSMIMEMessageSigner
	{
		public event SBUtils.TSBProgressEvent OnProgress;
		public int HashAlgorithm = 0x7101;
		public DateTime SigningTime;
		public short SigningOptions;
		public SBCustomCertStorage.TElCustomCertStorage CertStorage;
		public bool IncludeCertificates;
		public bool UseUndefSize;
		public byte[] DataHash;
		public readonly TElPKCS7Attributes AuthenticatedAttributes = new TElPKCS7Attributes();
		public TElSMIMEMessageSigner(System.ComponentModel.Component Owner) { }

		internal static string DigestOid(int Algorithm) { return Algorithm == 0x7102 ? "1.2.840.113549.2.5" : "1.3.14.3.2.26"; }

		// A detached signature over Size bytes of Data, with the storage's first certificate that has its key.
		public int Sign(Stream Data, Stream Signature, bool Detached, long Size)
		{
			X509Certificate2 Signer = null;
			if (CertStorage != null)
				foreach (X509Certificate2 Certificate in CertStorage.Collection)
					if (Certificate.HasPrivateKey) { Signer = Certificate; break; }
			if (Signer == null)
				return SBMessages.Data.NoCertificate;
			byte[] Content = SBMessages.Data.Read(Data, Size);
			SignedCms Cms = new SignedCms(new ContentInfo(Content), Detached);
			CmsSigner CmsSigner = new CmsSigner(Signer) { DigestAlgorithm = new Oid(DigestOid(HashAlgorithm)), IncludeOption = IncludeCertificates ? X509IncludeOption.EndCertOnly : X509IncludeOption.None };
			CmsSigner.SignedAttributes.Add(new Pkcs9SigningTime(SigningTime));
			Cms.ComputeSignature(CmsSigner);
			byte[] Encoded = Cms.Encode();
			Signature.Write(Encoded, 0, Encoded.Length);
			using (HashAlgorithm Hash = HashAlgorithm == 0x7102 ? (HashAlgorithm)MD5.Create() : SHA1.Create())
				DataHash = Hash.ComputeHash(Content);
			bool Cancel = false;
			if (OnProgress != null)
				OnProgress(this, Size, Size, ref Cancel);
			return 0;
		}
	}

	public class TElSMIMEMessageVerifier
	{
		public event SBUtils.TSBProgressEvent OnProgress;
		public event SBMessages.TSBCertIDsEvent OnCertIDs;
		public SBCustomCertStorage.TElCustomCertStorage CertStorage;
		public short VerificationOptions;
		public int HashAlgorithm;
		public DateTime SigningTime;
		public string ErrorInfo = "";
		public TElSMIMEMessageVerifier(System.ComponentModel.Component Owner) { }

		// Checks a detached signature over DataSize bytes of Data, with the certificates it carries or the storage's.
		public int VerifyDetached(Stream Data, Stream Signature, long DataSize, long SignatureSize)
		{
			SignedCms Cms = new SignedCms(new ContentInfo(SBMessages.Data.Read(Data, DataSize)), true);
			try { Cms.Decode(SBMessages.Data.Read(Signature, SignatureSize)); }
			catch (CryptographicException e) { ErrorInfo = e.Message; return SBMessages.Data.BadData; }
			SignerInfo Info = Cms.SignerInfos[0];
			HashAlgorithm = Info.DigestAlgorithm.Value == "1.2.840.113549.2.5" ? 0x7102 : Info.DigestAlgorithm.Value == "1.3.14.3.2.26" ? 0x7101 : 0;
			foreach (CryptographicAttributeObject Attribute in Info.SignedAttributes)
				if (Attribute.Values[0] is Pkcs9SigningTime)
					SigningTime = ((Pkcs9SigningTime)Attribute.Values[0]).SigningTime;
			if (OnCertIDs != null)
				OnCertIDs(this, new ArrayList(Cms.SignerInfos));
			try { Cms.CheckSignature(CertStorage != null ? CertStorage.Collection : new X509Certificate2Collection(), true); }
			catch (CryptographicException e) { ErrorInfo = e.Message; return SBMessages.Data.BadSignature; }
			bool Cancel = false;
			if (OnProgress != null)
				OnProgress(this, DataSize, DataSize, ref Cancel);
			return 0;
		}
	}
}
