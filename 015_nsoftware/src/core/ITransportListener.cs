/*
 * Callback sink for a transport. It hears about connect, disconnect, close, status and incoming
 * data, and supplies bytes through ReadData.
 */
namespace nsoftware.core
{
    internal interface ITransportListener
    {
        int ReadData(byte[] A_0, int A_1, int A_2);
        void OnDataReceived(byte[] A_0, int A_1, int A_2, int A_3, int A_4);
        void OnRawData(byte[] A_0);
        void OnStatus(ibr30b6 A_0);
        void OnConnected();
        void OnDisconnected(bool A_0);
        void OnClosed();
    }
}
