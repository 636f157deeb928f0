/*
 * Picks binary or Base64 as the transfer encoding for compressed data.
 */
namespace SBASCommon
{
  public enum TSBASCompressionTransferEncoding : int
  {
    dteBinary = 0,
    dteBase64 = 1,
  }
}
