/*
 * Disposition status, processed or failed; dsProcessed is zero, so it is the default.
 */
namespace SBASCommon
{
  public enum TSBASDispositionStatus : int
  {
    dsProcessed = 0,
    dsFailed = 1,
  }
}
