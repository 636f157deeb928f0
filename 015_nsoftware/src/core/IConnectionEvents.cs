/*
 * Callback contract, extending ibr30bb, for connection status changes and five-string records.
 */
namespace nsoftware.core
{
    internal interface IConnectionEvents : ibr30bb
    {
        void OnConnectionStatus(int A_0, string A_1);
        void OnRecord(string A_0, string A_1, string A_2, string A_3, string A_4);
    }
}
