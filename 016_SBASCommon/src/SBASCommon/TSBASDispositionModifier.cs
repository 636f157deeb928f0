namespace SBASCommon
{
  public enum TSBASDispositionModifier : int
  {
    dmWarning = 0,
    dmError = 1,
    dmFailure = 2,
  }
}
