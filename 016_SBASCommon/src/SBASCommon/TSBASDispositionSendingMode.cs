/*
 * Disposition sending mode, manual or automatic; dsmSentManually is zero, so it is the default.
 */
namespace SBASCommon
{
  public enum TSBASDispositionSendingMode : int
  {
    dsmSentManually = 0,
    dsmSentAutomatically = 1,
  }
}
