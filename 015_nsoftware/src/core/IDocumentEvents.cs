/*
 * Receives callbacks for parsed document content. These cover document start and end, element
 * start and end, attributes, namespaces, text, comments, instructions, metadata, raw bytes and
 * integer status codes with text.
 */
namespace nsoftware.core
{
    internal interface IDocumentEvents
    {
        void OnRawData(byte[] A_0);
        void OnText(string A_0);
        void OnAttribute(string A_0, string A_1, string A_2, bool A_3);
        void OnComment(string A_0);
        void OnStatus(int A_0, string A_1);
        void OnNamespaces(string A_0, string[] A_1);
        void OnStartDocument(string A_0);
        void OnEndDocument(string A_0);
        void OnEndElement(string A_0);
        void OnMeta(string A_0, string A_1);
        void OnStartElement(string A_0, string A_1, string A_2, bool A_3);
        void OnInstruction(string A_0, string A_1);
    }
}
