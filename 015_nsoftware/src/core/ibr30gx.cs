/*
 * Extends ibr30hg with six more ibr30c6 values. The modulus and private exponent go to the base,
 * where h() and g() return them. The accessor letters do not follow constructor order: e, b, c, f,
 * a and d return the third through eighth arguments.
 */
namespace nsoftware.core
{
  internal class ibr30gx : ibr30hg
  {
    private ibr30c6 publicExponent = null;
    private ibr30c6 prime1 = null;
    private ibr30c6 prime2 = null;
    private ibr30c6 exponent1 = null;
    private ibr30c6 exponent2 = null;
    private ibr30c6 coefficient = null;

    public ibr30gx(ibr30c6 modulusValue, ibr30c6 publicExponentValue, ibr30c6 privateExponentValue, ibr30c6 prime1Value, ibr30c6 prime2Value, ibr30c6 exponent1Value, ibr30c6 exponent2Value, ibr30c6 coefficientValue) : base(modulusValue, privateExponentValue)
    {
      publicExponent = publicExponentValue;
      prime1 = prime1Value;
      prime2 = prime2Value;
      exponent1 = exponent1Value;
      exponent2 = exponent2Value;
      coefficient = coefficientValue;
    }

    public ibr30c6 e()
    {
      return publicExponent;
    }

    public ibr30c6 b()
    {
      return prime1;
    }

    public ibr30c6 c()
    {
      return prime2;
    }

    public ibr30c6 f()
    {
      return exponent1;
    }

    public ibr30c6 a()
    {
      return exponent2;
    }

    public ibr30c6 d()
    {
      return coefficient;
    }
  }
}
