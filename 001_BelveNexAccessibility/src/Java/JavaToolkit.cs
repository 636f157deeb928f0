/*
 * Process-wide Java bridge toolkit, created lazily under a lock so that concurrent first access
 * yields one instance. The constructor sets IsAvailable only when starting the bridge does not
 * throw; otherwise the message goes to debug output and the toolkit stays unavailable.
 */
using System;
using System.Diagnostics;

namespace BelveNex.Accessibility.Java
{
    internal sealed class JavaToolkit : Toolkit
    {
        private static object _lock = new object();
        private static JavaToolkit _Toolkit = null;

        public static JavaToolkit Toolkit
        {
            get
            {
                lock (_lock)
                {
                    if (_Toolkit == null) _Toolkit = new JavaToolkit();
                    return _Toolkit;
                }
            }
        }

        private JavaToolkit()
        {
            IsAvailable = false;

            try
            {
                // this line will throw if the JVM fails to load
                API.GetApi().Windows_run();

                // didn't throw, so the JVM is loaded
                IsAvailable = true;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }
    }
}
