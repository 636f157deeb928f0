/*
 * Factory for key objects: "RSA" yields ibr30bg and "DSA" yields ibr30go, holding an optional key
 * string in sl. Matching is exact and case-sensitive; any other name throws, and a null name fails
 * on the Equals call.
 */
using System;

namespace nsoftware.core
{
  internal abstract class ibr30ha
  {
    protected string sl = null;

    protected ibr30ha(string key)
    {
      sl = key;
    }

    public static ibr30ha a(string algorithm)
    {
      return a(algorithm, (string)null);
    }

    public static ibr30ha a(string algorithm, string key)
    {
      if (algorithm.Equals("RSA"))
      {
        return new ibr30bg(key);
      }

      if (algorithm.Equals("DSA"))
      {
        return new ibr30go(key);
      }

      throw new System.Exception("Unknown private key algorithm: " + algorithm);
    }

    public abstract ibr30cq by(ibr30af parameters);
    public abstract ibr30x bz(ibr30af parameters);
  }
}
