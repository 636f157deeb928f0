/*
 * Base for RSA keys, exposing the modulus shared by public and private keys.
 */
namespace nsoftware.core
{
    internal interface IRsaKey
    {
        ibr30c6 GetModulus();
    }
}
