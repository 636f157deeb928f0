/*
 * Event data describing one workflow through five read-only strings, such as its IDs, name and
 * instantiation URL. Each string defaults to null, and only internal code can set it.
 */
using System;

namespace nsoftware.InSP
{
    public class SpworkflowWorkflowEventArgs : System.EventArgs
    {
        internal string _BaseId = null;
        internal string _Description = null;
        internal string _Id = null;
        /// <summary>
        /// Kept as a plain string, with no URL parsing or validation here.
        /// </summary>
        internal string _InstantiationUrl = null;
        internal string _Name = null;

        public string BaseId
        {
            get { return _BaseId; }
        }
        public string Description
        {
            get { return _Description; }
        }
        public string Id
        {
            get { return _Id; }
        }
        public string InstantiationUrl
        {
            get { return _InstantiationUrl; }
        }
        public string Name
        {
            get { return _Name; }
        }
    }
}
