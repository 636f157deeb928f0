/*
 * Subclass of ibr30au whose static constructor sets a, b and c to 0, 1 and 2 once, before the type
 * is first used.
 */
namespace nsoftware.core
{
    internal class IndexedValues : ibr30au
    {
        static IndexedValues()
        {
            a = 0;
            b = 1;
            c = 2;
        }
    }
}
