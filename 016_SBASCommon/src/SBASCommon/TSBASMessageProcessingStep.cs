/*
 * Steps passed to TSBASProcessingStepStart handlers, numbered 0 to 10, with the compression steps
 * at 8 to 10, after mpsVerifying.
 */
namespace SBASCommon
{
  public enum TSBASMessageProcessingStep : int
  {
    mpsEncoding = 0,
    mpsSigning = 1,
    mpsEncrypting = 2,
    mpsDecodingEncrypted = 3,
    mpsDecrypting = 4,
    mpsDecodingSignature = 5,
    mpsDecodingData = 6,
    mpsVerifying = 7,
    mpsCompressing = 8,
    mpsDecodingCompressed = 9,
    mpsDecompressing = 10,
  }
}
