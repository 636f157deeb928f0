/*
 * Represents one AS3 message and adds its sender name, recipient name and protocol version to the
 * shared message handling it inherits. When a header is built for scope bit 1, AssembleHeader
 * writes quoted AS3-From, AS3-To and AS3-Version fields, then lets the base class add its own
 * fields. When parsing, DisassembleHeader lets the base class read first, then reads those three
 * fields back into FFrom, FTo and FVersion, reporting problems through ProcessError.
 * ValidateSettings runs the same name checks as hard exceptions before sending. The Create*
 * factories supply the AS3-specific compression, encryption, signature and receipt objects that
 * the typed properties later retrieve by cast.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime;
using SBUtils;
using SBStrUtils;
using SBASCommon;
using SBMIME;
namespace SBAS3
{
    /// <summary>
    /// Events here only forward to the base class's events, and most protected properties read and
    /// write base fields unchanged; the AS3-specific state is the two names and the version.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [ToolboxItem(true)]
    public class TElAS3Message : TElASMessage
    {
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public class MetaClass : TElASMessage.MetaClass
        {
            /// <summary>
            /// Created once when the type is initialised; both Instance and GetMetaClass return
            /// this same object.
            /// </summary>
            internal static readonly TElAS3Message.MetaClass instance = new TElAS3Message.MetaClass();

            public static TElAS3Message.MetaClass Instance
            {
                get
                {
                    return instance;
                }
            }

            /// <summary>
            /// Not public, so code outside the assembly and subclasses reaches the descriptor
            /// through Instance.
            /// </summary>
            protected internal MetaClass() : base()
            {
            }

            public override Type ActualType
            {
                get
                {
                    return typeof(TElAS3Message);
                }
            }

            public override object @new()
            {
                return new TElAS3Message();
            }
        }
        /// <summary>
        /// Sender name, stored unquoted; QuoteAS3Name is applied only when the header is written
        /// and DequoteAS3Name when it is read.
        /// </summary>
        protected internal string FFrom;
        /// <summary>
        /// Recipient name, stored unquoted like FFrom; may be null if the AS3To setter is given
        /// null, which ValidateSettings treats as empty.
        /// </summary>
        protected internal string FTo;
        /// <summary>
        /// Requested protocol version; after parsing, it holds the version the received header
        /// declared.
        /// </summary>
        protected internal TSBAS3Version FVersion;
        /// <summary>
        /// The AS3 fields are added before the base call, so they come ahead of any fields the base
        /// class adds to the same header.
        /// </summary>
        protected internal override void AssembleHeader(TElMessageHeader Header, ushort Scopes)
        {
            // Only bit 1 of Scopes selects the AS3 fields: Scopes = 3 gives 3 & 1 = 1 and writes
            // them, while Scopes = 2 gives 0 and skips straight to the base call.
            if ((1 & Scopes) != 0)
            {
                Header.AddField("AS3-From", __Global.QuoteAS3Name(FFrom), false);
                Header.AddField("AS3-To", __Global.QuoteAS3Name(FTo), false);
                // Enabled compression forces "1.1" whatever Version says; for example, Version =
                // as3Ver10 with compression on still writes "1.1". Without compression, the header
                // follows FVersion.
                if (Compression.Enabled)
                    Header.AddField("AS3-Version", "1.1", false);
                else if (FVersion == TSBAS3Version.as3Ver11)
                    Header.AddField("AS3-Version", "1.1", false);
                else
                    Header.AddField("AS3-Version", "1.0", false);
            }
            base.AssembleHeader(Header, Scopes);
        }

        protected internal override TElASCompression CreateCompression()
        {
            return new TElAS3Compression(this);
        }

        protected internal override TElASEncryption CreateEncryption()
        {
            return new TElAS3Encryption(this);
        }

        protected internal override TElASReceipt CreateReceipt()
        {
            return new TElAS3Receipt();
        }

        protected internal override TElASReceiptRequest CreateReceiptRequest()
        {
            return new TElAS3ReceiptRequest();
        }

        protected internal override TElASSignature CreateSignature()
        {
            return new TElAS3Signature(this);
        }

        /// <summary>
        /// Ignores the stream's contents and always reports binary transfer encoding.
        /// </summary>
        protected internal override TSBASDataTransferEncoding DetectDataEncoding(Stream Data)
        {
            return TSBASDataTransferEncoding.dteBinary;
        }

        /// <summary>
        /// The base class runs first and receives Scopes by reference, so the bit 1 test below sees
        /// any change the base call made to Scopes.
        /// </summary>
        protected internal override void DisassembleHeader(TElMessageHeader Header, ref ushort Scopes)
        {
            TElMessageHeaderField Field;
            base.DisassembleHeader(Header, ref Scopes);
            if ((1 & Scopes) != 0)
            {
                Field = Header.GetField("AS3-From", 0);
                // Resetting to empty before the lookup means a missing AS3-From field leaves an
                // empty name, which is then checked like any other value, and no name from an
                // earlier parse survives.
                FFrom = "";
                if (Field != null)
                    FFrom = __Global.DequoteAS3Name(Field.Value);
                if (!__Global.ValidAS3Name(FFrom))
                    ProcessError(TSBASDispositionModifier.dmFatal, SBASConstants.__Global.SB_AS_ERROR_INVALID_ORIGINATOR, string.Format("AS3From: \'{0}\' is not a valid AS3 name", FFrom), false);
                Field = Header.GetField("AS3-To", 0);
                FTo = "";
                if (Field != null)
                    FTo = __Global.DequoteAS3Name(Field.Value);
                if (!__Global.ValidAS3Name(FTo))
                    ProcessError(TSBASDispositionModifier.dmFatal, SBASConstants.__Global.SB_AS_ERROR_INVALID_RECIPIENT, string.Format("AS3To: \'{0}\' is not a valid AS3 name", FTo), false);
                Field = Header.GetField("AS3-Version", 0);
                // Defaults to 1.0 so that a missing or unrecognised version field still leaves a
                // defined value.
                FVersion = TSBAS3Version.as3Ver10;
                if (Field != null)
                {
                    // "1.2" is also read as as3Ver11, since the enum offers no higher value; "1.0"
                    // keeps the default, and anything else, such as "2.0", keeps as3Ver10 and
                    // raises warning 10000.
                    if (SBUtils.__Global.SameText(Field.Value, "1.1") || SBUtils.__Global.SameText(Field.Value, "1.2"))
                        FVersion = TSBAS3Version.as3Ver11;
                    else if (!SBUtils.__Global.SameText(Field.Value, "1.0"))
                        ProcessError(TSBASDispositionModifier.dmWarning, SBASConstants.__Global.SB_AS_ERROR_INVALID_VERSION, string.Format("AS3Version: \'{0}\' is not a valid AS3 protocol version", Field.Value), false);
                }
                else
                    ProcessError(TSBASDispositionModifier.dmWarning, SBASConstants.__Global.SB_AS_ERROR_NO_VERSION, "No protocol version specified", false);
            }
        }

        /// <summary>
        /// The 'as' cast returns null if the stored object is not a TElAS3Compression;
        /// CreateCompression supplies that type, so the public property can expose the AS3-specific
        /// class.
        /// </summary>
        protected internal TElAS3Compression GetCompression()
        {
            return FCompression as TElAS3Compression;
        }

        protected internal TElAS3Encryption GetEncryption()
        {
            return FEncryption as TElAS3Encryption;
        }

        protected internal TElAS3ReceiptRequest GetReceiptRequest()
        {
            return FReceiptRequest as TElAS3ReceiptRequest;
        }

        protected internal TElAS3Signature GetSignature()
        {
            return FSignature as TElAS3Signature;
        }

        /// <summary>
        /// The value is passed to Assign on the object already held, and FCompression keeps
        /// referring to that same object rather than to Value. The other three setters below follow
        /// the same pattern.
        /// </summary>
        protected internal void SetCompression(TElAS3Compression Value)
        {
            FCompression.Assign(Value);
        }

        protected internal void SetEncryption(TElAS3Encryption Value)
        {
            FEncryption.Assign(Value);
        }

        protected internal void SetReceiptRequest(TElAS3ReceiptRequest Value)
        {
            FReceiptRequest.Assign(Value);
        }

        protected internal void SetSignature(TElAS3Signature Value)
        {
            FSignature.Assign(Value);
        }
        /// <summary>
        /// Base checks run first; then sender and recipient are checked in that order, and the
        /// first failure throws. The sender is therefore reported even when both names are bad.
        /// </summary>
        protected internal override void ValidateSettings(Stream Data)
        {
            base.ValidateSettings(Data);
            // Null and "" both count as length 0, so either gives the "cannot be empty" message
            // instead of reaching ValidAS3Name.
            if (((FFrom != null) ? FFrom.Length : 0) == 0)
                throw new EElAS3MessageError("AS3From field cannot be empty", SBASConstants.__Global.SB_AS_ERROR_INVALID_ORIGINATOR, 0);
            if (!__Global.ValidAS3Name(FFrom))
                throw new EElAS3MessageError(string.Format("AS3From: \'{0}\' is not a valid AS3 name", FFrom), SBASConstants.__Global.SB_AS_ERROR_INVALID_ORIGINATOR, 0);
            if (((FTo != null) ? FTo.Length : 0) == 0)
                throw new EElAS3MessageError("AS3To field cannot be empty", SBASConstants.__Global.SB_AS_ERROR_INVALID_RECIPIENT, 0);
            if (!__Global.ValidAS3Name(FTo))
                throw new EElAS3MessageError(string.Format("AS3To: \'{0}\' is not a valid AS3 name", FTo), SBASConstants.__Global.SB_AS_ERROR_INVALID_RECIPIENT, 0);
        }

        /// <summary>
        /// Like every event override below, this adds and removes handlers on the base class's
        /// event of the same name and adds no logic of its own.
        /// </summary>
        [Description("Occurs when the message is decrypted.")]
        protected internal override event TSBASMessageDecryptEvent OnDecrypt
        {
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
        /// Handlers run against a header that, for scope bit 1, already holds the AS3 fields
        /// written in AssembleHeader.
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

        /// <summary>
        /// Per the description, handlers read custom fields from the parsed header; the AS3 fields
        /// themselves are read by DisassembleHeader.
        /// </summary>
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
        /// <summary>
        /// Names start as empty strings and the version as 1.0, matching the DefaultValue on
        /// Version; a new message fails ValidateSettings until both names are set.
        /// </summary>
        public TElAS3Message() : base()
        {
            FFrom = "";
            FTo = "";
            FVersion = TSBAS3Version.as3Ver10;
        }

        /// <summary>
        /// The base class copies the shared state. The two names and the version are copied only
        /// from another TElAS3Message; a source of any other message type leaves them as they were.
        /// </summary>
        public override void Assign(TElASMessage Source)
        {
            base.Assign(Source);
            if (Source is TElAS3Message)
            {
                FFrom = (Source as TElAS3Message).FFrom;
                FTo = (Source as TElAS3Message).FTo;
                FVersion = (Source as TElAS3Message).FVersion;
            }
        }

        /// <summary>
        /// Returns the shared descriptor, never a fresh one.
        /// </summary>
        public override TElASMessage.MetaClass GetMetaClass()
        {
            return TElAS3Message.MetaClass.instance;
        }

        /// <summary>
        /// The setter stores the value as given, without quoting or validation; checks happen in
        /// ValidateSettings and when a received header is parsed.
        /// </summary>
        [Description("Specifies AS3 name of the message originator.")]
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

        [Description("Specifies AS3 name of the message recipient.")]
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

        /// <summary>
        /// From here on, most overrides read and write the inherited fields directly. Only
        /// Compression, Encryption, ReceiptRequest and Signature go through the typed accessors
        /// above.
        /// </summary>
        [Browsable(false)]
        protected internal override bool Cancelled
        {
            get
            {
                return FCancelled;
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

        /// <summary>
        /// Its Enabled flag also decides the AS3-Version written in the header; see AssembleHeader.
        /// </summary>
        public TElAS3Compression Compression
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

        protected internal override TSBASDataTransferEncoding DataEncoding
        {
            get
            {
                return FDataEncoding;
            }
            set
            {
                FDataEncoding = value;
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

        [Browsable(false)]
        protected internal override TElASMessageErrorList Errors
        {
            get
            {
                return FErrors;
            }
        }

        public TElAS3Encryption Encryption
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
        /// Setting this property copies Value into the held request object through Assign, as with
        /// the other typed properties.
        /// </summary>
        public TElAS3ReceiptRequest ReceiptRequest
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

        public TElAS3Signature Signature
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
        /// On sending, compression can override this and write "1.1"; after parsing, it is as3Ver11
        /// for a received "1.1" or "1.2" and as3Ver10 otherwise.
        /// </summary>
        [Description("Specifies AS3 protocol version.")]
        [DefaultValue(TSBAS3Version.as3Ver10)]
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
}
