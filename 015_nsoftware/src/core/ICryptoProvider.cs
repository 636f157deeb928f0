/*
 * Abstracts a cryptographic provider. Its methods import, encode and fetch public or private keys
 * from a string and a byte array, look up certificates, query properties, values and status, and
 * write data. It also exposes a native IntPtr handle that callers can read and replace.
 */
using System;
namespace nsoftware.core
{
    internal interface ICryptoProvider
    {
        void SetCallback(ibr30cj A_0);
        ibr30ag ImportKey(string A_0, byte[] A_1);
        ibr30f[] FindCertificates(string A_0);
        IntPtr GetHandle();
        int GetStatus();
        string GetProperty(string A_0, string A_1);
        bool HasKey(string A_0);
        string GetValue(string A_0);
        ibr30x GetPublicKey(string A_0, string A_1);
        string EncodeKey(string A_0, byte[] A_1);
        ibr30cq GetPrivateKey(string A_0, byte[] A_1);
        void WriteData(int A_0, byte[] A_1, string A_2);
        void Close();
        void SetHandle(IntPtr A_0);
    }
}
