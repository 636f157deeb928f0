/*
 * Callbacks, extending ibr30bb, that report listing results. Results arrive as items, file
 * entries, directory entries carrying two flags, and an integer status with a string.
 */
namespace nsoftware.core
{
    internal interface IListingEvents : ibr30bb
    {
        void OnItem(string A_0, string A_1, string A_2, string A_3, string A_4);
        void OnFileEntry(string A_0, bool A_1, string A_2, string A_3, long A_4, string A_5);
        void OnDirectoryEntry(string A_0, string A_1, bool A_2, bool A_3, string A_4, string A_5, string A_6, string A_7);
        void OnListingStatus(int A_0, string A_1);
    }
}
