/*
 * Declares the protocol version enums for AS2 and AS3, each with two members, and a charset mode
 * enum with two members. It also declares four internal static classes, each holding one mutable
 * public static field named Value. Two of these fields are UInt16 and two are Int16. There are no
 * instances, so each Value is shared by all code in the process.
 */
using System;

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

namespace SBAS2 
{
#pragma warning disable 109
/// <summary>
/// Two members, ordered as2Ver10 then as2Ver11, so their default underlying values are 0 and 1.
/// </summary>
public enum TSBAS2Version
{
 as2Ver10,
 as2Ver11
}
} // namespace

namespace SBAS3 
{
#pragma warning disable 109
/// <summary>
/// Same layout as the AS2 enum: as3Ver10 is 0 and as3Ver11 is 1.
/// </summary>
public enum TSBAS3Version
{
 as3Ver10,
 as3Ver11
}
} // namespace
namespace SBASCommon 
{
#pragma warning disable 109
/// <summary>
/// cmMessageDefined is the first member, so it is the default value of an uninitialised field of
/// this type.
/// </summary>
public enum TSBASCharsetMode
{
 cmMessageDefined,
 cmUserDefined
}

  /// <summary>
  /// Static holder with no instances. Its one field is shared process-wide and any code in the
  /// assembly can write it.
  /// </summary>
  internal static class TSBASHeaderScope
  {
		#region Values
		/// <summary>
		/// UInt16, the same width as the hs* flag constants and the parameters of Include, so
		/// values move between them without conversion.
		/// </summary>
		public static UInt16 Value;
		#endregion
  }

  /// <summary>
  /// Same shape as the singular holder above: one shared UInt16 field and nothing else.
  /// </summary>
  internal static class TSBASHeaderScopes
  {
		#region Values
		public static UInt16 Value;
		#endregion
  }
} // namespace

namespace SBASCommon 
{
#pragma warning disable 109
  /// <summary>
  /// Static holder whose only member is a shared Int16 field, narrower and signed compared with the
  /// header scope holders.
  /// </summary>
  internal static class TSBASSMIMEVerificationOption
  {
		#region Values
		public static Int16 Value;
		#endregion
  }

  /// <summary>
  /// Same shape as the singular verification option holder: one shared Int16 field.
  /// </summary>
  internal static class TSBASSMIMEVerificationOptions
  {
		#region Values
		public static Int16 Value;
		#endregion
  }
} // namespace
