/*
 * Transfer callbacks for start and end, byte chunks paired with a flag, entries, status, and a
 * parameterless completion call.
 */
namespace nsoftware.core
{
    internal interface ITransferEvents
    {
        void OnStatus(int A_0, string A_1);
        void OnEntry(string A_0, int A_1, string A_2);
        void OnData(byte[] A_0, bool A_1);
        void OnStart(int A_0, string A_1);
        void OnEnd(int A_0, string A_1);
        void OnComplete();
    }
}
