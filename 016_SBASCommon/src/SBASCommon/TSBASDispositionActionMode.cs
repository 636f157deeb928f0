/*
 * Disposition action mode, manual or automatic; damManual is zero, so it is the default.
 */
namespace SBASCommon
{
  public enum TSBASDispositionActionMode : int
  {
    damManual = 0,
    damAutomatic = 1,
  }
}
