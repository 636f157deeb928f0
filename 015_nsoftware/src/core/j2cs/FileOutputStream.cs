/*
 * Opens a file for writing through ibr30g.a and stores the result in dt; the shorter constructors
 * default to replacing the file with FileShare.None.
 */
using System;
using System.IO;

namespace nsoftware.core.j2cs {
    internal class FileOutputStream : ibr30l

    {
        internal FileOutputStream(string path) : this(path, false)
        { }

        
        internal FileOutputStream(string path, bool append) : this(path, append, FileShare.None)
        { }

        
        internal FileOutputStream(string path, bool append, FileShare share)
        {
            try {
                // FileMode.Create truncates an existing file or makes a new one, while
                // FileMode.Append keeps existing content and writes after it.
                dt = ibr30g.a(path, (append? FileMode.Append : FileMode.Create), FileAccess.Write, share);
            }
            catch (Exception ex) {
                throw new System.IO.IOException(ex.Message, ex);
            }
        }


    }
}
