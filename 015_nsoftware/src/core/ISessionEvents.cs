/*
 * Session callbacks, extending ibr30bb, for messages, four-part status updates and numbered
 * notifications.
 */
namespace nsoftware.core
{
    internal interface ISessionEvents : ibr30bb
    {
        void OnMessage(string A_0);
        void OnStatus(int A_0, string A_1, string A_2, string A_3);
        void OnNotification(int A_0, string A_1);
    }
}
