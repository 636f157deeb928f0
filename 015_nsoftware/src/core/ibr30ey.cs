/*
 * Holds two ibr30c6 values fixed at construction; a() returns the first and b() returns the
 * second.
 */
namespace nsoftware.core
{
  internal class ibr30ey : ibr30af
  {
    private ibr30c6 first = null;
    private ibr30c6 second = null;

    public ibr30ey(ibr30c6 firstValue, ibr30c6 secondValue)
    {
      first = firstValue;
      second = secondValue;
    }

    public ibr30c6 a()
    {
      return first;
    }

    public ibr30c6 b()
    {
      return second;
    }
  }
}
