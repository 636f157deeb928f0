/*
 * Event data carrying an error code and description, which handlers can read but only internal
 * code sets.
 */
using System;

namespace nsoftware.InSP
{
    public class SpworkflowErrorEventArgs : System.EventArgs
    {
        internal int _ErrorCode = 0;
        internal string _Description = null;

        public int ErrorCode
        {
            get { return _ErrorCode; }
        }
        public string Description
        {
            get { return _Description; }
        }
    }
}
