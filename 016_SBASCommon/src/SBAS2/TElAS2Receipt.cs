/*
 * Extends the generic AS receipt with AS2 party names and protocol version, which flow in two
 * directions. When a receipt is built, AssembleHeader writes quoted AS2-From, AS2-To and
 * AS2-Version fields. When a receipt is parsed, DisassembleHeader reads those fields back,
 * dequotes them and reports problems through ProcessError rather than throwing. ValidateSettings
 * throws if either name is empty or invalid. Assign copies these fields from another receipt, or
 * derives a reply from an incoming TElAS2Message. Most properties and events simply expose
 * base-class storage and handlers.
 */
using SBAS2;
using SBUtils;
using SBASCommon;
using SBPublicKeyCrypto;
using SBConstants;
using SBTypes;
using SBX509;
using SBCustomCertStorage;
using System;
using SBDateTime;
using SBMIME;
using System.ComponentModel;

namespace SBAS2
{
	[ToolboxItem(true)]
	public class TElAS2Receipt : TElASReceipt
	{
		protected internal override void AssembleHeader(TElMessageHeader Header, UInt16 Scopes)
		{
			// Bit 0x0001 of Scopes gates all AS2-specific fields; if it is clear, only the base
			// class contributes to the header.
			if ((Scopes & 0x0001) > 0)
			{
				Header.AddField("AS2-From", __Global.QuoteAS2Name(FFrom), false);
				Header.AddField("AS2-To", __Global.QuoteAS2Name(FTo), false);
				// Any version value other than as2Ver11 is written as "1.0".
				if (FVersion == TSBAS2Version.as2Ver11)
				{
					Header.AddField("AS2-Version", "1.1", false);
				}
				else
				{
					Header.AddField("AS2-Version", "1.0", false);
				}
			}
			// The AS2 fields are added first. The base then adds its own fields to the same
			// header, using the same Scopes.
			base.AssembleHeader(Header, Scopes);
		}

		/// <summary>
		/// Returns the AS2 signature type so that the Signature property's cast in GetSignature
		/// finds a TElAS2Signature.
		/// </summary>
		protected internal override TElASSignature CreateSignature()
		{
			return new TElAS2Signature(this);
		}

		/// <summary>
		/// Runs the base decoding first and then dequotes the recipient value that was stored.
		/// Dequoting before the base call would act on the previous value.
		/// </summary>
		protected internal override void DecodeDispositionField(string Name, string Value)
		{
			base.DecodeDispositionField(Name, Value);
			if (SBUtils.__Global.SameText(Name, "Final-Recipient"))
			{
				FFinalRecipient = __Global.DequoteAS2Name(FFinalRecipient);
			}
			else
			{
				if (SBUtils.__Global.SameText(Name, "Original-Recipient"))
				{
					FOriginalRecipient = __Global.DequoteAS2Name(FOriginalRecipient);
				}
			}
		}

		/// <summary>
		/// Parsing is lenient: a missing or invalid field is reported via ProcessError and
		/// processing continues with a default value.
		/// </summary>
		protected internal override void DisassembleHeader(TElMessageHeader Header, ref UInt16 Scopes)
		{
			// Scopes is passed by reference, so the AS2 check below sees whatever value the base
			// call leaves in it.
			base.DisassembleHeader(Header, ref Scopes);
			if ((Scopes & 0x0001) > 0)
			{
				TElMessageHeaderField hdr = Header.GetField("AS2-From", 0);
				// FFrom is reset to empty first, so a header without AS2-From never keeps a name
				// from earlier parsing; the empty value is still passed to ValidAS2Name.
				FFrom = "";
				if (hdr != null)
				{
					FFrom = __Global.DequoteAS2Name(hdr.Value);
				}
				if (!__Global.ValidAS2Name(FFrom))
				{
					ProcessError(SBASConstants.__Global.SB_AS_ERROR_INVALID_ORIGINATOR, string.Format("AS2From: '{0}' is not a valid AS2 name", FFrom), false);
				}

				hdr = Header.GetField("AS2-To", 0);
				FTo = "";
				if (hdr != null)
				{
					FTo = __Global.DequoteAS2Name(hdr.Value);
				}
				if (!__Global.ValidAS2Name(FTo))
				{
					ProcessError(SBASConstants.__Global.SB_AS_ERROR_INVALID_RECIPIENT, string.Format("AS2To: '{0}' is not a valid AS2 name", FTo), false);
				}

				hdr = Header.GetField("AS2-Version", 0);
				// Defaults to 1.0 before reading the field. For example, a missing field or the
				// value "2.0" both leave FVersion at as2Ver10, but each raises a different error
				// code.
				FVersion = TSBAS2Version.as2Ver10;
				if (hdr != null)
				{
					// Both "1.1" and "1.2" map to as2Ver11. The comparison ignores case via
					// SameText.
					if (SBUtils.__Global.SameText(hdr.Value, "1.1") || SBUtils.__Global.SameText(hdr.Value, "1.2"))
					{
						FVersion = TSBAS2Version.as2Ver11;
					}
					else
					{
						if (!SBUtils.__Global.SameText(hdr.Value, "1.0"))
						{
							ProcessError(SBASConstants.__Global.SB_AS_ERROR_INVALID_VERSION, string.Format("AS2Version: '{0}' is not a valid AS2 protocol version", hdr.Value), false);
						}
					}
				}
				else
				{
					ProcessError(SBASConstants.__Global.SB_AS_ERROR_NO_VERSION, "No protocol version specified", false);
				}
			}
		}
		/// <summary>
		/// Returns null if FSignature is not a TElAS2Signature.
		/// </summary>
		protected internal TElAS2Signature GetSignature()
		{
			return FSignature as TElAS2Signature;
		}

		/// <summary>
		/// Copies Value's settings into the existing signature object instead of replacing the
		/// reference, so the receipt keeps ownership of its own instance.
		/// </summary>
		protected internal void SetSignature(TElAS2Signature Value)
        {
            FSignature.Assign(Value);
		}

		/// <summary>
		/// Unlike DisassembleHeader, this check throws on the first problem. It tests From before
		/// To, and emptiness before name syntax.
		/// </summary>
		protected internal override void ValidateSettings()
		{
			base.ValidateSettings();
			// A null name is treated as empty, so it gets the "cannot be empty" message rather
			// than the invalid-name one.
			if ((FFrom ?? "").Length == 0)
			{
				throw new EElAS2MessageError("AS2From field cannot be empty", SBASConstants.__Global.SB_AS_ERROR_INVALID_ORIGINATOR, 0);
			}
			if (!__Global.ValidAS2Name(FFrom))
			{
				throw new EElAS2MessageError(string.Format("AS2From: '{0}' is not a valid AS2 name", FFrom), SBASConstants.__Global.SB_AS_ERROR_INVALID_ORIGINATOR, 0);
			}
			if ((FTo ?? "").Length == 0)
			{
				throw new EElAS2MessageError("AS2To field cannot be empty", SBASConstants.__Global.SB_AS_ERROR_INVALID_RECIPIENT, 0);
			}
			if (!__Global.ValidAS2Name(FTo))
			{
				throw new EElAS2MessageError(string.Format("AS2To: '{0}' is not a valid AS2 name", FTo), SBASConstants.__Global.SB_AS_ERROR_INVALID_RECIPIENT, 0);
			}
		}

		/// <summary>
		/// These event overrides only forward subscriptions to the base class, where the handlers
		/// are stored and raised.
		/// </summary>
		[Description("Occurs when a receipt parsing error detected.")]
		protected internal override event TSBASReceiptErrorEvent OnError
		{
			add { base.OnError += value; }
			remove { base.OnError -= value; }
		}
		[Description("Occurs when a header is assembled. Allows to add custom fields.")]
		protected internal override event TSBASHeaderEvent OnHeaderAssembled
		{
			add { base.OnHeaderAssembled += value; }
			remove { base.OnHeaderAssembled -= value; }
		}
		[Description("Occurs when a header is parsed. Allows to read custom fields.")]
		protected internal override event TSBASHeaderEvent OnHeaderParsed
		{
			add { base.OnHeaderParsed += value; }
			remove { base.OnHeaderParsed -= value; }
		}
		[Description("Occurs after signing the receipt.")]
		protected internal override event TSBASMessageSignEvent OnSign
		{
			add { base.OnSign += value; }
			remove { base.OnSign -= value; }
		}
		[Description("Occurs before signing the receipt.")]
		protected internal override event TSBASMessageSignEvent OnSigning
		{
			add { base.OnSigning += value; }
			remove { base.OnSigning -= value; }
		}
		[Description("Occurs when next step of receipt processing is started.")]
		protected internal override event TSBASProcessingStepStart OnStepStart
		{
			add { base.OnStepStart += value; }
			remove { base.OnStepStart -= value; }
		}
		[Description("Occurs after signatures verification and reports verification results.")]
		protected internal override event TSBASMessageVerifyEvent OnVerify
		{
			add { base.OnVerify += value; }
			remove { base.OnVerify -= value; }
		}
		[Description("Occurs when signer info is available.")]
		protected internal override event TSBASMessageVerifyEvent OnVerifyIDs
		{
			add { base.OnVerifyIDs += value; }
			remove { base.OnVerifyIDs -= value; }
		}
		[Description("Occurs before signatures verification.")]
		protected internal override event TSBASMessageVerifyEvent OnVerifying
		{
			add { base.OnVerifying += value; }
			remove { base.OnVerifying -= value; }
		}

		/// <summary>
		/// Starts with empty names and version 1.0. ValidateSettings will therefore reject the
		/// receipt until AS2From and AS2To are set.
		/// </summary>
		public TElAS2Receipt()
		{
			FFrom = "";
			FTo = "";
			FVersion = TSBAS2Version.as2Ver10;
		}

		/// <summary>
		/// Base fields are copied first. The AS2 fields are then taken according to the runtime
		/// type of Source; any other type gets only the base copy.
		/// </summary>
		public override void Assign(object Source)
		{
			base.Assign(Source);
			if (Source is TElAS2Receipt)
			{
				FFrom = (Source as TElAS2Receipt).FFrom;
				FTo = (Source as TElAS2Receipt).FTo;
				FVersion = (Source as TElAS2Receipt).FVersion;
			}
			else
			{
				// Source is checked as a receipt first, then as a message. The two branches treat
				// the parties differently.
				if (Source is TElAS2Message)
				{
					// The receipt answers the message, so the parties swap: its originator is the
					// message's recipient and its recipient is the message's sender.
					FFrom = (Source as TElAS2Message).FTo;
					FTo = (Source as TElAS2Message).FFrom;
					FVersion = (Source as TElAS2Message).FVersion;
					// The receipt signs with the digest algorithm that the message's receipt
					// request asked for.
					Signature.FDigestAlgorithm = (Source as TElAS2Message).ReceiptRequest.DigestAlgorithm;
					// Both recipient fields get the message's AS2-To in quoted form. In contrast,
					// AS2From and AS2To are stored unquoted, because AssembleHeader quotes them
					// only on output.
					FFinalRecipient = __Global.QuoteAS2Name((Source as TElAS2Message).FTo);
					FOriginalRecipient = __Global.QuoteAS2Name((Source as TElAS2Message).FTo);
				}
			}
		}
		/// <summary>
		/// Returns the shared MetaClass singleton, so callers can create or identify TElAS2Receipt
		/// through the metaclass rather than the concrete type.
		/// </summary>
		public override TElASReceipt.MetaClass GetMetaClass()
		{
			return MetaClass.instance;
		}
		[Browsable(false)]
		protected internal override TElASMessageErrorList Errors
		{
			get { return FErrors; }
		}
		[Browsable(false)]
		protected internal override byte[] ReceivedContentDigest
		{
			get { return FReceivedContentDigest; }
			set { FReceivedContentDigest = value; }
		}
		[Browsable(false)]
		protected internal override TSBASSignatureDigestAlgorithm ReceivedContentDigestAlgorithm
		{
			get { return FReceivedContentDigestAlgorithm; }
			set { FReceivedContentDigestAlgorithm = value; }
		}
		protected internal override TSBASDispositionActionMode ActionMode
		{
			get { return FActionMode; }
			set { FActionMode = value; }
		}
		[Description("Specifies AS2 name of the receipt originator."), DefaultValue("")]
		public string AS2From
		{
			get { return FFrom; }
			set { FFrom = value; }
		}
		[Description("Specifies AS2 name of the receipt recipient."), DefaultValue("")]
		public string AS2To
		{
			get { return FTo; }
			set { FTo = value; }
		}
		protected internal override DateTime Date
		{
			get { return FDate; }
			set { FDate = value; }
		}
		protected internal override bool DetailedErrors
		{
			get { return FDetailedErrors; }
			set { FDetailedErrors = value; }
		}
		protected internal override string FinalRecipient
		{
			get { return FFinalRecipient; }
			set { FFinalRecipient = value; }
		}
		protected internal override string MDNGateway
		{
			get { return FMDNGateway; }
			set { FMDNGateway = value; }
		}
		protected internal override string MessageID
		{
			get { return FMessageID; }
			set { FMessageID = value; }
		}
		protected internal override string OriginalMessageID
		{
			get { return FOriginalMessageID; }
			set { FOriginalMessageID = value; }
		}
		protected internal override string OriginalRecipient
		{
			get { return FOriginalRecipient; }
			set { FOriginalRecipient = value; }
		}
		protected internal override string ReportCharset
		{
			get { return FReportCharset; }
			set { FReportCharset = value; }
		}
		protected internal override TSBASCharsetMode ReportCharsetMode
		{
			get { return FReportCharsetMode; }
			set { FReportCharsetMode = value; }
		}
		protected internal override TSBASHeaderTransferEncoding ReportEncoding
		{
			get { return FReportEncoding; }
			set { FReportEncoding = value; }
		}
		protected internal override string ReportingUA
		{
			get { return FReportingUA; }
			set { FReportingUA = value; }
		}
		protected internal override TSBASDispositionSendingMode SendingMode
		{
			get { return FSendingMode; }
			set { FSendingMode = value; }
		}
		/// <summary>
		/// Get may return null (see GetSignature). Set copies settings into the current signature
		/// instead of swapping the object.
		/// </summary>
		public TElAS2Signature Signature
		{
			get { return GetSignature(); }
			set { SetSignature(value); }
		}
		protected internal override bool SortErrors
		{
			get { return FSortErrors; }
			set { FSortErrors = value; }
		}
		protected internal override string Subject
		{
			get { return FSubject; }
			set { FSubject = value; }
		}
		protected internal override string Text
		{
			get { return FText; }
			set { FText = value; }
		}
		protected internal override string TextCharset
		{
			get { return FTextCharset; }
			set { FTextCharset = value; }
		}
		protected internal override TSBASCharsetMode TextCharsetMode
		{
			get { return FTextCharsetMode; }
			set { FTextCharsetMode = value; }
		}
		protected internal override string TextContentType
		{
			get { return FTextContentType; }
			set { FTextContentType = value; }
		}
		protected internal override TSBASHeaderTransferEncoding TextEncoding
		{
			get { return FTextEncoding; }
			set { FTextEncoding = value; }
		}
		[Description("Specifies AS2 protocol version."), DefaultValue(TSBAS2Version.as2Ver10)]
		public TSBAS2Version Version
		{
			get { return FVersion; }
			set { FVersion = value; }
		}
		/// <summary>
		/// Held unquoted. Quoting happens when writing the header, and dequoting happens when
		/// reading it.
		/// </summary>
		protected internal string FFrom;
		protected internal string FTo;
		protected internal TSBAS2Version FVersion;
		
		/// <summary>
		/// Factory for TElAS2Receipt. Its constructor is protected internal, so code outside the
		/// assembly uses the static Instance.
		/// </summary>
		new public class MetaClass : TElASReceipt.MetaClass
		{
			protected internal MetaClass()
			{
			}
			public static MetaClass Instance
			{
				get { return instance; }
			}
			/// <summary>
			/// Created once when the type is initialised and shared by GetMetaClass and Instance.
			/// </summary>
			internal static readonly MetaClass instance = new MetaClass();
			public override Type ActualType
			{
				get { return typeof(TElAS2Receipt); }
			}
			public override object @new()
			{
				return new TElAS2Receipt();
			}
		}
	}
}
