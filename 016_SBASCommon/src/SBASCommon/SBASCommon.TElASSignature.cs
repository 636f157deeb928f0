/*
 * Abstract base for AS message signatures. It holds the shared signature state (boundary, digest,
 * enabled flag, transfer encoding and owner) and the event fields that subclasses raise through
 * the Do methods. Subclasses supply header assembly and parsing, encoding, signing, verifying and
 * boundary writing. DoProgressCancel stores the handler's answer in FCancelled, and Clear resets
 * the cancel flag, boundary and digest. The MetaClass singleton identifies the type but cannot
 * create it.
 */
using System;
using System.IO;
using SBMIME;
using SBUtils;
using System.ComponentModel;
namespace SBASCommon
{
    public abstract class TElASSignature  : TSBDisposableBase
    {
        
        /// <summary>
        /// Emptied by Clear; it is not copied by Assign.
        /// </summary>
        protected internal string FBoundary;
        
        /// <summary>
        /// Overwritten by every DoProgressCancel call and reset by Clear.
        /// </summary>
        protected internal bool FCancelled;
        
        /// <summary>
        /// Emptied by Clear; Assign replaces it with a copy of the source digest.
        /// </summary>
        protected internal byte[] FDigest;
        
        protected internal bool FEnabled;
        
        protected internal TSBASSignatureTransferEncoding FEncoding;
        
        protected internal TSBControlBase FOwner;
        
        protected internal long FSignedDataStart;
        
        protected internal long FSignedDataSize;
        
        protected internal TSBASErrorNotifyEvent FOnError;
        
        protected internal TSBProgressEvent FOnProgress;
        
        protected internal TSBASMessageSignEvent FOnSign;
        
        protected internal TSBASMessageSignEvent FOnSigning;
        
        protected internal TSBASMessageVerifyEvent FOnVerify;
        
        protected internal TSBASMessageVerifyEvent FOnVerifyIDs;
        
        protected internal TSBASMessageVerifyEvent FOnVerifying;
        
        protected internal abstract void AssembleHeader(TElMessageHeader Header, ushort Scopes);

        protected internal abstract void Decode(Stream Stream, long Start, long Size);

        protected internal abstract void DisassembleHeader(TElMessageHeader Header, ref ushort Scopes);

        protected internal abstract void Encode(Stream Stream);

        protected internal abstract void Sign(Stream Data, long Size);

        protected internal abstract void ValidateSettings(Stream Data);

        protected internal abstract int Verify(Stream Stream);

        protected internal abstract void WriteBoundary(Stream Stream, bool Ending);
        
        /// <summary>
        /// With no OnError handler, the error is dropped and execution continues; the Critical flag
        /// and modifier are passed through unchanged.
        /// </summary>
        protected internal virtual void DoError(int Code, string Description, bool Critical, TSBASDispositionModifier Modifier)
        {
            if (FOnError != null)
                FOnError(this, Code, Description, Critical, Modifier);
        }
        
        /// <summary>
        /// Result starts false and only a handler can set it to true. FCancelled is overwritten on
        /// each call, so a later call with no cancel clears an earlier one.
        /// </summary>
        protected internal virtual bool DoProgressCancel(long Total, long Current)
        {
            bool Result = false;
            
            if (FOnProgress != null)
                FOnProgress(this, Total, Current, ref Result);
            
            FCancelled = Result;
            
            return Result;
        }
        
        protected internal virtual void DoSign(TElASMessageSigner Signer)
        {
            if (FOnSign != null)
                FOnSign(this, Signer);
        }
        
        protected internal virtual void DoSigning(TElASMessageSigner Signer)
        {
            if (FOnSigning != null)
                FOnSigning(this, Signer);
        }
        
        protected internal virtual void DoVerify(TElASMessageVerifier Verifier)
        {
            if (FOnVerify != null)
                FOnVerify(this, Verifier);
        }
        
        protected internal virtual void DoVerifyIDs(TElASMessageVerifier Verifier)
        {
            if (FOnVerifyIDs != null)
                FOnVerifyIDs(this, Verifier);
        }
        
        protected internal virtual void DoVerifying(TElASMessageVerifier Verifier)
        {
            if (FOnVerifying != null)
                FOnVerifying(this, Verifier);
        }
        
        /// <summary>
        /// Clear is virtual, so a subclass override runs here before the subclass constructor body.
        /// </summary>
        public TElASSignature(TSBControlBase AOwner)
        {
            FBoundary = "";
            FEnabled = false;
            FEncoding = TSBASSignatureTransferEncoding.dteBinary;
            
            FOwner = AOwner;
            Clear();
        }
        
        /// <summary>
        /// Clones the digest so the two instances never share one array. The boundary, owner and
        /// cancel flag are left unchanged.
        /// </summary>
        public virtual void Assign(TElASSignature Source)
        {
            FDigest = SBUtils.__Global.CloneArray(Source.FDigest);
            FEnabled = Source.FEnabled;
            FEncoding = Source.FEncoding;
        }
        
        /// <summary>
        /// Resets only the cancel flag, boundary and digest; the enabled flag and encoding keep
        /// their values.
        /// </summary>
        public virtual void Clear()
        {
            FCancelled = false;
            SBUtils.__Global.SetLength(ref FBoundary, 0);
            SBUtils.__Global.SetLength(ref FDigest, 0);
        }

        /// <summary>
        /// Read-only view of the stored array itself, not a copy.
        /// </summary>
        protected internal virtual byte[] Digest { get => FDigest; }
        
        [DefaultValue(false)]
        [Description("Specifies is a message or a receipt should be signed.")]
        protected internal virtual bool Enabled { get => FEnabled; set => FEnabled = value; }
        
        [Description("Specifies how a signature should be encoded.")]
        [DefaultValue(TSBASSignatureTransferEncoding.dteBinary)]
        protected internal virtual TSBASSignatureTransferEncoding Encoding { get => FEncoding; set => FEncoding = value; }
        
        [Browsable(false)]
        public TSBControlBase Owner { get => FOwner; }

        public class MetaClass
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

            internal static MetaClass instance = new MetaClass();
            
            public virtual Type ActualType
            {
                get
                {
                    return typeof(TElASSignature);
                }
            }
            
            public virtual object @new(TSBControlBase AOwner)
            {
                throw new Exception("Abstract Class");
            }
        }
        
        public virtual TElASSignature.MetaClass GetMetaClass()
        {
            return TElASSignature.MetaClass.instance;
        }
    }
}
