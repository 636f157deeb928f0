/*
 * Holds two ibr30c6 values: h() returns the first constructor argument and g() the second. ibr30gx
 * builds on it.
 */
namespace nsoftware.core
{
  internal class ibr30hg : ibr30af
  {
    private ibr30c6 modulus = null;
    private ibr30c6 exponent = null;

    public ibr30hg(ibr30c6 modulusValue, ibr30c6 exponentValue)
    {
      modulus = modulusValue;
      exponent = exponentValue;
    }

    public ibr30c6 h()
    {
      return modulus;
    }

    public ibr30c6 g()
    {
      return exponent;
    }
  }
}
