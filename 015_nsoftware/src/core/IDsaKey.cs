/*
 * Exposes a DSA key's domain parameters through a separate parameters object.
 */
namespace nsoftware.core
{
    internal interface IDsaKey
    {
        IDsaParameters GetParameters();
    }
}
