/*
 * RSA public key that joins ibr30x with the modulus and adds the public exponent.
 */
namespace nsoftware.core
{
    internal interface IRsaPublicKey : ibr30x, IRsaKey
    {
        ibr30c6 GetPublicExponent();
    }
}
