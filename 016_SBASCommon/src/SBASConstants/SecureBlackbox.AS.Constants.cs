using System;

using SBConstants;
using SBUtils;
using TPasswordString = System.String;
using TPasswordStringA = System.String;
using SBTripleDES;
using SBTypes;
using SBMD5;
using SBByteArrays;
using SBBinaryTreeBase;
using SBCrypto;
using SBSHA1;
using SBArrayUtils;
using SBMIMEConstants;
using SBStreamsConstants;
using SBHashFunction;
using SBConverters;
using SBMIMEUtils;
using SBRandom;
using SBXMLConstants;
using SBStringUtils;
using SBX509;
using SBOID;
using SBMIMETypes;
using SBMIMECommonStructs;
using SBSSLConstants;
using SBPKCS7;
using SBBlowfish;
using SBArrayList;
using SBSMIMEStructs;
using SBBase64;
using SBWindowsCrypt;
using SBStreams;
using SBASCommon;
using SBASUtils;
using SBSMIMEMessageDecryptor;

namespace SBASConstants 
{
#pragma warning disable 109
public class __Global // unit SBASConstants
{
  #region Constants
  public const int SB_AS_ERROR_BASE = 9984;
	//* internal error not classified in any other error
  public const int SB_AS_ERROR_INTERNAL = 9984;
	//* error opening input stream
  public const int SB_AS_ERROR_CANNOT_OPEN_INPUT = 9985;
	//* error opening output stream
  public const int SB_AS_ERROR_CANNOT_OPEN_OUTPUT = 9986;
	//* invalid or unsupported encryption algorithm
  public const int SB_AS_ERROR_INVALID_ENCRYPTION_ALGORITHM = 9987;
	//* invalid encryption bits number
  public const int SB_AS_ERROR_INVALID_BITS_NUMBER = 9988;
	//* no receipt target selected to sign the message
  public const int SB_AS_ERROR_NO_RECEIPT_TARGET = 9989;
	//* no encrypting certificates found
  public const int SB_AS_ERROR_NO_ENCRYPTING_CERTIFICATES = 9990;
	//* no signing certificates found
  public const int SB_AS_ERROR_NO_SIGNING_CERTIFICATES = 9991;
	//* no correct originator EDIINT-Features/AS2-From header defined
  public const int SB_AS_ERROR_INVALID_ORIGINATOR = 9992;
	//* no correct recipient EDIINT-Features/AS2-To header defined
  public const int SB_AS_ERROR_INVALID_RECIPIENT = 9993;
	//* error assembling EDIINT-Features header
  public const int SB_AS_ERROR_HEADER_ASSEMBLING_FAILED = 9994;
	//* no output stream defined
  public const int SB_AS_ERROR_NO_OUTPUT_STREAM = 9995;
	//* source file not exists
  public const int SB_AS_ERROR_FILE_NOT_EXISTS = 9996;
	//* header bytes parsing error
  public const int SB_AS_ERROR_INVALID_MESSAGE_HEADER = 9997;
	//* incorrect charset of incoming AS2 message
  public const int SB_AS_ERROR_INVALID_MESSAGE_HEADER_CHARSET = 9998;
	//* invalid date header
  public const int SB_AS_ERROR_INVALID_MESSAGE_DATE = 9999;
	//* invalid AS2 version
  public const int SB_AS_ERROR_INVALID_VERSION = 10000;
	//* no AS2 version header
  public const int SB_AS_ERROR_NO_VERSION = 10001;
	//* no message ID header
  public const int SB_AS_ERROR_NO_MESSAGE_ID = 10002;
	//* no S/MIME type parameter
  public const int SB_AS_ERROR_NO_SMIME_TYPE = 10003;
	//* invalid SMIME type parameter value
  public const int SB_AS_ERROR_INVALID_SMIME_TYPE = 10004;
	//* no encrypted part transfer encoding header
  public const int SB_AS_ERROR_NO_ENCRYPTION_TRANSFER_ENCODING = 10005;
	//* invalid encrypted part transfer encoding header
  public const int SB_AS_ERROR_INVALID_ENCRYPTION_TRANSFER_ENCODING = 10006;
	//* no encrypted part content disposition
  public const int SB_AS_ERROR_NO_ENCRYPTION_DISPOSITION = 10007;
	//* bad encrypted part content disposition
  public const int SB_AS_ERROR_INVALID_ENCRYPTION_DISPOSITION = 10008;
	//* no data part content type header
  public const int SB_AS_ERROR_NO_CONTENT_TYPE = 10009;
	//* bad data part content type header format
  public const int SB_AS_ERROR_INVALID_CONTENT_TYPE = 10037;
	//* no data part content disposition header
  public const int SB_AS_ERROR_NO_CONTENT_DISPOSITION = 10010;
	//* bad data part content disposition header format
  public const int SB_AS_ERROR_INVALID_CONTENT_DISPOSITION = 10011;
	//* no file name in data part content disposition header
  public const int SB_AS_ERROR_NO_FILE_NAME = 10012;
	//* no file creation-date in data part content disposition header
  public const int SB_AS_ERROR_NO_FILE_CREATION_DATE = 10013;
	//* invalid file creation-date value in data part content disposition header
  public const int SB_AS_ERROR_INVALID_FILE_CREATION_DATE = 10014;
	//* no file modification-date in data part content disposition header
  public const int SB_AS_ERROR_NO_FILE_MODIFICATION_DATE = 10015;
	//* invalid file modification-date value in data part content disposition header
  public const int SB_AS_ERROR_INVALID_FILE_MODIFICATION_DATE = 10016;
	//* no data part content transfer encoding
  public const int SB_AS_ERROR_NO_CONTENT_TRANSFER_ENCODING = 10017;
	//* invalid data part content transfer encoding
  public const int SB_AS_ERROR_INVALID_CONTENT_TRANSFER_ENCODING = 10018;
	//* invalid EDIINT-Features/ASX-MDN-Request-Options header value
  public const int SB_AS_MIME_INVALID_RECEIPT_REQUEST_OPTIONS = 10019;
	//* no EDIINT-Features/ASX-MDN-Request-Options RFC 3850 protocol
  public const int SB_AS_ERROR_NO_RECEIPT_SIGNATURE_PROTOCOL = 10020;
	//* invalid EDIINT-Features/ASX-MDN-Request-Options RFC 3850 protocol
  public const int SB_AS_ERROR_INVALID_RECEIPT_SIGNATURE_PROTOCOL = 10021;
	//* no 'required' parameter in RFC 3850 signature protocol
  public const int SB_AS_ERROR_NO_RECEIPT_SIGNATURE_PROTOCOL_REQUIREMENT = 10022;
	//* invalid  'required' parameter in RFC 3850 signature protocol
  public const int SB_AS_ERROR_INVALID_RECEIPT_SIGNATURE_PROTOCOL_REQUIREMENT = 10023;
	//* no mic-alg protocol
  public const int SB_AS_ERROR_NO_RECEIPT_DIGEST_ALGORITHM = 10024;
	//* no 'required' parameter in mic-alg protocol
  public const int SB_AS_ERROR_NO_RECEIPT_DIGEST_ALGORITHM_REQUIREMENT = 10025;
	//* invalid mic-alg protocol
  public const int SB_AS_ERROR_INVALID_RECEIPT_DIGEST_ALGORITHM = 10026;
	//* invalid 'required' parameter in mic-alg protocol
  public const int SB_AS_ERROR_INVALID_RECEIPT_DIGEST_ALGORITHM_REQUIREMENT = 10027;
	//* no protocol parameter in S/MIME signature top header
  public const int SB_AS_ERROR_NO_SIGNATURE_PROTOCOL = 10028;
	//* invalid protocol parameter in S/MIME signature top header
  public const int SB_AS_ERROR_INVALID_SIGNATURE_PROTOCOL = 10029;
	//* no micalg parameter in S/MIME signature top header
  public const int SB_AS_ERROR_NO_SIGNATURE_MICALG = 10030;
	//* invalid micalg parameter in S/MIME signature top header
  public const int SB_AS_ERROR_INVALID_SIGNATURE_MICALG = 10031;
	//* no boundary in S/MIME signature top header
  public const int SB_AS_ERROR_NO_SIGNATURE_BOUNDARY = 10032;
	//* invalid top-level part charset
  public const int SB_AS_ERROR_INVALID_MESSAGE_CHARSET = 10033;
	//* incomprehensible AS2 message body
  public const int SB_AS_ERROR_INVALID_MESSAGE_FORMAT = 10034;
	//* decryption error, probably incomplete OpenSSL envelope
  public const int SB_AS_ERROR_DECRYPTION_FAILED = 10035;
	//* error assembling HTTP errors
  public const int SB_AS_ERROR_ERRORS_ASSEMBLING_FAILED = 10036;
	//* no report type in S/MIME signature top header
  public const int SB_AS_ERROR_NO_REPORT_TYPE = 10038;
	//* invalid report type in S/MIME signature top header
  public const int SB_AS_ERROR_INVALID_REPORT_TYPE = 10039;
	//* no report boundary in S/MIME signature top header
  public const int SB_AS_ERROR_NO_REPORT_BOUNDARY = 10040;
	//* invalid receipt disposition format
  public const int SB_AS_ERROR_INVALID_RECEIPT_DISPOSITION_FORMAT = 10041;
	//* invalid receipt disposition action mode
  public const int SB_AS_ERROR_INVALID_DISPOSITION_ACTION_MODE = 10042;
	//* invalid receipt disposition sending mode
  public const int SB_AS_ERROR_INVALID_DISPOSITION_SENDING_MODE = 10043;
	//* invalid receipt disposition status
  public const int SB_AS_ERROR_INVALID_DISPOSITION_STATUS = 10044;
	//* invalid receipt disposition modifier
  public const int SB_AS_ERROR_INVALID_DISPOSITION_MODIFIER = 10045;
	//* invalid SMIME-Signature-Digest-Algorithms-Preferences protocol for signature digest algprithm
  public const int SB_AS_ERROR_INVALID_SIGNATURE_DIGEST_ALGORITHM = 10046;
	//* invalid compression level
  public const int SB_AS_ERROR_INVALID_COMPRESSION_LEVEL = 10047;
	//* unable to decompress the message
  public const int SB_AS_ERROR_DECOMPRESSION_FAILED = 10048;
	//* no content disposition in application/pkcs7-mime part content type header
  public const int SB_AS_ERROR_NO_COMPRESSION_DISPOSITION = 10049;
	//* invalid content disposition in application/pkcs7-mime part content type header
  public const int SB_AS_ERROR_INVALID_COMPRESSION_DISPOSITION = 10050;
	//* no compressed part transfer encoding
  public const int SB_AS_ERROR_NO_COMPRESSION_TRANSFER_ENCODING = 10051;
  #endregion

} /*unit*/
#pragma warning restore 109
} // namespace
