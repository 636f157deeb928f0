/*
 * Receives request callbacks for start, progress and end, each keyed by an integer. Further
 * callbacks deliver headers, redirects, flags as a bool array, entries, notifications, status and
 * errors.
 */
namespace nsoftware.core
{
    internal interface IRequestEvents
    {
        void OnStatus(int A_0, string A_1);
        void OnEntry(string A_0, int A_1, string A_2);
        void OnNotification(int A_0, string A_1);
        void OnHeader(string A_0, string A_1);
        void OnFlags(string A_0, bool[] A_1);
        void OnRedirect(string A_0, string A_1, string A_2, string A_3, string A_4, bool A_5);
        void OnStart(int A_0);
        void OnProgress(int A_0, long A_1, int A_2);
        void OnEnd(int A_0);
        void OnError(int A_0, string A_1);
    }
}
