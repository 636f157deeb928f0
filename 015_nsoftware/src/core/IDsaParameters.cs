/*
 * Returns the three DSA domain values P, Q and G as ibr30c6.
 */
namespace nsoftware.core
{
    internal interface IDsaParameters
    {
        ibr30c6 GetP();
        ibr30c6 GetQ();
        ibr30c6 GetG();
    }
}
