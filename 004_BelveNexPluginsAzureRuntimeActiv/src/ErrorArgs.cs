/*
 * Names what a failed storage call was about, so that its error can say which container, blob or
 * other resource (queue, table) was not found or already there.
 */
namespace BelveNex.Plugins.Azure.Runtime
{
    public class ErrorArgs
    {
        public string Container { get; set; }

        public string Blob { get; set; }

        public string Resource { get; set; }
    }
}
