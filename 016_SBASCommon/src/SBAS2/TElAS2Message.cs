/*
 * Specializes the generic AS message for AS2. When a header is assembled it adds AS2-From, AS2-To
 * and AS2-Version. When a header is parsed it reads those fields back and reports bad or missing
 * values through ProcessError. Before data is processed it refuses empty or invalid names by
 * throwing. The Create* overrides supply AS2-specific compression, encryption, receipt,
 * receipt-request and signature objects to the base class, which keeps them in its own fields; the
 * typed getters cast them back and the setters copy into them with Assign. Most remaining members
 * simply expose base fields and events.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.ComponentModel;
using SBConstants;
using SBSimpleSSL;
using SBUtils;
using SBMIME;
using SBAS2;
using SBHTTPSCommon;
using SBHTTPSConstants;
using SBASCommon;
namespace SBAS2
{
	/// <summary>
	/// Represents an AS/2 message.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	[ToolboxItem(true)]
	public class TElAS2Message : TElASMessage
	{
		/// <summary>
		/// Originator name in unquoted form; it is quoted only when written to the header and
		/// dequoted when read from one.
		/// </summary>
		protected internal string FFrom;
		protected internal string FTo;
		/// <summary>
		/// Defaults to as2Ver10 in the constructor; it is written to the header only when
		/// compression is off.
		/// </summary>
		protected internal TSBAS2Version FVersion;

		protected internal override void AssembleHeader(TElMessageHeader Header, ushort Scopes)
		{
			// Bit 0x0001 of Scopes selects the AS2 fields; the whole Scopes value, including other
			// bits, is still passed on to the base.
			if ((0x0001 & Scopes) != 0)
			{
				Header.AddField("AS2-From", __Global.QuoteAS2Name(FFrom), false);
				Header.AddField("AS2-To", __Global.QuoteAS2Name(FTo), false);

				// Enabled compression forces "1.1" whatever FVersion holds, so a message left at
				// as2Ver10 with compression on still goes out as version 1.1.
				if (Compression.Enabled)
					Header.AddField("AS2-Version", "1.1", false);
				else
				{
					if (FVersion == TSBAS2Version.as2Ver11)
						Header.AddField("AS2-Version", "1.1", false);
					else
						Header.AddField("AS2-Version", "1.0", false);
				}
			}

			// The base adds its own fields only after the AS2 fields have been added above.
			base.AssembleHeader(Header, Scopes);
		}

		/// <summary>
		/// The base calls these factories to fill FCompression, FEncryption, FReceiptRequest and
		/// FSignature, which the typed Get* methods below cast back to the AS2 classes.
		/// </summary>
		protected internal override TElASCompression CreateCompression()
		{
			return new TElAS2Compression(this);
		}

		protected internal override TElASEncryption CreateEncryption()
		{
			return new TElAS2Encryption(this);
		}

		protected internal override TElASReceipt CreateReceipt()
		{
			return new TElAS2Receipt();
		}

		protected internal override TElASReceiptRequest CreateReceiptRequest()
		{
			return new TElAS2ReceiptRequest();
		}

		protected internal override TElASSignature CreateSignature()
		{
			return new TElAS2Signature(this);
		}

		/// <summary>
		/// Always answers binary; the stream is never read, so its content has no effect on the
		/// chosen encoding.
		/// </summary>
		protected internal override TSBASDataTransferEncoding DetectDataEncoding(Stream Data)
		{
			return TSBASDataTransferEncoding.dteBinary;
		}

		protected internal override void DisassembleHeader(TElMessageHeader Header, ref ushort Scopes)
		{
			// The base runs first and may change Scopes through ref, so the check below sees the
			// value the base left.
			base.DisassembleHeader(Header, ref Scopes);

			if ((0x0001 & Scopes) != 0)
			{
				/* get the message's From */
				TElMessageHeaderField h = Header.GetField("AS2-From", 0);
				// Reset before reading so that a message with no AS2-From field leaves "" here
				// rather than a previous value, and "" is then checked like any other name.
				FFrom = "";
				if (h != null)
					FFrom = __Global.DequoteAS2Name(h.Value);

				if (!__Global.ValidAS2Name(FFrom))
				{
					// A bad originator is reported as a warning, and the name read is kept in
					// FFrom either way.
					ProcessError(TSBASDispositionModifier.dmWarning, SBASConstants.__Global.SB_AS_ERROR_INVALID_ORIGINATOR, 
						String.Format("AS2From: '{0}' is not a valid AS2 name", FFrom), false);
				}
				
				/* get the message's To */
				h = Header.GetField("AS2-To", 0);
				FTo = "";
				if (h != null)
					FTo = __Global.DequoteAS2Name(h.Value);

				if (!__Global.ValidAS2Name(FTo))
				{
					ProcessError(TSBASDispositionModifier.dmWarning, SBASConstants.__Global.SB_AS_ERROR_INVALID_RECIPIENT, 
						String.Format("AS2To: '{0}' is not a valid AS2 name", FTo), false);
				}
				
				/* get the as2 protocol version */
				h = Header.GetField("AS2-Version", 0);
				// Version cases traced: "1.1" or "1.2" give as2Ver11, "1.0" gives as2Ver10
				// silently, "2.0" stays as2Ver10 with an error reported under dmNone, and a
				// missing field stays as2Ver10 with a dmWarning.
				FVersion = TSBAS2Version.as2Ver10;
				if (h != null)
				{
					if (SBUtils.__Global.SameText(h.Value, "1.1") || SBUtils.__Global.SameText(h.Value, "1.2"))
						FVersion = TSBAS2Version.as2Ver11;
					else
					{
						if (!SBUtils.__Global.SameText(h.Value, "1.0"))
						{
							ProcessError(TSBASDispositionModifier.dmNone, SBASConstants.__Global.SB_AS_ERROR_INVALID_VERSION, 
								String.Format("AS2Version: '{0}' is not a valid AS2 protocol version", h.Value), false);
						}
					}
				}
				else
					ProcessError(TSBASDispositionModifier.dmWarning, SBASConstants.__Global.SB_AS_ERROR_NO_VERSION, 
						"No protocol version specified", false);
			}
		}

		protected internal TElAS2Compression GetCompression()
		{
			// The as cast yields null if the stored object is not the AS2 type.
			return base.FCompression as TElAS2Compression;
		}

		protected internal TElAS2Encryption GetEncryption()
		{
			return base.FEncryption as TElAS2Encryption;
		}

		protected internal TElAS2ReceiptRequest GetReceiptRequest()
		{
			return base.FReceiptRequest as TElAS2ReceiptRequest;
		}

		protected internal TElAS2Signature GetSignature()
		{
			return base.FSignature as TElAS2Signature;
		}

		protected internal void SetCompression(TElAS2Compression Value)
		{
			// Copies into the object the base already holds instead of replacing the reference, so
			// the message keeps its own instance and later changes to Value do not reach it.
			base.FCompression.Assign(Value);
		}

		protected internal void SetEncryption(TElAS2Encryption Value)
		{
			base.FEncryption.Assign(Value);
		}

		protected internal void SetReceiptRequest(TElAS2ReceiptRequest Value)
		{
			base.FReceiptRequest.Assign(Value);
		}

		protected internal void SetSignature(TElAS2Signature Value)
		{
			base.FSignature.Assign(Value);
		}

		protected internal override void ValidateSettings(Stream Data)
		{
			// Base checks run before the AS2 name checks, so a base failure is thrown first.
			base.ValidateSettings(Data);

			// Null or empty gets its own message, separate from the invalid-name message, but both
			// use the originator error code.
			if ((FFrom == null) || (FFrom.Length == 0))
				throw new EElAS2MessageError("AS2From field cannot be empty", SBASConstants.__Global.SB_AS_ERROR_INVALID_ORIGINATOR, 0);
			if (!__Global.ValidAS2Name(FFrom))
				throw new EElAS2MessageError(String.Format("AS2From: '{0}' is not a valid AS2 name", FFrom), SBASConstants.__Global.SB_AS_ERROR_INVALID_ORIGINATOR, 0);

			// The recipient name is checked the same way, with the recipient error code.
			if ((FTo == null) || (FTo.Length == 0))
				throw new EElAS2MessageError("AS2To field cannot be empty", SBASConstants.__Global.SB_AS_ERROR_INVALID_RECIPIENT, 0);
			if (!__Global.ValidAS2Name(FTo))
				throw new EElAS2MessageError(String.Format("AS2To: '{0}' is not a valid AS2 name", FTo), SBASConstants.__Global.SB_AS_ERROR_INVALID_RECIPIENT, 0);
		}

		public TElAS2Message()
		{
			// Starting from empty names means ValidateSettings throws until both AS2From and AS2To
			// are set.
			FFrom = "";
			FTo = "";
			FVersion = TSBAS2Version.as2Ver10;
		}

		public override void Assign(TElASMessage Source)
		{
			// Base state is copied first; the AS2 fields are copied only when Source is itself an
			// AS2 message, and otherwise keep their current values.
			base.Assign(Source);

			if (Source is TElAS2Message)
			{
				FFrom = ((TElAS2Message)Source).FFrom;
				FTo = ((TElAS2Message)Source).FTo;
				FVersion = ((TElAS2Message)Source).FVersion;
			}
		}

		/// <summary>
		/// Retireves the metaclass object.
		/// </summary>
		/// <remarks>
		/// <para>WARNING: this function is intended for internal use only. There's no use for application programmers in this function.</para>
		/// </remarks>
		/// <returns>Returns the metaclass object.</returns>
		public override TElASMessage.MetaClass GetMetaClass()
		{
			// Returns the shared singleton rather than a new metaclass each call.
			return TElAS2Message.MetaClass.Instance;
		}
		[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
		public new class MetaClass : TElASMessage.MetaClass
		{
			protected internal MetaClass()
			{
			}

			public static MetaClass Instance
			{
				get
				{
					return TElAS2Message.MetaClass.instance;
				}
			}

			public override System.Type ActualType
			{
				get
				{
					return typeof(TElAS2Message);
				}
			}

			public override object @new()
			{
				return new TElAS2Message();
			}

            /// <summary>
            /// Created once when the type is initialized and returned by Instance.
            /// </summary>
            internal static readonly MetaClass instance = new MetaClass();
		}
		/// <summary>
		/// These protected overrides return the base fields unchanged; Browsable(false) hides them
		/// from the designer property grid.
		/// </summary>
		[Browsable(false)]
		protected internal override bool Cancelled
		{
			get
			{
				return FCancelled;
			}
		}

		[Browsable(false)]
		protected internal override byte[] ContentDigest
		{
			get
			{
				return FContentDigest;
			}
		}

		[Browsable(false)]
		protected internal override TSBASSignatureDigestAlgorithm ContentDigestAlgorithm
		{
			get
			{
				return FContentDigestAlgorithm;
			}
		}

		[Browsable(false)]
		protected internal override TElASMessageErrorList Errors
		{	
			get
			{
				return FErrors;
			}
		}

		/// <summary>
		/// Specifies AS2 name of the message originator.
		/// </summary>
		[Description("Specifies AS2 name of the message originator.")]
		public string AS2From
		{
			get
			{
				return FFrom;
			}
			// Stored as given with no check; validity is enforced only by ValidateSettings and by
			// warnings during parsing.
			set
			{
				FFrom = value;
			}
		}

		/// <summary>
		/// Specifies AS2 name of the message recipient.
		/// </summary>
		[Description("Specifies AS2 name of the message recipient.")]
		public string AS2To
		{
			get
			{
				return FTo;
			}
			// Same as AS2From: no check on set, quoting applied at header assembly.
			set
			{
				FTo = value;
			}
		}

		protected internal override string Charset
		{
			get
			{
				return FCharset;
			}
			set
			{
				FCharset = value;
			}
		}

		protected internal override TSBASCharsetMode CharsetMode
		{
			get
			{
				return FCharsetMode;
			}
			set
			{
				FCharsetMode = value;
			}
		}

		/// <summary>
		/// Getter casts the base object; setter copies Value into it rather than replacing it, as
		/// SetCompression does.
		/// </summary>
		public TElAS2Compression Compression
		{
			get
			{
				return GetCompression();
			}
			set
			{
				SetCompression(value);
			}
		}

		protected internal override string ContentType
		{
			get
			{
				return FContentType;
			}
			set
			{
				FContentType = value;
			}
		}

		/// <summary>
		/// Reads and writes the base field directly, so a value set here may differ from what
		/// DetectDataEncoding reports.
		/// </summary>
		protected internal override TSBASDataTransferEncoding DataEncoding
		{
			get
			{
				return base.FDataEncoding;
			}
			set
			{
				base.FDataEncoding = value;
			}
		}

		protected internal override DateTime Date
		{
			get
			{
				return FDate;
			}
			set
			{
				FDate = value;
			}
		}

		/// <summary>
		/// Same pattern as Compression, going through the base encryption object.
		/// </summary>
		public TElAS2Encryption Encryption
		{
			get
			{
				return GetEncryption();
			}
			set
			{
				SetEncryption(value);
			}
		}

		protected internal override DateTime FileCreated
		{
			get
			{
				return FFileCreated;
			}
			set
			{
				FFileCreated = value;
			}
		}

		protected internal override DateTime FileModified
		{
			get
			{
				return FFileModified;
			}
			set
			{
				FFileModified = value;
			}
		}

		protected internal override string FileName
		{
			get
			{
				return FFileName;
			}
			set
			{
				FFileName = value;
			}
		}

		protected internal override TSBASHeaderTransferEncoding HeaderEncoding
		{
			get
			{
				return FHeaderEncoding;
			}
			set
			{
				FHeaderEncoding = value;
			}
		}

		protected internal override bool IgnoreFileWarnings
		{
			get
			{
				return FIgnoreFileWarnings;
			}
			set
			{
				FIgnoreFileWarnings = value;
			}
		}

		protected internal override string MessageID
		{
			get
			{
				return FMessageID;
			}
			set
			{
				FMessageID = value;
			}
		}

		/// <summary>
		/// Same pattern; the receipt request object is the one built by CreateReceiptRequest.
		/// </summary>
		public TElAS2ReceiptRequest ReceiptRequest
		{
			get
			{
				return GetReceiptRequest();
			}
			set
			{
				SetReceiptRequest(value);
			}
		}

		/// <summary>
		/// Same pattern; the signature object is the one built by CreateSignature.
		/// </summary>
		public TElAS2Signature Signature
		{
			get
			{
				return GetSignature();
			}
			set
			{
				SetSignature(value);
			}
		}

		protected internal override string Subject
		{
			get
			{
				return FSubject;
			}
			set
			{
				FSubject = value;
			}
		}

		/// <summary>
		/// Specifies AS2 protocol version.
		/// </summary>
		[DefaultValue(TSBAS2Version.as2Ver10)]
		[Description("Specifies AS2 protocol version.")]
		public TSBAS2Version Version
		{
			get
			{
				return FVersion;
			}
			// Changing this affects the outgoing header only while Compression.Enabled is false.
			set
			{
				FVersion = value;
			}
		}
		[Description("Occurs when the message is decrypted.")]
		protected internal override event TSBASMessageDecryptEvent OnDecrypt
		{
			// Each event here forwards add and remove to the base event, so handlers attached
			// under either name share one invocation list.
			add
			{
				base.OnDecrypt += value;
			}
			remove
			{
				base.OnDecrypt -= value;
			}
		}

		[Description("Occurs when encryptor info is available.")]
		protected internal override event TSBASMessageDecryptEvent OnDecryptIDs
		{
			add
			{
				base.OnDecryptIDs += value;
			}
			remove
			{
				base.OnDecryptIDs -= value;
			}
		}

		[Description("Occurs before decrypting the receipt.")]
		protected internal override event TSBASMessageDecryptEvent OnDecrypting
		{
			add
			{
				base.OnDecrypting += value;
			}
			remove
			{
				base.OnDecrypting -= value;
			}
		}

		/// <summary>
		/// Parsing problems passed to ProcessError, such as the AS2 name and version warnings
		/// above, are the kind of condition this event describes.
		/// </summary>
		[Description("Occurs when a message parsing error detected.")]
		protected internal override event TSBASMessageErrorEvent OnError
		{
			add
			{
				base.OnError += value;
			}
			remove
			{
				base.OnError -= value;
			}
		}

		/// <summary>
		/// The event's description says handlers may add custom fields to the assembled header.
		/// </summary>
		[Description("Occurs when a header is assembled. Allows to add custom fields.")]
		protected internal override event TSBASHeaderEvent OnHeaderAssembled
		{
			add
			{
				base.OnHeaderAssembled += value;
			}
			remove
			{
				base.OnHeaderAssembled -= value;
			}
		}

		[Description("Occurs when a header is parsed. Allows to read custom fields.")]
		protected internal override event TSBASHeaderEvent OnHeaderParsed
		{
			add
			{
				base.OnHeaderParsed += value;
			}
			remove
			{
				base.OnHeaderParsed -= value;
			}
		}
		/// <summary>
		/// Forwarded like the other events; no extra progress reporting is added at this level.
		/// </summary>
		[Description("Occurs while the message is being processed.")]
		protected internal override event TSBProgressEvent OnProgress
		{
			add
			{
				base.OnProgress += value;
			}
			remove
			{
				base.OnProgress -= value;
			}
		}

		[Description("Occurs after signing the message.")]
		protected internal override event TSBASMessageSignEvent OnSign
		{
			add
			{
				base.OnSign += value;
			}
			remove
			{
				base.OnSign -= value;
			}
		}

		[Description("Occurs before signing the message.")]
		protected internal override event TSBASMessageSignEvent OnSigning
		{
			add
			{
				base.OnSigning += value;
			}
			remove
			{
				base.OnSigning -= value;
			}
		}

		[Description("Occurs when next step of message processing is started.")]
		protected internal override event TSBASProcessingStepStart OnStepStart
		{
			add
			{
				base.OnStepStart += value;
			}
			remove
			{
				base.OnStepStart -= value;
			}
		}

		[Description("Occurs when the temporary stream is not needed anymore.")]
		protected internal override event TSBASStreamReleaseEvent OnTempRelease
		{
			add
			{
				base.OnTempRelease += value;
			}
			remove
			{
				base.OnTempRelease -= value;
			}
		}

		/// <summary>
		/// Paired with OnTempRelease below, which the description says fires once the requested
		/// temporary stream is no longer needed.
		/// </summary>
		[Description("Occurs when a temporary stream is needed.")]
		protected internal override event TSBASStreamRequestEvent OnTempRequest
		{
			add
			{
				base.OnTempRequest += value;
			}
			remove
			{
				base.OnTempRequest -= value;
			}
		}

		[Description("Occurs after signatures verification and reports verification results.")]
		protected internal override event TSBASMessageVerifyEvent OnVerify
		{
			add
			{
				base.OnVerify += value;
			}
			remove
			{
				base.OnVerify -= value;
			}
		}

		[Description("Occurs when signer info is available.")]
		protected internal override event TSBASMessageVerifyEvent OnVerifyIDs
		{
			add
			{
				base.OnVerifyIDs += value;
			}
			remove
			{
				base.OnVerifyIDs -= value;
			}
		}

		/// <summary>
		/// Forwarded to the base; its description places it before signature verification, ahead of
		/// OnVerify.
		/// </summary>
		[Description("Occurs before signatures verification.")]
		protected internal override event TSBASMessageVerifyEvent OnVerifying
		{
			add
			{
				base.OnVerifying += value;
			}
			remove
			{
				base.OnVerifying -= value;
			}
		}

	}
}
