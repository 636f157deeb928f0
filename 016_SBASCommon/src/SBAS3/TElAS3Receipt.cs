/*
 * Disposition receipt for AS3 that adds the AS3-From, AS3-To and AS3-Version header fields to the
 * shared AS receipt. AssembleHeader builds outgoing headers by writing these fields with quoted
 * names before the base fields. DisassembleHeader parses incoming headers by letting the base
 * parse first, then reading, dequoting and checking the AS3 fields, and it reports bad or missing
 * values through ProcessError. Assign can prefill a reply from an incoming AS2 or AS3 message,
 * swapping originator and recipient, and ValidateSettings throws on empty or invalid names. The
 * other members re-expose inherited fields and events.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using SBAS2;
using SBMIME;

namespace SBAS3
{
	[ToolboxItem(true)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class TElAS3Receipt : SBASCommon.TElASReceipt
	{
		/* protected methods */
		protected internal string FFrom;
		/// <summary>
		/// FFrom and FTo hold the receipt's AS3 originator and recipient names without quotes;
		/// AssembleHeader quotes them when it writes them.
		/// </summary>
		protected internal string FTo;
		/// <summary>
		/// Only as3Ver10 and as3Ver11 are handled here; any value other than as3Ver11 is written as
		/// version 1.0.
		/// </summary>
		protected internal TSBAS3Version FVersion;
		
		protected internal override void AssembleHeader(SBMIME.TElMessageHeader Header, UInt16 Scopes)
		{
            // Bit 1 of Scopes selects whether the AS3 fields are written; the base class is called
            // afterwards in either case.
            if ((1 & Scopes) != 0)
            {
                Header.AddField("AS3-From", __Global.QuoteAS3Name(FFrom), false);
                Header.AddField("AS3-To", __Global.QuoteAS3Name(FTo), false);
                if (FVersion == TSBAS3Version.as3Ver11)
                    Header.AddField("AS3-Version", "1.1", false);
                else
                    Header.AddField("AS3-Version", "1.0", false);
            }
			base.AssembleHeader(Header, Scopes);
		}
		
		/// <summary>
		/// Receipts of this class get an AS3 signature object created with this receipt as its
		/// owner.
		/// </summary>
		protected internal override SBASCommon.TElASSignature CreateSignature()
		{
			return new TElAS3Signature(this);
		}
		
		protected internal override void DecodeDispositionField(string Name, string Value)
		{
			// The base first decodes the field into FFinalRecipient or FOriginalRecipient; only
			// then can the quoting be removed from the stored value.
			base.DecodeDispositionField(Name, Value);

            if (SBUtils.__Global.SameText(Name, "Final-Recipient"))
                FFinalRecipient = __Global.DequoteAS3Name(FFinalRecipient);
            else if (SBUtils.__Global.SameText(Name, "Original-Recipient"))
				FOriginalRecipient = __Global.DequoteAS3Name(FOriginalRecipient);
		}
		
		protected internal override void DisassembleHeader(SBMIME.TElMessageHeader Header, ref UInt16 Scopes)
		{
            string[] vararr0;

            // The base parses first and receives Scopes by reference, so the bit test below sees
            // the scopes as the base left them.
            base.DisassembleHeader(Header, ref Scopes);
            if ((1 & Scopes) != 0)
            {
                TElMessageHeaderField fld = Header.GetField("AS3-From", 0);
                // Reset before reading, so a missing field leaves an empty name, which
                // ValidAS3Name rejects and which is then reported with the originator error code.
                FFrom = "";
                if (fld != null)
                {
                    FFrom = SBAS2.__Global.DequoteAS2Name(fld.Value);
                }
                if (!__Global.ValidAS3Name(FFrom))
                {
                    ProcessError(SBASConstants.__Global.SB_AS_ERROR_INVALID_ORIGINATOR, string.Format("AS3From: '{0}' is not a valid AS3 name",
                        vararr0 = new string[] { FFrom }), false);
                }

                fld = Header.GetField("AS3-To", 0);
                // Same steps for the recipient; a missing or invalid AS3-To is reported with the
                // recipient error code.
                FTo = "";
                if (fld != null)
                {
                    FTo = __Global.DequoteAS3Name(fld.Value);
                }
                if (!__Global.ValidAS3Name(FTo))
                {
                    ProcessError(SBASConstants.__Global.SB_AS_ERROR_INVALID_RECIPIENT, string.Format("AS3To: '{0}' is not a valid AS3 name",
                        vararr0 = new string[] { FTo }), false);
                }

                fld = Header.GetField("AS3-Version", 0);
                // Defaults to 1.0, so FVersion has a defined value even when the field is missing
                // or unknown.
                FVersion = TSBAS3Version.as3Ver10;

                if (fld != null)
                {
                    // Both "1.1" and "1.2" map to as3Ver11, and "1.0" keeps the default. Any other
                    // text is reported with the invalid-version code and the default stays.
                    if (SBUtils.__Global.SameText(fld.Value, "1.1") ||
                        SBUtils.__Global.SameText(fld.Value, "1.2"))
                    {
                        FVersion = TSBAS3Version.as3Ver11;
                    }
                    else if (!SBUtils.__Global.SameText(fld.Value, "1.0"))
                    {
                        ProcessError(SBASConstants.__Global.SB_AS_ERROR_INVALID_VERSION, string.Format(
                            "AS3Version: '{0}' is not a valid AS3 protocol version",
                            vararr0 = new string[] { fld.Value }), false);
                    }
                }
                else
                {
                    // A missing AS3-Version field is reported, and FVersion stays as3Ver10.
                    ProcessError(SBASConstants.__Global.SB_AS_ERROR_NO_VERSION, "No protocol version specified", false);
                }
			}
		}

		/// <summary>
		/// Returns null when the inherited signature is not an AS3 signature.
		/// </summary>
		protected internal TElAS3Signature GetSignature()
		{
			return FSignature as TElAS3Signature;
		}
		
		/// <summary>
		/// Copies Value into the existing signature object through Assign instead of replacing the
		/// reference, so the receipt keeps its own instance.
		/// </summary>
		protected internal void SetSignature(TElAS3Signature Value)
		{
			FSignature.Assign(Value);
		}
		
		protected internal override void ValidateSettings()
		{
			// After the base checks, each name is tested for emptiness before validity, so an
			// empty name gets its own message. Both cases throw EElAS3MessageError with the
			// matching originator or recipient code.
			base.ValidateSettings();

			if (((FFrom != null) ? FFrom.Length : 0) == 0)
			{
				throw new EElAS3MessageError("AS3From field cannot be empty", SBASConstants.__Global.SB_AS_ERROR_INVALID_ORIGINATOR, 0);
			}

			if (!__Global.ValidAS3Name(FFrom))
			{
				throw new EElAS3MessageError(string.Format("AS3From: '{0}' is not a valid AS3 name", FFrom), SBASConstants.__Global.SB_AS_ERROR_INVALID_ORIGINATOR, 0);
			}

			if (((FTo != null) ? FTo.Length : 0) == 0)
			{
				throw new EElAS3MessageError("AS3To field cannot be empty", SBASConstants.__Global.SB_AS_ERROR_INVALID_RECIPIENT, 0);
			}

			if (!__Global.ValidAS3Name(FTo))
			{
				throw new EElAS3MessageError(string.Format("AS3To: '{0}' is not a valid AS3 name", FTo), SBASConstants.__Global.SB_AS_ERROR_INVALID_RECIPIENT, 0);
			}
		}
		
		/// <summary>
		/// This event and the ones below only pass subscriptions on to the inherited events; they
		/// are declared again here with descriptions.
		/// </summary>
		[Description("Occurs when a receipt parsing error detected.")]
		protected internal override event SBASCommon.TSBASReceiptErrorEvent OnError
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
		
		[Description("Occurs when a header is assembled. Allows to add custom fields.")]
		protected internal override event SBASCommon.TSBASHeaderEvent OnHeaderAssembled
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
		protected internal override event SBASCommon.TSBASHeaderEvent OnHeaderParsed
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
		
		[Description("Occurs after signing the receipt.")]
		protected internal override event SBASCommon.TSBASMessageSignEvent OnSign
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
		
		[Description("Occurs before signing the receipt.")]
		protected internal override event SBASCommon.TSBASMessageSignEvent OnSigning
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
		
		[Description("Occurs when next step of receipt processing is started.")]
		protected internal override event SBASCommon.TSBASProcessingStepStart OnStepStart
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
		
		[Description("Occurs after signatures verification and reports verification results.")]
		protected internal override event SBASCommon.TSBASMessageVerifyEvent OnVerify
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
		protected internal override event SBASCommon.TSBASMessageVerifyEvent OnVerifyIDs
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
		
		[Description("Occurs before signatures verification.")]
		protected internal override event SBASCommon.TSBASMessageVerifyEvent OnVerifying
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
		
		/// <summary>
		/// Starts with empty names and version 1.0, so ValidateSettings rejects the receipt until
		/// both names are set.
		/// </summary>
		public TElAS3Receipt() : base()
		{
			FFrom = "";
			FTo = "";
			FVersion = TSBAS3Version.as3Ver10;
		}
		
		public override void Assign(Object Source)
		{
            TElAS3Receipt _this = this;
            // The base copies the shared receipt fields first, and the branches below then fill
            // the AS3 fields according to the type of Source.
            base.Assign(Source);

            if (Source is TElAS3Receipt)
            {
                FFrom = (Source as TElAS3Receipt).FFrom;
                FTo = (Source as TElAS3Receipt).FTo;
                FVersion = (Source as TElAS3Receipt).FVersion;
            }
            else if (Source is TElAS2Message)
            {
                FFrom = (Source as TElAS2Message).AS2To;
                FTo = (Source as TElAS2Message).AS2From;
                if ((Source as TElAS2Message).Version == TSBAS2Version.as2Ver11)
                    FVersion = TSBAS3Version.as3Ver11;
                else
                    FVersion = TSBAS3Version.as3Ver10;

                _this.Signature.FDigestAlgorithm = (Source as TElAS2Message).ReceiptRequest.DigestAlgorithm;
                FFinalRecipient = __Global.QuoteAS3Name((Source as TElAS2Message).AS2To);
                FOriginalRecipient = __Global.QuoteAS3Name((Source as TElAS2Message).AS2To);
            }
            else if (Source is TElAS3Message)
            {
                // For an AS3 message the same swap applies and the version is copied as it is;
                // both recipient fields get the message's To name in quoted form.
                FFrom = (Source as TElAS3Message).FTo;
                FTo = (Source as TElAS3Message).FFrom;
                FVersion = (Source as TElAS3Message).FVersion;
                _this.Signature.FDigestAlgorithm = (Source as TElAS3Message).ReceiptRequest.DigestAlgorithm;
                FFinalRecipient = __Global.QuoteAS3Name((Source as TElAS3Message).FTo);
                FOriginalRecipient = __Global.QuoteAS3Name((Source as TElAS3Message).FTo);
            }
		}
		
		public override SBASCommon.TElASReceipt.MetaClass GetMetaClass()
		{
			return TElAS3Receipt.MetaClass.instance;
		}

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public class MetaClass : SBASCommon.TElASReceipt.MetaClass
		{
            /// <summary>
            /// One shared factory, returned by GetMetaClass and Instance.
            /// </summary>
            internal static readonly MetaClass instance = new MetaClass();

			protected internal MetaClass()
			{
			}
			
			public new static MetaClass Instance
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
					return typeof(TElAS3Receipt);
				}
			}

			/// <summary>
			/// Builds a receipt with the parameterless constructor; the settings classes' factories
			/// take an owner instead.
			/// </summary>
			public override Object @new()
			{
				return new TElAS3Receipt();
			}
		}
		
		/// <summary>
		/// Read-only, so callers can reach the list but cannot replace the reference through this
		/// property.
		/// </summary>
		[Browsable(false)]
		protected internal override SBASCommon.TElASMessageErrorList Errors
		{
			get
			{
				return FErrors;
			}
		}
		
		[Browsable(false)]
		protected internal override byte[] ReceivedContentDigest
		{
			get
			{
				return FReceivedContentDigest;
			}

			set
			{
				FReceivedContentDigest = value;
			}
		}
		
		[Browsable(false)]
		protected internal override SBASCommon.TSBASSignatureDigestAlgorithm ReceivedContentDigestAlgorithm
		{
			get
			{
				return FReceivedContentDigestAlgorithm;
			}

			set
			{
				FReceivedContentDigestAlgorithm = value;
			}
		}
		
		protected internal override SBASCommon.TSBASDispositionActionMode ActionMode
		{
			get
			{
				return FActionMode;
			}

			set
			{
				FActionMode = value;
			}
		}
		
		/// <summary>
		/// The setter stores the value without checks; AssembleHeader adds the quoting and
		/// ValidateSettings checks validity.
		/// </summary>
		[Description("Specifies AS3 name of the receipt originator.")]
		[DefaultValue("")]
		public string AS3From
		{
			get
			{
				return FFrom;
			}

			set
			{
				FFrom = value;
			}
		}
		
		[Description("Specifies AS3 name of the receipt recipient.")]
		[DefaultValue("")]
		public string AS3To
		{
			get
			{
				return FTo;
			}

			set
			{
				FTo = value;
			}
		}
		
		protected internal override System.DateTime Date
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
		
		protected internal override bool DetailedErrors
		{
			get
			{
				return FDetailedErrors;
			}

			set
			{
				FDetailedErrors = value;
			}
		}
		
		protected internal override string FinalRecipient
		{
			get
			{
				return FFinalRecipient;
			}

			set
			{
				FFinalRecipient = value;
			}
		}
		
		protected internal override string MDNGateway
		{
			get
			{
				return FMDNGateway;
			}

			set
			{
				FMDNGateway = value;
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
		
		protected internal override string OriginalMessageID
		{
			get
			{
				return FOriginalMessageID;
			}

			set
			{
				FOriginalMessageID = value;
			}
		}
		
		protected internal override string OriginalRecipient
		{
			get
			{
				return FOriginalRecipient;
			}

			set
			{
				FOriginalRecipient = value;
			}
		}
		
		protected internal override string ReportCharset
		{
			get
			{
				return FReportCharset;
			}

			set
			{
				FReportCharset = value;
			}
		}
		
		protected internal override SBASCommon.TSBASCharsetMode ReportCharsetMode
		{
			get
			{
				return FReportCharsetMode;
			}

			set
			{
				FReportCharsetMode = value;
			}
		}
		
		protected internal override SBASCommon.TSBASHeaderTransferEncoding ReportEncoding
		{
			get
			{
				return FReportEncoding;
			}

			set
			{
				FReportEncoding = value;
			}
		}
		
		protected internal override string ReportingUA
		{
			get
			{
				return FReportingUA;
			}

			set
			{
				FReportingUA = value;
			}
		}
		
		protected internal override SBASCommon.TSBASDispositionSendingMode SendingMode
		{
			get
			{
				return FSendingMode;
			}

			set
			{
				FSendingMode = value;
			}
		}
		
		/// <summary>
		/// Goes through GetSignature and SetSignature, so reading can give null, and writing copies
		/// into the existing signature.
		/// </summary>
		public TElAS3Signature Signature
		{
			get
			{
                TElAS3Receipt _this = this;
                return _this.GetSignature();
			}

			set
			{
                TElAS3Receipt _this = this;
                _this.SetSignature(value);
			}
		}
		
		protected internal override bool SortErrors
		{
			get
			{
				return FSortErrors;
			}

			set
			{
				FSortErrors = value;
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
		
		protected internal override string Text
		{
			get
			{
				return FText;
			}

			set
			{
				FText = value;
			}
		}
		
		protected internal override string TextCharset
		{
			get
			{
				return FTextCharset;
			}

			set
			{
				FTextCharset = value;
			}
		}
		
		protected internal override SBASCommon.TSBASCharsetMode TextCharsetMode
		{
			get
			{
				return FTextCharsetMode;
			}

			set
			{
				FTextCharsetMode = value;
			}
		}
		
		protected internal override string TextContentType
		{
			get
			{
				return FTextContentType;
			}

			set
			{
				FTextContentType = value;
			}
		}
		
		protected internal override SBASCommon.TSBASHeaderTransferEncoding TextEncoding
		{
			get
			{
				return FTextEncoding;
			}

			set
			{
				FTextEncoding = value;
			}
		}
		
		/// <summary>
		/// The setter accepts any enum value; AssembleHeader writes anything other than as3Ver11 as
		/// 1.0.
		/// </summary>
		[DefaultValue(TSBAS3Version.as3Ver10)]
		[Description("Specifies AS3 protocol version.")]
		public TSBAS3Version Version
		{
			get
			{
				return FVersion;
			}

			set
			{
				FVersion = value;
			}
		}
	}
} // namespace
