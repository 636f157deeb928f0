/*
 * Abstracts a byte transport. Callers set remote and local hosts, security, certificate, timeout,
 * blocking, keep-alive and options. They attach a listener and an event sink, send and receive
 * byte ranges, and call Disconnect.
 */
namespace nsoftware.core
{
    internal interface ITransport
    {
        bool IsConnected();
        int Receive(byte[] A_0, int A_1, int A_2);
        void Send(byte[] A_0, int A_1, int A_2);
        void SendWithFlags(byte[] A_0, int A_1, int A_2, int A_3);
        /// <summary>
        /// Opaque state goes in through SetState and comes back out through GetState as a plain
        /// object.
        /// </summary>
        object GetState();
        void SetListener(ITransportListener A_0);
        void SetRemoteHost(string A_0);
        void SetLocalHost(string A_0);
        void SetSecure(bool A_0);
        void SetCertificate(ibr30f A_0);
        void SetState(object A_0);
        void SetTimeout(int A_0);
        void SetOptions(ibr30g6 A_0);
        void SetBlocking(bool A_0);
        void SetKeepAlive(bool A_0);
        void SetEventSink(ibr30bb A_0);
        void Disconnect();
    }
}
