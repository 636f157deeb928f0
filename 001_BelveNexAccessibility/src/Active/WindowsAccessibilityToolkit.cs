using System;
using System.Diagnostics;

namespace BelveNex.Accessibility.Active
{
    internal sealed class WindowsAccessibilityToolkit : Toolkit
    {
        private static object _lock = new object();
        private static WindowsAccessibilityToolkit _Toolkit = null;

        public static WindowsAccessibilityToolkit Toolkit
        {
            get
            {
                lock (_lock)
                {
                    if (_Toolkit == null) _Toolkit = new WindowsAccessibilityToolkit();
                    return _Toolkit;
                }
            }
        }

        private WindowsAccessibilityToolkit()
        {
            IsAvailable = false;

            try
            {
                // this line will throw if oleacc can't be reached
                API.GetRoleText((uint)API.ROLE.SYSTEM_WINDOW, new System.Text.StringBuilder(64), 64);

                IsAvailable = true;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }
    }
}
