/*
 * Combines DSA parameter access with ibr30cq and adds the private value X.
 */
namespace nsoftware.core
{
    internal interface IDsaPrivateKey : IDsaKey, ibr30cq
    {
        ibr30c6 GetX();
    }
}
