/*
 * RSA private key that joins ibr30cq with the modulus and adds the private exponent.
 */
namespace nsoftware.core
{
    internal interface IRsaPrivateKey : ibr30cq, IRsaKey
    {
        ibr30c6 GetPrivateExponent();
    }
}
