/*
 * Event data holding one read-only message, which only internal code sets.
 */
using System;

namespace nsoftware.InSP
{
    public class SpworkflowSSLStatusEventArgs : System.EventArgs
    {
        internal string _Message = null;

        public string Message
        {
            get { return _Message; }
        }
    }
}
