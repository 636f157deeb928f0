/*
 * Shared AS message support lives here. There are bit-flag constants for header scopes, a table of
 * MIME header encodings, a helper that writes a stream to a file, and exception types for receipt
 * request, encryption, signature and compression failures. A verifier subclass carries an S/MIME
 * message verifier next to the base result code and builds instances through a singleton MetaClass
 * factory. TElASMessageErrorList owns a list of TElASMessageError records and keeps an overall
 * Modifier and Status. Add raises these as more severe errors arrive, Assign copies them, and
 * Clear resets them to warning and processed.
 */
using System;
using System.IO;
using System.Collections;

using SBConstants;
using SBUtils;
using TPasswordString = System.String;
using TPasswordStringA = System.String;
using SBBinaryTreeBase;
using SBTypes;
using SBStreams;
using SBByteStringList;
using SBLDAPStructs;
using SBLDAPUtils;
using SBSymbolArray;
using SBX509;
using SBPublicKeyCrypto;
using SBDynamicBTree;
using SBX500PKI;
using SBPGPKeys;
using SBNameSpaceManager;
using SBPKCS7;
using SBOpenSSLKeys;
using SBCustomCertStorage;
using SBCertificateValidator;
using SBSMIMEConstants;
using SBRandom;
using SBSharedResource;
using TBytes = System.Byte[];
using SBSHA2;
using SBSSHCommon;
using SBPublicKeyCryptoProvider;
using SBHashFunction;
using TSHA2Context = SBSHA2.TSHA2StaticContext;
using SBSSHCommon;
using SBArrayUtils;
using TSBElements = System.Collections.Generic.List<SBTypes.SBType>;
using SBByteArrays;
using SBDSAUtils;
using SBRSAUtils;
using SBCryptoProv;
using SBSMIME;
using SBTSPClient;
using SBHTTPConnectionWebResponse;
using SBHTTPClient;
using SBTSPCommon;
using SBTimeValidityChecker;
using SBMIME;
using SBCustomCertStorageMIME;
using SBSecureObjects;
using SBMIMECommonStructs;
using SBSecReceive;
using SBSecTransmit;
using SBSMIMECommon;
using SBSMIMEStructs;
using SBBase64;
using SBFatalErrors;
using SBMessageMLDSA;
using SBSPKIBase;
using SBBlowfish;
using SBCrypto;
using SBHashFunctionCryptoAPI;
using SBMD5;
using SBMIMEUtils;
using SBms_blowfish_cbc;
using SBRC2;
using SBRipeMd;
using SBSHA1;
using SBSMIMEMessageDecryptor;
using SBSMIMESignatures;
using SBSSLUtils;
using SBStringUtils;
using SBTripleDES;
using SBASCommon;
using SBASConstants;
using SBASUtils;
using SBDataCompression;
using SBDataCompressionCommon;
using SBHTTPConstants;
using SBSHA512;
using SBSMIMEMessageUtils;

namespace SBASCommon 
{
#pragma warning disable 109
public class __Global // unit SBASCommon
{
  #region Constants
  /// <summary>
  /// Each flag is a distinct power of two from 1 to 2048, so the twelve scopes fit in a UInt16 and
  /// combine by OR. For example, hsMessage | hsSigned = 17.
  /// </summary>
  public const UInt16 hsMessage = 1;
  public const UInt16 hsEncryption = 2;
  public const UInt16 hsEncrypted = 4;
  public const UInt16 hsSignature = 8;
  public const UInt16 hsSigned = 16;
  public const UInt16 hsData = 32;
  public const UInt16 hsReceipt = 64;
  public const UInt16 hsText = 128;
  public const UInt16 hsDisposition = 256;
  public const UInt16 hsSignatureData = 512;
  public const UInt16 hsCompression = 1024;
  public const UInt16 hsCompressed = 2048;
  #endregion

  #region Variables
  /// <summary>
  /// Five entries read by position 0 to 4. Positions 1 and 2 give the same he8bit encoding.
  /// </summary>
  internal static readonly SBMIME.TElHeaderEncoding[] Encodings = new SBMIME.TElHeaderEncoding[]
  {
    SBMIME.TElHeaderEncoding.heDefault,
    SBMIME.TElHeaderEncoding.he8bit,
    SBMIME.TElHeaderEncoding.he8bit,
    SBMIME.TElHeaderEncoding.heQuotedPrintable,
    SBMIME.TElHeaderEncoding.heBase64
  };
  #endregion

  #region Functions
  /// <summary>
  /// With Size 0, the whole stream is copied from position 0 and the caller's position is put back
  /// afterwards. Otherwise Size bytes are copied starting at the current position, and the position
  /// is left wherever the copy ends.
  /// </summary>
  static internal void SaveStreamToFile(System.IO.Stream Stream, int Size, string FileName)
  {
    
    // FileMode.Create truncates an existing file. FileShare.None keeps other opens out until the
    // stream is freed in the finally block.
    var iOut = new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
    try
    {
      int OldPos = 0;
      // Zero is the signal for "whole stream": the position is saved, rewound to 0, and the length
      // becomes the byte count.
      if (Size == 0)
      {
        OldPos = (int)Stream.Position;
        Stream.Position = 0;
        Size = (int)Stream.Length;
      }
      
      // Copies from the current Position, which the branch above set to 0 when Size was 0.
      // PreservePosition is false, so the restore below is the only repositioning.
      SBStreams.__Global.CopyStream(Stream, iOut, Stream.Position, Size, false);
      if (OldPos > 0)
        Stream.Position = OldPos;
    }
    finally
    {
			// FreeAndNil takes a ref object, and a ref argument must match that type exactly. The
			// stream goes through a temporary, and the result is cast back, which nulls iOut.
			object TempObj = iOut;
      SBUtils.__Global.FreeAndNil(ref TempObj);
			iOut = TempObj as System.IO.FileStream;
    }
  }

  /// <summary>
  /// Orders by Modifier in descending order. It returns -1 when the first item's modifier is
  /// greater, so a sort with this comparison puts the most severe first. Both items must be
  /// TElASMessageError, or the as casts give null and the Modifier access throws.
  /// </summary>
  static internal int CompareErrors(object Item1, object Item2)
  {
    var lError1 = Item1 as TElASMessageError;
    var lError2 = Item2 as TElASMessageError;
    
    if (lError1.Modifier > lError2.Modifier)
      return -1;
    else if (lError1.Modifier == lError2.Modifier)
      return 0;
    else
      return 1;
  }
  #endregion

} /*unit*/

/// <summary>
/// Adds no state or behaviour. Every constructor passes its arguments unchanged to EElASError, so
/// this condition differs from the others only by its exception type.
/// </summary>
public class EElASReceiptRequestError : SBASUtils.EElASError
{
  public EElASReceiptRequestError(string Message) : base(Message)
  {
  }

  public EElASReceiptRequestError(string Message, int Code, int Fake = 0) : base(Message, Code, Fake)
  {
  }

  public EElASReceiptRequestError(string Message, int Code, bool InsertCodeToErrorMessage, int Fake = 0) : base(Message, Code, InsertCodeToErrorMessage, Fake)
  {
  }
}

/// <summary>
/// Same pass-through constructors as the other EElASError subclasses in this file, with a distinct
/// type for catch clauses.
/// </summary>
public class EElASSMIMEEncryptionError : SBASUtils.EElASError
{
  public EElASSMIMEEncryptionError(string Message) : base(Message)
  {
  }

  public EElASSMIMEEncryptionError(string Message, int Code, int Fake = 0) : base(Message, Code, Fake)
  {
  }

  public EElASSMIMEEncryptionError(string Message, int Code, bool InsertCodeToErrorMessage, int Fake = 0) : base(Message, Code, InsertCodeToErrorMessage, Fake)
  {
  }
}

/// <summary>
/// Pass-through subclass of EElASError, told apart from its siblings only by type.
/// </summary>
public class EElASSMIMESignatureError : SBASUtils.EElASError
{
  public EElASSMIMESignatureError(string Message) : base(Message)
  {
  }

  public EElASSMIMESignatureError(string Message, int Code, int Fake = 0) : base(Message, Code, Fake)
  {
  }

  public EElASSMIMESignatureError(string Message, int Code, bool InsertCodeToErrorMessage, int Fake = 0) : base(Message, Code, InsertCodeToErrorMessage, Fake)
  {
  }
}

/// <summary>
/// Pass-through subclass of EElASError with the same three constructor forms as its siblings.
/// </summary>
public class EElASCompressionError : SBASUtils.EElASError
{
  public EElASCompressionError(string Message) : base(Message)
  {
  }

  public EElASCompressionError(string Message, int Code, int Fake = 0) : base(Message, Code, Fake)
  {
  }

  public EElASCompressionError(string Message, int Code, bool InsertCodeToErrorMessage, int Fake = 0) : base(Message, Code, InsertCodeToErrorMessage, Fake)
  {
  }
}

/// <summary>
/// Keeps the base result code and adds an S/MIME message verifier, which is exposed read-only
/// through Verifier.
/// </summary>
public class TElASSMIMEMessageVerifier : TElASMessageVerifier
{
  protected internal SBSMIMESignatures.TElSMIMEMessageVerifier FVerifier;

  /// <summary>
  /// Used by the one-argument MetaClass factory. Verifier stays null in this case, so callers must
  /// check before using it.
  /// </summary>
  protected internal TElASSMIMEMessageVerifier(int AResult) : base(AResult)
  {
    FVerifier = null;
  }

  public TElASSMIMEMessageVerifier(int AResult, SBSMIMESignatures.TElSMIMEMessageVerifier AVerifier) : base(AResult)
  {
    FVerifier = AVerifier;
  }

  public override TElASMessageVerifier.MetaClass GetMetaClass()
  {
    return TElASSMIMEMessageVerifier.MetaClass.instance;
  }

  public SBSMIMESignatures.TElSMIMEMessageVerifier Verifier
  {
    get { return FVerifier; }
  }

  /// <summary>
  /// A singleton metaclass lets code that holds a TElASMessageVerifier.MetaClass create this
  /// subtype and learn its runtime type without naming the class.
  /// </summary>
  public new class MetaClass : TElASMessageVerifier.MetaClass
  {
    internal static readonly TElASSMIMEMessageVerifier.MetaClass instance = new TElASSMIMEMessageVerifier.MetaClass();

    protected internal MetaClass()
    {
    }

    public static TElASSMIMEMessageVerifier.MetaClass Instance
    {
      get { return instance; }
    }

    public override System.Type ActualType
    {
      get { return typeof(TElASSMIMEMessageVerifier); }
    }

    /// <summary>
    /// Factory that fills both the result code and the verifier.
    /// </summary>
    public virtual object @new(int AResult, SBSMIMESignatures.TElSMIMEMessageVerifier AVerifier)
    {
      return new TElASSMIMEMessageVerifier(AResult, AVerifier);
    }

    /// <summary>
    /// Overrides the base factory, so creation through the base metaclass with only a result code
    /// still yields this subtype, with a null Verifier.
    /// </summary>
    protected internal override object @new(int AResult)
    {
      return new TElASSMIMEMessageVerifier(AResult);
    }
  }
}

/// <summary>
/// One error entry: a code, a summary, a description and a severity modifier. Summary and Modifier
/// have no setters, so after construction they change only through Assign.
/// </summary>
public class TElASMessageError : SBUtils.TSBDisposableBase
{
  protected internal int FCode;
  protected internal string FDescription;
  protected internal TSBASDispositionModifier FModifier;
  protected internal string FSummary;

  /// <summary>
  /// The defaults are an empty entry of warning severity with code 0.
  /// </summary>
  public TElASMessageError()
  {
    FCode = 0;
    FDescription = "";
    FModifier = TSBASDispositionModifier.dmWarning;
    FSummary = "";
  }

  public TElASMessageError(int ACode, string ASummary, string ADescription, TSBASDispositionModifier AModifier)
  {
    FCode = ACode;
    FDescription = ADescription;
    FModifier = AModifier;
    FSummary = ASummary;
  }

  /// <summary>
  /// Copies all four fields field by field. Source must not be null.
  /// </summary>
  public void Assign(TElASMessageError Source)
  {
    FCode = Source.FCode;
    FDescription = Source.FDescription;
    FModifier = Source.FModifier;
    FSummary = Source.FSummary;
  }

  public int Code
  {
    get { return FCode; }
    set { FCode = value; }
  }

  public string Description
  {
    get { return FDescription; }
    set { FDescription = value; }
  }

  public TSBASDispositionModifier Modifier
  {
    get { return FModifier; }
  }

  public string Summary
  {
    get { return FSummary; }
  }
}

/// <summary>
/// Owns its TElASMessageError objects in an ArrayList. It also keeps an overall Modifier and Status
/// that Add escalates, so callers can read the worst outcome without scanning the items.
/// </summary>
public class TElASMessageErrorList : SBUtils.TSBDisposableBase
{
  protected internal System.Collections.ArrayList FList;
  protected internal TSBASDispositionModifier FModifier;
  protected internal TSBASDispositionStatus FStatus;

  protected internal int GetCount()
  {
    return FList.Count;
  }

  protected internal TElASMessageError GetItem(int Index)
  {
    return FList[Index] as TElASMessageError;
  }

  /// <summary>
  /// Copies the value's fields into the stored object instead of replacing the reference, so the
  /// list keeps its own instance and later changes to Value do not reach it. Index must be in
  /// range.
  /// </summary>
  protected internal void SetItem(int Index, TElASMessageError Value)
  {
    (FList[Index] as TElASMessageError).Assign(Value);
  }

  /// <summary>
  /// Runs only once. On an explicit dispose it clears the items and frees the list, and the base
  /// dispose runs even if that fails.
  /// </summary>
  protected override void Dispose(bool Disposing)
  {
    if (!FDisposed)
    {
      try
      {
        if (Disposing)
        {
          Clear();
          object TempObj = FList;
          SBUtils.__Global.FreeAndNil(ref TempObj);
          FList = TempObj as System.Collections.ArrayList;
        }
      }
      finally
      {
        base.Dispose(Disposing);
      }
    }
  }

  /// <summary>
  /// An empty list starts at warning and processed, the least severe state.
  /// </summary>
  public TElASMessageErrorList()
  {
    FList = new System.Collections.ArrayList();
    FModifier = TSBASDispositionModifier.dmWarning;
    FStatus = TSBASDispositionStatus.dsProcessed;
  }

  /// <summary>
  /// Returns the new item's index. With Adjust, severity only rises: dmError lifts dmWarning to
  /// dmError but never lowers dmFailure, dmFailure also sets dsFailed, and dmWarning changes
  /// nothing. For example, adding a warning, then an error, then a failure ends at dmFailure and
  /// dsFailed.
  /// </summary>
  public int Add(int ACode, string ASummary, string ADescription, TSBASDispositionModifier AModifier, bool Adjust = true)
  {
    int Result = FList.Add(new TElASMessageError(ACode, ASummary, ADescription, AModifier));
    if (Adjust)
    {
      if (AModifier == TSBASDispositionModifier.dmError)
      {
        if (FModifier == TSBASDispositionModifier.dmWarning)
          FModifier = TSBASDispositionModifier.dmError;
      }
      else if (AModifier == TSBASDispositionModifier.dmFailure)
      {
        FModifier = TSBASDispositionModifier.dmFailure;
        FStatus = TSBASDispositionStatus.dsFailed;
      }
    }
    return Result;
  }

  /// <summary>
  /// New entries are added with escalation, and then the source's Modifier and Status overwrite the
  /// result. A source whose overall state was set by hand therefore wins over what its items imply.
  /// </summary>
  public void Assign(TElASMessageErrorList Source)
  {
    Clear();
    int Count = Source.FList.Count;
    for (int I = 0; I < Count; I++)
    {
      var Error = Source.FList[I] as TElASMessageError;
      Add(Error.FCode, Error.FSummary, Error.FDescription, Error.FModifier, true);
    }
    FModifier = Source.FModifier;
    FStatus = Source.FStatus;
  }

  /// <summary>
  /// Empties the list and resets the overall state to warning and processed, the same as a new
  /// list.
  /// </summary>
  public void Clear()
  {
    FList.Clear();
    FModifier = TSBASDispositionModifier.dmWarning;
    FStatus = TSBASDispositionStatus.dsProcessed;
  }

  /// <summary>
  /// Removes only the item. Modifier and Status are not recomputed, so they can still reflect the
  /// deleted error.
  /// </summary>
  public void Delete(int Index)
  {
    FList.RemoveAt(Index);
  }

  /// <summary>
  /// Returns null instead of throwing when the list is empty. Last behaves the same way.
  /// </summary>
  public TElASMessageError First()
  {
    if (FList.Count == 0)
      return null;
    else
      return FList[0] as TElASMessageError;
  }

  public int IndexOf(TElASMessageError Error)
  {
    return FList.IndexOf(Error);
  }

  /// <summary>
  /// Linear scan that returns the first entry with a matching code, or -1. Duplicate codes after
  /// the first are never reported.
  /// </summary>
  public int IndexOf(int Code)
  {
    for (int I = 0; I < FList.Count; I++)
    {
      if ((FList[I] as TElASMessageError).Code == Code)
        return I;
    }
    return -1;
  }

  public TElASMessageError Last()
  {
    if (FList.Count == 0)
      return null;
    else
      return FList[FList.Count - 1] as TElASMessageError;
  }

  /// <summary>
  /// Reorders the list in place, so indices obtained earlier from Add or IndexOf no longer point to
  /// the same errors.
  /// </summary>
  public void Sort()
  {
    FList.Sort(new TMessageErrorComparer());
  }

  public int Count
  {
    get { return GetCount(); }
  }

  [System.Runtime.CompilerServices.IndexerName("Items")]
  public TElASMessageError this[int Index]
  {
    get { return GetItem(Index); }
    // Assigning through the indexer copies fields into the existing item. See SetItem.
    set { SetItem(Index, value); }
  }

  /// <summary>
  /// A manual setting becomes the starting point for later Add escalation. Setting dmFailure, for
  /// example, keeps later errors from lowering it.
  /// </summary>
  public TSBASDispositionModifier Modifier
  {
    get { return FModifier; }
    set { FModifier = value; }
  }

  public TSBASDispositionStatus Status
  {
    get { return FStatus; }
    set { FStatus = value; }
  }
}
#pragma warning restore 109
} // namespace
