/*
 * Implements the S/MIME signature and the compression base used in AS message processing.
 * TElASSMIMESignature writes and parses the multipart/signed and application/pkcs7-signature MIME
 * headers. It moves raw signature bytes in and out of a message body through binary or base64
 * coding streams. It creates a signature with TElSMIMEMessageSigner and checks a detached one with
 * TElSMIMEMessageVerifier, reporting progress, errors and signing or verifying hooks through
 * base-class events. The boundary generated in AssembleHeader is the one WriteBoundary later
 * writes, so headers must be assembled first. TElAS2Signature re-exposes the same fields, and
 * TElASCompression is an abstract base holding compression settings, an owner and error and
 * progress callbacks.
 */
using System;
using System.Runtime.InteropServices;

using System.IO;
using System.Collections;
using System.ComponentModel;
using SBConstants;
using SBUtils;
using SBMIMEStream;
using SBCustomCertStorage;
using SBMIME;
using SBMessages;
using SBSMIMESignatures;
using SBMIMEEnc;
using SBASCommon;





namespace SBASCommon
{
	/// <summary>
	/// Signature state lives in the F-prefixed fields, which the base class and subclasses read
	/// directly; the properties only wrap them, except CertStorage, whose setter goes through
	/// SetCertStorage.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
	public class TElASSMIMESignature : TElASSignature
	{
		/// <summary>
		/// Certificates given to the signer in Sign and to the verifier in Verify; ValidateSettings
		/// rejects a null or empty storage before signing.
		/// </summary>
		protected internal TElCustomCertStorage FCertStorage;

		protected internal bool FCompressed;

		protected internal TSBASSignatureDigestAlgorithm FDigestAlgorithm;

		protected internal bool FIncludeChain;

		/// <summary>
		/// Signature bytes: filled by Sign or Decode, written by Encode, and read by Verify as the
		/// detached signature. The constructor and Clear both set it to an empty array.
		/// </summary>
		protected internal byte[] FSignature;

		/// <summary>
		/// Zero ticks means unset: ValidateSettings then replaces it with the current local time,
		/// and Verify overwrites it with the signing time read from the signature.
		/// </summary>
		protected internal DateTime FTime;

		protected internal short FVerificationOptions;

		/// <summary>
		/// Wrapper passed to event handlers; it is non-null only while Verify runs, so
		/// InternalCertIDsHandler can hand it to DoVerifyIDs.
		/// </summary>
		protected internal TElASMessageVerifier FVerifier;

		/// <summary>
		/// Setting goes through the virtual SetCertStorage rather than writing the field, while
		/// reading returns the field directly.
		/// </summary>
		[Description(@"Reference to TElCustomCertStorage object, which contains certificates, used for signing.")]
		protected internal virtual TElCustomCertStorage CertStorage
		{
			get
			{
				return FCertStorage;
			}
			set
			{
				SetCertStorage(value);
			}
		}

		/// <summary>
		/// DisassembleHeader sets this from scope bit 2048 when it parses a signed message.
		/// </summary>
		[Description(@"Specifies whether the signature should be compressed on message saving, and on loading message specifies if the signature was compressed.")]
		[DefaultValue(false)]
		protected internal virtual bool Compressed
		{
			get
			{
				return FCompressed;
			}
			set
			{
				FCompressed = value;
			}
		}

		/// <summary>
		/// Selects the micalg header value and, through the d table, the hash id given to the
		/// signer; DisassembleHeader and Verify overwrite it with what an incoming message uses.
		/// </summary>
		[Description(@"Specifies the hash algorithm which will be used to calculate message digest.")]
		[DefaultValue(TSBASSignatureDigestAlgorithm.sdaSHA1)]
		protected internal virtual TSBASSignatureDigestAlgorithm DigestAlgorithm
		{
			get
			{
				return FDigestAlgorithm;
			}
			set
			{
				FDigestAlgorithm = value;
			}
		}
		

		[Description(@"Defines whether certificates are included into signature.")]
		[DefaultValue(false)]
		protected internal virtual bool IncludeChain
		{
			get
			{
				return FIncludeChain;
			}
			set
			{
				FIncludeChain = value;
			}
		}

		[Description(@"Contains time of signature creating.")]
		protected internal virtual DateTime Time
		{
			get
			{
				return FTime;
			}
			set
			{
				FTime = value;
			}
		}

		[Description(@"Use this property to configure verification process options.")]
		[DefaultValue(5)]
		protected internal virtual short VerificationOptions
		{
			get
			{
				return FVerificationOptions;
			}
			set
			{
				FVerificationOptions = value;
			}
		}

		/// <summary>
		/// Each Scopes bit adds its own header set. Bit 8 adds the outer multipart/signed
		/// Content-Type with protocol, micalg and a fresh boundary, and bit 512 adds the headers of
		/// the signature part; both may be set in one call. Any digest other than SHA-1 is named
		/// md5, and any encoding other than binary is named base64.
		/// </summary>
		protected internal override void AssembleHeader(TElMessageHeader Header, ushort Scopes)
		{
			TElMessageHeaderField Field = default(TElMessageHeaderField);
			string EncName = "";
			if ((8 & Scopes) != 0)
			{
				Field = Header.AddField("Content-Type", "multipart/signed", false);
				Field.AddParam("protocol", "application/pkcs7-signature");
				if (FDigestAlgorithm == TSBASSignatureDigestAlgorithm.sdaSHA1)
					EncName = "sha1";
				else
					EncName = "md5";
				Field.AddParam("micalg", EncName);
				// The boundary is stored in FBoundary for WriteBoundary; a second call generates a
				// different one, so boundaries already written would no longer match.
				FBoundary = SBUtils.__Global.StringOfBytes(TElMultiPartList.MetaClass.Instance.GenerateBoundary());
				Field.AddParam("boundary", FBoundary);
			}
			if ((512 & Scopes) != 0)
			{
				Field = Header.AddField("Content-Type", "application/pkcs7-signature", false);
				Field.AddParam("name", "smime.p7s");
				if (FEncoding == TSBASSignatureTransferEncoding.dteBinary)
					EncName = "binary";
				else
					EncName = "base64";
				Header.AddField("Content-Transfer-Encoding", EncName, false);
				Field = Header.AddField("Content-Disposition", "attachment", false);
				Field.AddParam("filename", "smime.p7s");
			}
		}

		/// <summary>
		/// Reads Size encoded bytes starting at Start, decodes them and replaces FSignature with
		/// the result. The progress callback is asked before and after the copy; if it cancels, the
		/// method returns and FSignature keeps its old contents. Only binary and base64 encodings
		/// get a decoder.
		/// </summary>
		protected internal override void Decode(System.IO.Stream Stream, long Start, long Size)
		{
			TElMimeEncodingStream Decoder = default(TElMimeEncodingStream);
			//  Streams over which we'll decode
			TElMemoryStream StreamOne = default(TElMemoryStream);

			Stream.Position = Start;
			if (FEncoding == TSBASSignatureTransferEncoding.dteBinary)
				Decoder = new TElBinaryStream(Stream, (int)(Size), 0);
			else if (FEncoding == TSBASSignatureTransferEncoding.dteBase64)
				Decoder = new TElBase64Stream(Stream, (int)(Size), 0);
			try
			{

				StreamOne = new TElMemoryStream();
				try
				{
					if (DoProgressCancel(Size, 0))
						return;

					// The copy reports through InternalProgressHandler and can be cancelled
					// partway, so FCancelled is checked afterward before the final progress call.
					SBASUtils.__Global.CopyStream(Decoder, StreamOne, 0, Size, false, new TSBProgressEvent(InternalProgressHandler));
					if ((FCancelled == true) || (DoProgressCancel(Size, Size)))
						return;

					// FSignature takes the decoded length, which for base64 is smaller than Size;
					// for example, 4 encoded characters yield 3 bytes.
					SBUtils.__Global.SetLength(ref FSignature, (int)(StreamOne.Size));
                    Buffer.BlockCopy(StreamOne.Memory as Array, 0, FSignature as Array, 0, (int)StreamOne.Size);
				}
				finally
				{
					object Temp = StreamOne;
					SBUtils.__Global.FreeAndNil(ref Temp);
				}
			}
			finally
			{
				object Temp = Decoder;
				SBUtils.__Global.FreeAndNil(ref Temp);
			}
		}

		/// <summary>
		/// Parses incoming headers and reports problems through DoError instead of throwing here.
		/// The outer block runs only when Scopes equals exactly 1, 4, 2048 or 2052, and a
		/// Content-Type other than multipart/signed stops there with the signature disabled. For a
		/// signed message it adds bit 8 to the caller's Scopes, so 2052 comes back as 2060.
		/// </summary>
		protected internal override void DisassembleHeader(TElMessageHeader Header, ref ushort Scopes)
		{
			TElMessageHeaderField Field = default(TElMessageHeaderField);
			int Index = 0;
			string Val = "";
			if ((1 == Scopes) || (4 == Scopes) || (2048 == Scopes) || (2052 == Scopes))
			{
				// Cleared first so that every early return below leaves the signature marked as
				// absent.
				FEnabled = false;
				Field = Header.GetField("Content-Type", 0);
				if (Field == null)
					return;

				if (!SBUtils.__Global.SameText(Field.Value, "multipart/signed"))
					return;

				FEnabled = true;
				SBASUtils.__Global.Include(ref Scopes, 8);
				// Only bit 2048 matters here, so Scopes 2048 and 2052 turn compression on, while 1
				// and 4 turn it off.
				FCompressed = (2048 & Scopes) != 0;
				Index = Field.GetParamIndexByName("protocol");
				if (Index < 0)
					DoError(SBASConstants.__Global.SB_AS_ERROR_NO_SIGNATURE_PROTOCOL, "No signature protocol specified for signed message", false, TSBASDispositionModifier.dmError);
				else
				{
					Val = Field.GetParamValue(Index);
					if (!SBUtils.__Global.SameText(Val, "application/pkcs7-signature"))
						DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_SIGNATURE_PROTOCOL, String.Format("'{0}' is not a valid signature protocol", Val), false, TSBASDispositionModifier.dmError);
				}
				Index = Field.GetParamIndexByName("micalg");
				if (Index < 0)
					DoError(SBASConstants.__Global.SB_AS_ERROR_NO_SIGNATURE_MICALG, "No signature digest algorithm specified for signed message", false, TSBASDispositionModifier.dmError);
				else
				{
					Val = Field.GetParamValue(Index);
					if (SBUtils.__Global.SameText(Val, "sha1"))
						FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
					else if (SBUtils.__Global.SameText(Val, "md5"))
						FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaMD5;
					else
						DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_SIGNATURE_MICALG, String.Format("'{0}' is not a valid signature digest algorithm", Val), false, TSBASDispositionModifier.dmError);
				}
				// Only the presence of a boundary parameter is checked; its value is not stored in
				// FBoundary.
				Index = Field.GetParamIndexByName("boundary");
				if (Index < 0)
					DoError(SBASConstants.__Global.SB_AS_ERROR_NO_SIGNATURE_BOUNDARY, "No boundary line specified for multipart message", true, TSBASDispositionModifier.dmError);
			}

			// Signature-part headers: Content-Type must be application/pkcs7-signature, and the
			// transfer encoding decides how Decode reads the body.
			if ((512 & Scopes) != 0)
			{
				Field = Header.GetField("Content-Type", 0);
				if (Field == null)
					DoError(SBASConstants.__Global.SB_AS_ERROR_NO_CONTENT_TYPE, "No content type specified", true, TSBASDispositionModifier.dmError);

				Val = Field.Value;
				if (!SBUtils.__Global.SameText(Val, "application/pkcs7-signature"))
					DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_CONTENT_TYPE, String.Format("'{0}' is not a valid content type", Val), true, TSBASDispositionModifier.dmError);

				// Binary is the default, so a part without a Content-Transfer-Encoding header is
				// still read as binary after the error is reported.
				FEncoding = TSBASSignatureTransferEncoding.dteBinary;
				Field = Header.GetField("Content-Transfer-Encoding", 0);
				if (Field != null)
				{
					Val = Field.Value;
					if (SBUtils.__Global.SameText(Val, "binary"))
						FEncoding = TSBASSignatureTransferEncoding.dteBinary;
					else if (SBUtils.__Global.SameText(Val, "base64"))
						FEncoding = TSBASSignatureTransferEncoding.dteBase64;
					else
						DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_CONTENT_TRANSFER_ENCODING, String.Format("'{0}' is invalid or not supported transfer encoding", Val), true, TSBASDispositionModifier.dmError);
				}
				else
					DoError(SBASConstants.__Global.SB_AS_ERROR_NO_CONTENT_TRANSFER_ENCODING, "No content transfer encoding specified", false, TSBASDispositionModifier.dmError);
			}
		}

		/// <summary>
		/// Writes FSignature onto Stream through a binary or base64 encoder; a null signature
		/// writes zero bytes. Flush runs before the encoder is freed, so output it still holds is
		/// written first.
		/// </summary>
		protected internal override void Encode(System.IO.Stream Stream)
		{
			TElMimeEncodingStream Encoder = default(TElMimeEncodingStream);
			if (FEncoding == TSBASSignatureTransferEncoding.dteBinary)
				Encoder = new TElBinaryStream(Stream, -1, 0);
			else
				Encoder = new TElBase64Stream(Stream, -1, 0);
			try
			{
				Encoder.Write(FSignature, 0, (FSignature != null ? FSignature.Length : 0));
				Encoder.Flush();
			}
			finally
			{
				object Temp = Encoder;
				SBUtils.__Global.FreeAndNil(ref Temp);
			}
		}

		/// <summary>
		/// Forwards the verifier's certificate-ID request to the DoVerifyIDs event with the current
		/// FVerifier wrapper; the ID list itself is not read here.
		/// </summary>
		protected internal void InternalCertIDsHandler(object Sender, ArrayList CertIDs)
		{
			DoVerifyIDs(FVerifier);
		}

		/// <summary>
		/// Bridges signer, verifier and copy progress to this object's progress event, passing the
		/// handler's cancel decision back through Cancel.
		/// </summary>
		protected internal void InternalProgressHandler(object Sender, long Total, long Current, ref bool Cancel)
		{
			Cancel = DoProgressCancel(Total, Current);
		}

		/// <summary>
		/// Turns a nonzero signer result into an exception and always throws: codes 8194 and 8199
		/// are reported as missing signing certificates, and every other code as an internal error.
		/// </summary>
		protected internal void RaisePKCS7Error(int Code)
		{
			if (Code == 8194 || Code == 8199)
				throw new EElASSMIMESignatureError("No certificates for signing specified", SBASConstants.__Global.SB_AS_ERROR_NO_SIGNING_CERTIFICATES, 0);
			throw new EElASSMIMESignatureError("Internal error", SBASConstants.__Global.SB_AS_ERROR_INTERNAL, 0);
		}

		/// <summary>
		/// Stores the reference only when it differs; the storage object is not copied.
		/// </summary>
		protected internal virtual void SetCertStorage(TElCustomCertStorage Value)
		{
			if (!object.ReferenceEquals(FCertStorage, Value))
				FCertStorage = Value;
		}

		/// <summary>
		/// Signs Size bytes of Data into FSignature and stores the data hash in FDigest. A fresh
		/// signer is configured from this object's settings. DoSigning runs before it and DoSign
		/// after it, and the result code is checked only after the processor wrapper is freed. On
		/// cancel it returns without touching FSignature or FDigest.
		/// </summary>
		protected internal override void Sign(System.IO.Stream Data, long Size)
		{
			int Pos = 0;
			TElSMIMEMessageSigner Signer = default(TElSMIMEMessageSigner);
			TElMemoryStream SingatureStream = default(TElMemoryStream);
			TElASSMIMEMessageSigner SignerProcessor = default(TElASSMIMEMessageSigner);
			FCancelled = false;
			Signer = new TElSMIMEMessageSigner((Component)null);
			try
			{
				Signer.OnProgress += InternalProgressHandler;
				// d is indexed by the enum's numeric value; Verify maps the ids 0x7101 and 0x7102
				// back to sdaSHA1 and sdaMD5.
				Signer.HashAlgorithm = (int)(d[(int)FDigestAlgorithm]);
				Signer.SigningTime = FTime;
				Signer.SigningOptions = (short)(Signer.SigningOptions | 16);
				Signer.CertStorage = FCertStorage;
				Signer.IncludeCertificates = FIncludeChain;
				Signer.UseUndefSize = false;
				// Ensures the content-type authenticated attribute exists and holds only the
				// PKCS#7 data OID, encoded with ASN.1 tag 6. If it is missing it is appended: with
				// two attributes present, Pos becomes 2 and Count grows to 3.
				Pos = Signer.AuthenticatedAttributes.FindAttribute(SBConstants.__Global.SB_OID_CONTENT_TYPE);
				if (Pos < 0)
				{
					Pos = Signer.AuthenticatedAttributes.Count;
					Signer.AuthenticatedAttributes.Count = Pos + 1;
					Signer.AuthenticatedAttributes.set_Attributes(Pos, SBConstants.__Global.SB_OID_CONTENT_TYPE);
				}
				Signer.AuthenticatedAttributes.get_Values(Pos).Clear();
				Signer.AuthenticatedAttributes.get_Values(Pos).Add(SBASN1Tree.__Global.FormatAttributeValue(6, SBConstants.__Global.SB_OID_PKCS7_DATA));

				SingatureStream = new TElMemoryStream();
				try
				{

					SignerProcessor = new TElASSMIMEMessageSigner(Signer);
					try
					{
						DoSigning(SignerProcessor);
						// Pos now holds the signer's result code: 0 means success, and any other
						// value is raised by RaisePKCS7Error after cleanup.
						Pos = Signer.Sign(Data, SingatureStream, true, Size);
						if (FCancelled)
							return;

						DoSign(SignerProcessor);
					}
					finally
					{
						object Temp = SignerProcessor;
						SBUtils.__Global.FreeAndNil(ref Temp);
					}

					if (Pos != 0)
						RaisePKCS7Error(Pos);

					// Sizes are taken from the produced stream and the hash before the bytes are
					// copied; a null DataHash gives an empty FDigest.
					SBUtils.__Global.SetLength(ref FSignature, (int)(SingatureStream.Size));
					SBUtils.__Global.SetLength(ref FDigest, (Signer.DataHash != null ? Signer.DataHash.Length : 0));
                    Buffer.BlockCopy(SingatureStream.Memory as Array, 0, FSignature as Array, 0, (int)SingatureStream.Size);
                    Buffer.BlockCopy(Signer.DataHash as Array, 0, FDigest as Array, 0, FDigest.Length);
				}
				finally
				{
					object Temp = SingatureStream;
					SBUtils.__Global.FreeAndNil(ref Temp);
				}
			}
			finally
			{
				object Temp = Signer;
				SBUtils.__Global.FreeAndNil(ref Temp);
			}
		}

		/// <summary>
		/// Verifies FSignature as a detached signature over FSignedDataSize bytes of Stream,
		/// starting at FSignedDataStart, and returns the verifier's result code (0 on success). It
		/// then records the digest algorithm and signing time, reports a nonzero result through
		/// DoError and passes the result to DoVerify. On cancel it returns at once, skipping those
		/// steps.
		/// </summary>
		protected internal override int Verify(System.IO.Stream Stream)
		{
			TElSMIMEMessageVerifier Verifier = default(TElSMIMEMessageVerifier);
			TElMemoryStream SignatureStream = default(TElMemoryStream);
			int Result = 0;
			Verifier = new TElSMIMEMessageVerifier((Component)null);
			try
			{
				Stream.Position = FSignedDataStart;
				SignatureStream = new TElMemoryStream();
				try
				{
					SignatureStream.Memory = FSignature;
					Verifier.CertStorage = FCertStorage;
					Verifier.VerificationOptions = FVerificationOptions;
					Verifier.OnCertIDs += InternalCertIDsHandler;
					Verifier.OnProgress += InternalProgressHandler;
					// The wrapper is built before the result is known, and its Result is set just
					// before DoVerify. It sits in FVerifier so the certificate-ID callback can
					// reach it, and is freed and cleared in the finally block.
					FVerifier = new TElASSMIMEMessageVerifier(Result, Verifier);
					try
					{

						DoVerifying(FVerifier);
						Result = Verifier.VerifyDetached(Stream, SignatureStream, FSignedDataSize, SignatureStream.Size);
						if (FCancelled)
							return Result;

						// These ids match the d table used by Sign; any other id is reported and
						// leaves FDigestAlgorithm unchanged.
						if (Verifier.HashAlgorithm == (int)0x7101)
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
						else if (Verifier.HashAlgorithm == (int)0x7102)
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaMD5;
						else
							DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_SIGNATURE_DIGEST_ALGORITHM, String.Format("Invalid signature digest algorithm: {0} (0x{0:x4})", Verifier.HashAlgorithm), false, TSBASDispositionModifier.dmError);
						FTime = Verifier.SigningTime;
						if (Result != 0)
						{
							if (Verifier.ErrorInfo != null && Verifier.ErrorInfo.Length > 0)
								DoError(Result, Verifier.ErrorInfo, false, TSBASDispositionModifier.dmError);
							else
								DoError(Result, "Failed to verify signatures", false, TSBASDispositionModifier.dmError);
						}
						FVerifier.Result = Result;
						DoVerify(FVerifier);
					}
					finally
					{
						object Temp = FVerifier;
						SBUtils.__Global.FreeAndNil(ref Temp);
						FVerifier = null;
					}
				}
				finally
				{
					object Temp = SignatureStream;
					SBUtils.__Global.FreeAndNil(ref Temp);
				}
			}
			finally
			{
				object Temp = Verifier;
				SBUtils.__Global.FreeAndNil(ref Temp);
			}
			return Result;
		}

		/// <summary>
		/// Runs before signing: it refuses a null or empty certificate storage. It stamps FTime
		/// with the current local time while it is still zero ticks, for which ToOADate returns 0.
		/// </summary>
		protected internal override void ValidateSettings(System.IO.Stream Data)
		{
			if (FCertStorage == null)
				throw new EElASSMIMESignatureError("No certificates for signing specified", SBASConstants.__Global.SB_AS_ERROR_NO_SIGNING_CERTIFICATES, 0);

			if (FCertStorage.Count == 0)
				throw new EElASSMIMESignatureError("No certificates for signing specified", SBASConstants.__Global.SB_AS_ERROR_NO_SIGNING_CERTIFICATES, 0);

			if (FTime.ToOADate() == 0)
				FTime = DateTime.Now;
		}

		/// <summary>
		/// Writes CRLF, two dashes and FBoundary, adding two more dashes for the closing delimiter;
		/// FBoundary must already have been set by AssembleHeader.
		/// </summary>
		protected internal override void WriteBoundary(System.IO.Stream Stream, bool Ending)
		{
			if (Ending)
				SBASUtils.__Global.WriteLine(Stream, "\r\n--"+FBoundary+"--");
			else
				SBASUtils.__Global.WriteLine(Stream, "\r\n--"+FBoundary);
		}

		/// <summary>
		/// Defaults match the properties' DefaultValue attributes, and FTime starts at zero ticks
		/// so ValidateSettings will stamp it.
		/// </summary>
		public TElASSMIMESignature(TSBControlBase AOwner) : base((TSBControlBase)(AOwner))
		{
			FCompressed = false;
			FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
			FIncludeChain = false;
			FTime = new DateTime(0);
			FVerificationOptions = 5;
			SBUtils.__Global.SetLength(ref FSignature, 0);
		}

		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		public new class MetaClass : TElASSignature.MetaClass
		{
			internal static readonly MetaClass instance = new MetaClass();
			public static MetaClass Instance
			{
				get
				{
					return instance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TElASSMIMESignature);
				}
			}

			public override object @new(TSBControlBase AOwner)
			{
				return new TElASSMIMESignature(AOwner);
			}

			protected internal MetaClass()
			{
				{;}
			}
		}

		/// <summary>
		/// Copies the compression, digest, chain and time settings only from another
		/// TElASSMIMESignature. Certificate storage, verification options and signature bytes are
		/// left unchanged before the base copy runs.
		/// </summary>
		public override void Assign(TElASSignature Source)
		{
			if (Source is TElASSMIMESignature)
			{
				FCompressed = (Source as TElASSMIMESignature).FCompressed;
				FDigestAlgorithm = (Source as TElASSMIMESignature).FDigestAlgorithm;
				FIncludeChain = (Source as TElASSMIMESignature).FIncludeChain;
				FTime = (Source as TElASSMIMESignature).FTime;
			}
			base.Assign(Source);
		}

		/// <summary>
		/// After the base reset, it sets the time back to zero ticks and empties the signature, so
		/// the next signing stamps a new time.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			FTime = new DateTime(0);
			SBUtils.__Global.SetLength(ref FSignature, 0);
		}

		public override TElASSignature.MetaClass GetMetaClass()
		{
			return TElASSMIMESignature.MetaClass.instance;
		}
		/// <summary>
		/// Hash ids for the signer, indexed in Sign by the numeric value of
		/// TSBASSignatureDigestAlgorithm.
		/// </summary>
		private static readonly int[] d = new int[] { (int)0x7101, (int)0x7102 };
	}
}
namespace SBAS2
{
	/// <summary>
	/// Each property override reads and writes the same field as the base. The CertStorage setter,
	/// however, assigns the field directly instead of calling SetCertStorage. The nested metaclass
	/// makes factories create TElAS2Signature.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class TElAS2Signature : TElASSMIMESignature
	{
		protected internal override TElCustomCertStorage CertStorage
		{
			get
			{
				return FCertStorage;
			}
			set
			{
				FCertStorage = value;
			}
		}

		protected internal override bool Compressed
		{
			get
			{
				return FCompressed;
			}
			set
			{
				FCompressed = value;
			}
		}

		protected internal override TSBASSignatureDigestAlgorithm DigestAlgorithm
		{
			get
			{
				return FDigestAlgorithm;
			}
			set
			{
				FDigestAlgorithm = value;
			}
		}

		protected internal override bool Enabled
		{
			get
			{
				return FEnabled;
			}
			set
			{
				FEnabled = value;
			}
		}

		protected internal override TSBASSignatureTransferEncoding Encoding
		{
			get
			{
				return FEncoding;
			}
			set
			{
				FEncoding = value;
			}
		}

		protected internal override bool IncludeChain
		{
			get
			{
				return FIncludeChain;
			}
			set
			{
				FIncludeChain = value;
			}
		}

		protected internal override DateTime Time
		{
			get
			{
				return FTime;
			}
			set
			{
				FTime = value;
			}
		}

		protected internal override short VerificationOptions
		{
			get
			{
				return FVerificationOptions;
			}
			set
			{
				FVerificationOptions = value;
			}
		}

		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		public new class MetaClass : TElASSMIMESignature.MetaClass
		{
			internal static readonly MetaClass instance = new MetaClass();
			public static MetaClass Instance
			{
				get
				{
					return instance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TElAS2Signature);
				}
			}

			public override object @new(TSBControlBase AOwner)
			{
				return new TElAS2Signature(AOwner);
			}

			protected internal MetaClass()
			{
				{;}
			}
		}

		public override TElASSignature.MetaClass GetMetaClass()
		{
			return TElAS2Signature.MetaClass.instance;
		}

		public TElAS2Signature(TSBControlBase AOwner) : base((TSBControlBase)(AOwner))
		{
			{;}
		}
	}
}
namespace SBASCommon
{
	/// <summary>
	/// Abstract base for compression steps: subclasses supply header handling and the compress and
	/// decompress passes. This class holds the enabled flag, transfer encoding, owner, and the
	/// error and progress callbacks that DoError and DoProgressCancel invoke.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
	public abstract class TElASCompression : TSBDisposableBase
	{
		[Description(@"Specifies whether the data should be compressed on message saving or specifies if the data was compressed on message loading.")]
		[DefaultValue(false)]
		protected internal virtual bool Enabled
		{
			get
			{
				return FEnabled;
			}
			set
			{
				FEnabled = value;
			}
		}

		[Description(@"Specifies how the compressed data should be encoded on message saving or specifies how the decompressed data was encoding on message loading.")]
		[DefaultValue(TSBASCompressionTransferEncoding.dteBinary)]
		protected internal virtual TSBASCompressionTransferEncoding Encoding
		{
			get
			{
				return FEncoding;
			}
			set
			{
				FEncoding = value;
			}
		}
		

		[Browsable(false)]
		public TSBControlBase Owner
		{
			get
			{
				return FOwner;
			}
		}

		protected internal abstract void AssembleHeader(TElMessageHeader Header, ushort Scopes);

		protected internal abstract void Compress(System.IO.Stream Source, System.IO.Stream Dest);

		protected internal abstract void Decompress(System.IO.Stream Source, long Size, System.IO.Stream Dest);

		protected internal abstract void DisassembleHeader(TElMessageHeader Header, ref ushort Scopes);

		/// <summary>
		/// Does nothing when no error handler is assigned, so errors are then dropped; the Critical
		/// flag is only passed on to the handler.
		/// </summary>
		protected internal virtual void DoError(int Code, string Description, bool Critical, TSBASDispositionModifier Modifier)
		{
			if (FOnError != null)
				FOnError(this, Code, Description, Critical, Modifier);
		}

		/// <summary>
		/// Returns false when no handler is set. The handler's answer is also kept in FCancelled,
		/// so a later call that does not cancel clears an earlier cancel.
		/// </summary>
		protected internal virtual bool DoProgressCancel(long Total, long Current)
		{
			bool Cancel = default(bool);
			Cancel = false;
			if (FOnProgress != null)
				FOnProgress(this, Total, Current, ref Cancel);
			FCancelled = Cancel;
			return Cancel;
		}

		protected internal virtual void ValidateSettings(System.IO.Stream Data)
		{
			{;}
		}

		public TElASCompression(TSBControlBase AOwner)
		{
			FOwner = AOwner;
			FEnabled = false;
			FEncoding = TSBASCompressionTransferEncoding.dteBinary;
		}

		/// <summary>
		/// Copies only the enabled flag and the encoding; the owner, callbacks and cancel state
		/// stay with this instance.
		/// </summary>
		public virtual void Assign(TElASCompression Source)
		{
			FEnabled = Source.FEnabled;
			FEncoding = Source.FEncoding;
		}

		/// <summary>
		/// Resets only the cancel flag that DoProgressCancel sets.
		/// </summary>
		public virtual void Clear()
		{
			FCancelled = false;
		}

		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		public class MetaClass
		{
			internal static readonly MetaClass instance = new MetaClass();
			public static MetaClass Instance
			{
				get
				{
					return instance;
				}
			}

			public virtual Type ActualType
			{
				get
				{
					return typeof(TElASCompression);
				}
			}

			public virtual object @new(TSBControlBase AOwner)
			{
				throw new Exception("Abstract Class");
			}

			protected internal MetaClass()
			{
				{;}
			}
		}

		public virtual TElASCompression.MetaClass GetMetaClass()
		{
			return TElASCompression.MetaClass.instance;
		}

		/// <summary>
		/// Holds the last value the progress handler returned through DoProgressCancel, and is
		/// reset by Clear.
		/// </summary>
		protected internal bool FCancelled;

		protected internal bool FEnabled;

		protected internal TSBASCompressionTransferEncoding FEncoding;

		protected internal TSBControlBase FOwner;

		protected internal TSBASErrorNotifyEvent FOnError;

		protected internal TSBProgressEvent FOnProgress;
	}
}
