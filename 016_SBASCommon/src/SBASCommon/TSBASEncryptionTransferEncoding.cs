/*
 * Picks binary or Base64 as the transfer encoding for encrypted data.
 */
namespace SBASCommon
{
  public enum TSBASEncryptionTransferEncoding : int
  {
    dteBinary = 0,
    dteBase64 = 1,
  }
}
