/*
 * Header transfer encodings; hteAuto is zero, so it is the default, and Base64 sits at 3.
 */
namespace SBASCommon
{
  public enum TSBASHeaderTransferEncoding : int
  {
    hteAuto = 0,
    hte7Bit = 1,
    hte8Bit = 2,
    hteBase64 = 3,
    hteQuotedPrintable = 4,
  }
}
