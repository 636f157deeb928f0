/*
 * Modifier given to the error delegates, which TSBASMessageErrorEvent handlers can change by ref;
 * dmNone is -1, below the zero-based values.
 */
namespace SBASCommon
{
  public enum TSBASDispositionModifier : int
  {
    dmNone = -1,
    dmWarning = 0,
    dmError = 1,
    dmFailure = 2,
    dmFatal = 3,
  }
}
