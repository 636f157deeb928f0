/*
 * Implements S/MIME enveloped-data encryption for AS messages. On the sending side, AssembleHeader
 * writes the pkcs7-mime headers and Encrypt streams the data through a TElMessageEncryptor into a
 * binary or base64 encoding wrapper over Dest. On the receiving side, DisassembleHeader reads the
 * headers to decide whether encryption applies and which transfer encoding was used. Decrypt then
 * optionally base64-decodes into an owner-supplied temp stream before running a
 * TElMessageDecryptor. After each long step, the code checks FCancelled and stops early.
 * FDecryptor is shared with InternalCertIDsHandler and exists only while Decrypt runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using SBASCommon;
using SBConstants;
using SBMIME;
using SBMIMEEnc;
using SBMIMEStream;
using SBMessages;
using SBUtils;
using SBX509;
namespace SBASCommon
{
    public class TElASSMIMEEncryption  : TElASEncryption
    {
        
        /// <summary>
        /// Symmetric algorithm identifier passed to the encryptor. The setter and ValidateSettings
        /// accept 28673 through 28705 inclusive; the default is 28675.
        /// </summary>
        protected internal int FAlgorithm;
        
        /// <summary>
        /// Symmetric key length in bits. The setter and ValidateSettings accept only multiples of 8
        /// from 32 to 256; the default is 192.
        /// </summary>
        protected internal int FBitsInKey;
        
        /// <summary>
        /// Certificate storage handed to both the encryptor and the decryptor. ValidateSettings
        /// requires it to be non-null and non-empty.
        /// </summary>
        protected internal SBCustomCertStorage.TElCustomCertStorage FCertStorage;
        
        /// <summary>
        /// Wrapper around the active TElMessageDecryptor. It is created and freed inside Decrypt,
        /// so it is null at any other time.
        /// </summary>
        protected internal TElASSMIMEMessageDecryptor FDecryptor;
        
        /// <summary>
        /// Acts only when bit 1 of Scopes is set. It adds Content-Type with
        /// smime-type=enveloped-data, a Content-Transfer-Encoding matching FEncoding, and an
        /// attachment disposition named smime.p7m.
        /// </summary>
        protected internal override void AssembleHeader(TElMessageHeader Header, ushort Scopes)
        {
            TElMessageHeaderField Field;
            string Encoding;
            
            if ((1 & Scopes) != 0)
            {
                Field = Header.AddField("Content-Type", "application/pkcs7-mime", false);
                Field.AddParam("smime-type","enveloped-data");
                Field.AddParam("name", "smime.p7m");
                
                // Any encoding other than dteBinary is announced as base64, matching the stream
                // choice in Encrypt.
                if (FEncoding == TSBASEncryptionTransferEncoding.dteBinary)
                    Encoding = "binary";
                else
                    Encoding = "base64";
                
                Header.AddField("Content-Transfer-Encoding", Encoding, false);
                
                Field = Header.AddField("Content-Disposition", "attachment", false);
                Field.AddParam("filename", "smime.p7m");
            }
        }
        
        /// <summary>
        /// Reads Size bytes of encrypted data from Source and writes the plaintext to Dest. For
        /// base64 input, the data is first decoded into a temp stream obtained from the owner, and
        /// that stream replaces Source and Size for the decryption step. Every path releases the
        /// temp stream back to the owner.
        /// </summary>
        protected internal override void Decrypt(Stream Source, long Size, Stream Dest)
        {
            TElBase64Stream Base64Stream;
            TElMessageDecryptor Decryptor;
            object tmpObject;
            int Result;
            Stream DecodeStream = null;
            bool DecodeStreamFake = false;
            
            if (FEncoding == TSBASEncryptionTransferEncoding.dteBase64)
            {
                // The temp stream and progress step are requested only when the owner is a
                // TElASMessage.
                if (FOwner != null && FOwner is TElASMessage)
                {
                    ((FOwner as TElASMessage)).DoStepStart(TSBASMessageProcessingStep.mpsDecodingEncrypted, true);
                    (FOwner as TElASMessage).RequestTempStream(out DecodeStream, out DecodeStreamFake);
                }
                // If decoding throws, the catch releases the temp stream and rethrows; the later
                // finally that would otherwise release it is never reached on this path.
                try
                {
                    // The base64 reader is bounded to Size bytes of the encoded source.
                    Base64Stream = new TElBase64Stream(Source, (int)Size, 0);
                    try
                    {
                        SBASUtils.__Global.CopyStream(Base64Stream, DecodeStream, 0, Size, false, InternalProgressHandler);
                        
                        // On cancel, the temp stream must be released here, because returning now
                        // skips the outer try whose finally normally does it.
                        if (FCancelled)
                        {
                            if (FOwner is TElASMessage)
                                (FOwner as TElASMessage).ReleaseTempStream(ref DecodeStream, DecodeStreamFake);
                            return;
                        }
                        // Flushes any decoded bytes still buffered in the base64 reader before it
                        // is freed.
                        Base64Stream.Flush();
                    }
                    finally
                    {
                        // FreeAndNil takes an object reference, so the stream goes through
                        // tmpObject and the local is reset from it afterwards.
                        tmpObject = Base64Stream;
                        SBUtils.__Global.FreeAndNil(ref tmpObject);
                        Base64Stream = tmpObject as TElBase64Stream;
                    }
                    
                    // Rewinds the decoded copy so the decryptor reads it from the start.
                    DecodeStream.Position = 0;
                    
                    Source = DecodeStream;
                    
                    // Size becomes the decoded length; for example, 400 base64 characters without
                    // padding give 300 bytes.
                    Size = DecodeStream.Length;
                }
                catch
                {
                    (FOwner as TElASMessage).ReleaseTempStream(ref DecodeStream, DecodeStreamFake);
                    throw;
                }
            }
            
            // This finally releases the temp stream after success, failure or cancel. For binary
            // input, DecodeStream is still null and DecodeStreamFake false when the release call
            // is made.
            try
            {
                if (FOwner != null && FOwner is TElASMessage)
                    ((FOwner as TElASMessage)).DoStepStart(TSBASMessageProcessingStep.mpsDecrypting, true);
                
                Decryptor = new TElMessageDecryptor(null);
                try
                {
                    Decryptor.CertStorage = FCertStorage;
                    Decryptor.OnCertIDs += new TSBCertIDsEvent(InternalCertIDsHandler);
                    Decryptor.OnProgress += new TSBProgressEvent(InternalProgressHandler);
                    FDecryptor = new TElASSMIMEMessageDecryptor(Decryptor);
                    try
                    {
                        // DoDecrypting runs before decryption and DoDecrypt after it, both
                        // receiving the same wrapper.
                        DoDecrypting(FDecryptor);
                        Result = Decryptor.Decrypt(Source, Dest, Size);
                        
                        // A cancelled run returns without calling DoDecrypt; the finally blocks
                        // still free the wrapper and the decryptor.
                        if (FCancelled)
                            return;
                        
                        // A nonzero decryptor result is reported as a critical error with the code
                        // in hex. For example, 8199 is shown as 0x2007.
                        if (Result != 0)
                            DoError(SBASConstants.__Global.SB_AS_ERROR_DECRYPTION_FAILED, string.Format("Message decryption failed with error code: 0x{0:x4}", Result), true, TSBASDispositionModifier.dmError);
                        DoDecrypt(FDecryptor);
                    }
                    finally
                    {
                        // The wrapper is freed before the decryptor it wraps, and FDecryptor ends
                        // up null.
                        tmpObject = FDecryptor;
                        SBUtils.__Global.FreeAndNil(ref tmpObject);
                        FDecryptor = tmpObject as TElASSMIMEMessageDecryptor;
                    }
                }
                finally
                {
                    tmpObject = Decryptor;
                    SBUtils.__Global.FreeAndNil(ref tmpObject);
                    Decryptor = tmpObject as TElMessageDecryptor;
                }
            }
            finally
            {
                if (FOwner is TElASMessage)
                    ((FOwner as TElASMessage)).ReleaseTempStream(ref DecodeStream, DecodeStreamFake);
            }
        }
        
        /// <summary>
        /// Acts only when bit 1 of Scopes is set. FEnabled is cleared first, so every early return
        /// leaves decryption off. It is set true only for an application/pkcs7-mime body with
        /// smime-type enveloped-data, and in that case bit 2 is added to Scopes.
        /// </summary>
        protected internal override void DisassembleHeader(TElMessageHeader Header, ref ushort Scopes)
        {
            TElMessageHeaderField Field;
            int Index;
            string TransferEncodingValue;
            string ContentDisposition;
            
            if ((1 & Scopes) != 0)
            {
                FEnabled = false;
                // Only the first Content-Type field is examined; all header and value comparisons
                // use case-insensitive SameText.
                Field = Header.GetField("Content-Type", 0);
                if (Field == null)
                    return;
                
                if (!SBUtils.__Global.SameText(Field.Value, "application/pkcs7-mime"))
                    return;
                
                // A pkcs7-mime body without an smime-type parameter is reported as a critical
                // error.
                Index = Field.GetParamIndexByName("smime-type");
                if (Index < 0)
                    DoError(SBASConstants.__Global.SB_AS_ERROR_NO_SMIME_TYPE, "No SMIME type specified", true, TSBASDispositionModifier.dmError);
                
                ContentDisposition = Field.GetParamValue(Index);
                // Any smime-type other than enveloped-data returns with FEnabled still false.
                if (!SBUtils.__Global.SameText(ContentDisposition, "enveloped-data"))
                    return;
                
                FEnabled = true;
                // Marks the next scope for processing; for example, a Scopes value of 1 becomes 3.
                Scopes = (ushort)(Scopes | 2);
                
                // Only binary and base64 are accepted. Any other value reports a critical error
                // and leaves FEncoding unchanged.
                Field = Header.GetField("Content-Transfer-Encoding", 0);
                if (Field != null)
                {
                    TransferEncodingValue = Field.Value;
                    if (SBUtils.__Global.SameText(TransferEncodingValue, "binary"))
                        FEncoding = TSBASEncryptionTransferEncoding.dteBinary;
                    else
                        if (SBUtils.__Global.SameText(TransferEncodingValue, "base64"))
                            FEncoding = TSBASEncryptionTransferEncoding.dteBase64;
                        else
                            DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_ENCRYPTION_TRANSFER_ENCODING, string.Format("'{0}' is invalid or not supported transfer encoding for encrypted data", TransferEncodingValue), true, TSBASDispositionModifier.dmError);
                }
                else
                {
                    // A missing transfer encoding is treated as binary, and only a non-critical
                    // warning is raised.
                    FEncoding = TSBASEncryptionTransferEncoding.dteBinary;
                    DoError(SBASConstants.__Global.SB_AS_ERROR_NO_ENCRYPTION_TRANSFER_ENCODING, "No transfer encoding specified for encrypted message", false, TSBASDispositionModifier.dmWarning);
                }
                
                Field = Header.GetField("Content-Disposition", 0);
                if (Field != null)
                {
                    ContentDisposition = Field.Value;
                    // Inline and attachment are both accepted on input, although AssembleHeader
                    // only ever writes attachment. A missing disposition produces only a warning.
                    if ((!SBUtils.__Global.SameText(ContentDisposition, "inline")) && (!SBUtils.__Global.SameText(ContentDisposition, "attachment")))
                        DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_ENCRYPTION_DISPOSITION, string.Format("'{0}' is invalid or not supported disposition for encrypted data", ContentDisposition), true, TSBASDispositionModifier.dmError);
                }
                else
                    DoError(SBASConstants.__Global.SB_AS_ERROR_NO_ENCRYPTION_DISPOSITION, "No disposition specified for encrypted message", false, TSBASDispositionModifier.dmWarning);
            }
        }
        
        /// <summary>
        /// Encrypts Source into Dest, encoding the output as binary or base64 according to
        /// FEncoding. The current algorithm, key length and certificate storage are passed to a
        /// fresh TElMessageEncryptor. FCancelled is reset first so a cancel from an earlier run
        /// does not stop this one.
        /// </summary>
        protected internal override void Encrypt(Stream Source, Stream Dest)
        {
            TElMimeEncodingStream EncodingStream;
            TElMessageEncryptor Encryptor;
            object tmpObject;
            int Result;
            
            FCancelled = false;
            
            // Passing -1 as the size argument to either wrapper stream is how the output side is
            // set up; the encryptor writes through this stream rather than to Dest directly.
            if (FEncoding == TSBASEncryptionTransferEncoding.dteBinary)
                EncodingStream = new TElBinaryStream(Dest, -1, 0);
            else
                EncodingStream = new TElBase64Stream(Dest, -1, 0);
            
            try
            {
                Encryptor = new TElMessageEncryptor(null);
                try
                {
                    Encryptor.OnProgress += new TSBProgressEvent(InternalProgressHandler);
                    Encryptor.CertStorage = FCertStorage;
                    Encryptor.Algorithm = FAlgorithm;
                    Encryptor.BitsInKey = FBitsInKey;
                    Result = Encryptor.Encrypt(Source, EncodingStream, 0);
                    
                    // On cancel, Flush is skipped, but the finally blocks still free the encryptor
                    // and the encoding stream.
                    if (FCancelled)
                        return;
                    
                    // RaisePKCS7Error always throws, so a failed encryption never reaches Flush.
                    if (Result != 0)
                        RaisePKCS7Error(Result);
                    // Pushes any bytes still buffered in the encoding stream out to Dest before
                    // the stream is freed.
                    EncodingStream.Flush();
                }
                finally
                {
                    tmpObject = Encryptor;
                    SBUtils.__Global.FreeAndNil(ref tmpObject);
                    Encryptor = tmpObject as TElMessageEncryptor;
                }
            }
            finally
            {
                // The encoding stream is freed last, after the encryptor that writes into it.
                tmpObject = EncodingStream;
                SBUtils.__Global.FreeAndNil(ref tmpObject);
                EncodingStream = tmpObject as TElMimeEncodingStream;
            }
        }
        
        /// <summary>
        /// The CertIDs list is ignored. The handler only forwards the current FDecryptor wrapper to
        /// DoDecryptIDs.
        /// </summary>
        protected internal void InternalCertIDsHandler(object Sender, ArrayList CertIDs)
        {
            DoDecryptIDs(FDecryptor);
        }

        /// <summary>
        /// Passes the progress to DoProgressCancel and returns its answer through Cancel.
        /// </summary>
        protected internal void InternalProgressHandler(object Sender, long Total, long Current, ref bool Cancel)
        {
            Cancel = DoProgressCancel(Total, Current);
        }
        
        /// <summary>
        /// Always throws; this method never returns normally. Codes 8199 and 8194 share the
        /// missing-certificates error, 8200 and 8202 report the current algorithm or key length,
        /// and any other code becomes an internal error. For example, 8200 with FAlgorithm 28675
        /// produces "Invalid encryption algorithm: 28675 (0x7003)".
        /// </summary>
        protected internal void RaisePKCS7Error(int Code)
        {
            switch (Code)
            {
                case 8199:
                case 8194:
                    throw new EElASSMIMEEncryptionError("No certificates for encryption specified", SBASConstants.__Global.SB_AS_ERROR_NO_ENCRYPTING_CERTIFICATES, 0);
                case 8200:
                    throw new EElASSMIMEEncryptionError(string.Format("Invalid encryption algorithm: {0} (0x{0:x4})", FAlgorithm), SBASConstants.__Global.SB_AS_ERROR_INVALID_ENCRYPTION_ALGORITHM, 0);
                case 8202:
                    throw new EElASSMIMEEncryptionError(string.Format("Invalid key length: {0}. Value must be between 32 and 256 and should be multiple of 8", FBitsInKey), SBASConstants.__Global.SB_AS_ERROR_INVALID_BITS_NUMBER, 0);
                default:
                    throw new EElASSMIMEEncryptionError("Internal error", SBASConstants.__Global.SB_AS_ERROR_INTERNAL, 0);
            }
        }
        
        /// <summary>
        /// The check runs only when the value changes. The accepted range is half-open: 28705 is
        /// accepted and 28706 is rejected.
        /// </summary>
        protected internal virtual void SetAlgorithm(int Value)
        {
            if (FAlgorithm != Value)
            {
                if ((Value < 28673) || (Value >= 28706))
                    throw new EElASSMIMEEncryptionError(string.Format("Invalid encryption algorithm: {0} (0x{0:x4})", Value), SBASConstants.__Global.SB_AS_ERROR_INVALID_ENCRYPTION_ALGORITHM, 0);
                FAlgorithm = Value;
            }
        }
        
        /// <summary>
        /// For example, 200 is accepted, while 196 (not a multiple of 8) and 264 (above 256) throw.
        /// </summary>
        protected internal virtual void SetBitsInKey(int Value)
        {
            if (FBitsInKey != Value)
            {
                if ((Value < 32) || (Value > 256) || (Value % 8 != 0))
                    throw new EElASSMIMEEncryptionError(string.Format("Invalid key length: {0}. Value must be between 32 and 256 and should be multiple of 8", Value), SBASConstants.__Global.SB_AS_ERROR_INVALID_BITS_NUMBER, 0);
                FBitsInKey = Value;
            }
        }
        
        /// <summary>
        /// Any value is stored, including null; ValidateSettings rejects a null or empty storage
        /// before use.
        /// </summary>
        protected internal virtual void SetCertStorage(SBCustomCertStorage.TElCustomCertStorage Value)
        {
            if (FCertStorage != Value)
                FCertStorage = Value;
        }
        
        /// <summary>
        /// Runs the base checks first, then requires a non-empty certificate storage. The algorithm
        /// and key length are checked again here because TElAS2Encryption's properties store them
        /// without the setter checks.
        /// </summary>
        protected internal override void ValidateSettings(Stream Data)
        {
            base.ValidateSettings(Data);
            if (FCertStorage == null)
                throw new EElASSMIMEEncryptionError("No certificates for encryption specified", SBASConstants.__Global.SB_AS_ERROR_NO_ENCRYPTING_CERTIFICATES, 0);
            if (FCertStorage.Count == 0)
                throw new EElASSMIMEEncryptionError("No certificates for encryption specified", SBASConstants.__Global.SB_AS_ERROR_NO_ENCRYPTING_CERTIFICATES, 0);
            if ((FAlgorithm < 28673) || (FAlgorithm >= 28706))
                throw new EElASSMIMEEncryptionError(string.Format("Invalid encryption algorithm: {0} (0x{0:x4})", FAlgorithm), SBASConstants.__Global.SB_AS_ERROR_INVALID_ENCRYPTION_ALGORITHM, 0);
            if ((FBitsInKey < 32) || (FBitsInKey > 256) || (FBitsInKey % 8 != 0))
                throw new EElASSMIMEEncryptionError(string.Format("Invalid key length: {0}. Value must be between 32 and 256 and should be multiple of 8", FBitsInKey), SBASConstants.__Global.SB_AS_ERROR_INVALID_BITS_NUMBER, 0);
        }
        
        /// <summary>
        /// These defaults match the DefaultValue attributes on the Algorithm and BitsInKey
        /// properties.
        /// </summary>
        public TElASSMIMEEncryption(TSBControlBase AOwner) : base(AOwner)
        {
            FAlgorithm = 28675;
            FBitsInKey = 192;
        }
        
        /// <summary>
        /// Copies the algorithm and key length only when Source is an S/MIME encryption;
        /// CertStorage is not copied by this method.
        /// </summary>
        public override void Assign(TElASEncryption Source)
        {
            if (Source is TElASSMIMEEncryption)
            {
                FAlgorithm = ((TElASSMIMEEncryption)Source).FAlgorithm;
                FBitsInKey = ((TElASSMIMEEncryption)Source).FBitsInKey;
            }
            base.Assign(Source);
        }
        
        /// <summary>
        /// The Algorithm, BitsInKey and CertStorage setters route through the Set methods, so the
        /// first two validate on assignment.
        /// </summary>
        [DefaultValue((short)28675)]
        [Description("Specifies the symmetric algorithm to be used to encrypt the message.")]
        protected internal virtual int Algorithm { get => FAlgorithm; set => SetAlgorithm(value); }
        
        [DefaultValue(192)]
        [Description("Specifies length of the symmetric key to be used to encrypt the message.")]
        protected internal virtual int BitsInKey { get => FBitsInKey; set => SetBitsInKey(value); }
        
        [Description("Refers to the descendant of ElCustomCertStorage which contains recipients' certificates.")]
        protected internal virtual SBCustomCertStorage.TElCustomCertStorage CertStorage { get => FCertStorage; set => SetCertStorage(value); }
        
        public class MetaClass : TElASEncryption.MetaClass
        {
            
            protected internal MetaClass() : base()
            {
            }
            
            public static MetaClass Instance
            {
                get
                {
                    return instance;
                }
            }
            
            internal new static MetaClass instance = new MetaClass();
            
            public override Type ActualType
            {
                get
                {
                    return typeof(TElASSMIMEEncryption);
                }
            }
            
            public override object @new(TSBControlBase AOwner)
            {
                return new TElASSMIMEEncryption(AOwner);
            }
        }
        
        public override TElASEncryption.MetaClass GetMetaClass()
        {
            return TElASSMIMEEncryption.MetaClass.instance;
        }
    }
}
