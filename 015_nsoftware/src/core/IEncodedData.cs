/*
 * Returns an encoded form of the implementing object as bytes.
 */
namespace nsoftware.core
{
    internal interface IEncodedData
    {
        byte[] GetEncoded();
    }
}
