/*
 * Picks binary or Base64 as the transfer encoding for signatures.
 */
namespace SBASCommon
{
  public enum TSBASSignatureTransferEncoding : int
  {
    dteBinary = 0,
    dteBase64 = 1,
  }
}
