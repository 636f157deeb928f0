/*
 * Transfer encodings for message data; dteAuto is zero, so it is the enum's default value.
 */
namespace SBASCommon
{
  public enum TSBASDataTransferEncoding : int
  {
    dteAuto = 0,
    dte7Bit = 1,
    dte8Bit = 2,
    dteBinary = 3,
    dteBase64 = 4,
  }
}
