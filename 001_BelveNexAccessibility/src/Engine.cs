/*
 * Finds desktop windows and wraps a chosen handle in an accessibility window object, trying the
 * Java bridge before Windows accessibility. Initialize stores the two toolkit singletons in static
 * fields that FromWindowHandle reads, so Initialize has to run first. FindWindows gathers MDI
 * child windows and then top-level windows into one list, and filters that list with wildcard
 * patterns on handle, class and title. WindowHandleAtPoint climbs from the window under a screen
 * point, and the coordinate helpers map rectangles between screen and client space.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using WinApi;
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility
{
    public sealed class Engine
    {
        /// <summary>
        /// Java bridge toolkit, null until Initialize runs; FromWindowHandle dereferences it
        /// whenever the Java flag is requested.
        /// </summary>
        private static BelveNex.Accessibility.Java.JavaToolkit Java;
        private static BelveNex.Accessibility.Active.WindowsAccessibilityToolkit WindowsAccessibility;

        /// <summary>
        /// Reading each Toolkit property creates that singleton on first use; for Java this is
        /// where starting the bridge is tried and IsAvailable is fixed.
        /// </summary>
        public static void Initialize()
        {
            // must prime java
            Java = BelveNex.Accessibility.Java.JavaToolkit.Toolkit;
            WindowsAccessibility = BelveNex.Accessibility.Active.WindowsAccessibilityToolkit.Toolkit;
        }

        /// <summary>
        /// Starts at the deepest window under the screen point and walks up the parent chain. It
        /// stops at the first window whose class is SunAwtFrame, at the first with the MDI-child
        /// extended style, or at the root window. Returns IntPtr.Zero when there is no root
        /// ancestor, or when a parent lookup yields zero before a stop is reached.
        /// </summary>
        public static IntPtr WindowHandleAtPoint(int x, int y)
        {
            var pnt = new WinAPI.POINT(x, y);
            var hwnd = WinAPI.WindowFromPoint(pnt);

            // search current child window, continue to push up until window is not valid
            IntPtr gap = WinAPI.GetAncestor(hwnd, WinAPI.GA.ROOT);
            if (gap == IntPtr.Zero) return IntPtr.Zero;

            IntPtr h = hwnd;
            while (h != gap && (h != IntPtr.Zero))
            {
                string windowClass = WinAPI.GetWindowClass(h);

                // The class comparison is ordinal and case-sensitive.
                if (string.Equals(windowClass, "SunAwtFrame"))
                {
                    break;
                }

                // WS_EX_MDICHILD == 0x00000040
                int exStyle = WinAPI.GetWindowLong(h, (int)WinAPI.GWL.EXSTYLE);
                if ((exStyle != 0) && ((exStyle & 0x00000040) != 0))
                {
                    break;
                }

                h = WinAPI.GetAncestor(h, WinAPI.GA.PARENT);
            }
            return h;
        }

        public static IWindow FromWindowHandle(IntPtr hwnd)
        {
            return FromWindowHandle(AccessibilityEngine.All, hwnd);
        }   

        /// <summary>
        /// Each engine is tried only when its flag is set, its toolkit is loaded and that engine
        /// accepts the window. Java goes first, so a window both engines accept gets a Java
        /// wrapper; returns null when neither applies.
        /// </summary>
        public static IWindow FromWindowHandle(AccessibilityEngine engine, IntPtr hwnd)
        {
            // try java, the java is anchored on hwnd parent check
            if (engine.HasFlag(AccessibilityEngine.Java) &&
                Java.IsAvailable &&
                BelveNex.Accessibility.Java.JAWindow.IsSupported(hwnd))
                return BelveNex.Accessibility.Java.JAWindow.FromHandle(hwnd);

            // try windows accessibility
            if (engine.HasFlag(AccessibilityEngine.Active) &&
                WindowsAccessibility.IsAvailable &&
                BelveNex.Accessibility.Active.AAWindow.IsSupported(hwnd))
                return BelveNex.Accessibility.Active.AAWindow.FromHandle(hwnd);

            return null;
        }

        public static IList<IntPtr> FindWindows(string titleSpec, string classSpec, string handleSpec)
        {
            return FindWindows(titleSpec, classSpec, handleSpec, false);
        }

        /// <summary>
        /// A null spec places no constraint. A non-null spec must match the whole value, ignoring
        /// case, and a window is kept only if it passes every spec given.
        /// </summary>
        public static IList<IntPtr> FindWindows(string titleSpec, string classSpec, string handleSpec, bool searchHiddenWindows)
        {
            // first enumerate all candidate windows
            var windows = new List<IntPtr>();

            // now enumerate
            EnumerateMDIWindows(windows, searchHiddenWindows);
            // Both enumerators insert at index 0, so top-level windows end up ahead of MDI
            // children and each group runs in reverse of its enumeration order.
            EnumerateSDIWindows(windows, searchHiddenWindows);

            var titleRgx = GetRegexFromExpression(titleSpec);
            var classRgx = GetRegexFromExpression(classSpec);
            // The handle is matched as its decimal text, so handle 0x1A2B must match the spec
            // "6699". A class or title that cannot be read is treated as empty, so a "*" spec
            // still keeps the window.
            var handleRgx = GetRegexFromExpression(handleSpec);

            // now filter 
            var filtered = new List<IntPtr>();

            // limit the query
            if (titleRgx != null || classRgx != null || handleRgx != null)
            {
                // iterate through each window
                foreach (var window in windows)
                {
                    // check for handle match
                    if (handleRgx != null && !handleRgx.IsMatch(window.ToString()))
                        continue;

                    // check for class match
                    if (classRgx != null && !classRgx.IsMatch(WinAPI.GetWindowClass(window) ?? string.Empty))
                        continue;

                    // check for title match
                    if (titleRgx != null && !titleRgx.IsMatch(WinAPI.GetWindowText(window) ?? string.Empty))
                        continue;

                    // add to the filtered list
                    filtered.Add(window);
                }
            }
            else
            {
                // When all specs are null, every enumerated window is returned unfiltered.
                filtered.AddRange(windows);
            }

            // return the filtered windows
            return filtered;
        }

        /// <summary>
        /// Turns a wildcard pattern into an anchored regex in which * matches any run of
        /// characters, ? matches exactly one, and everything else is literal. For example
        /// "Note*pad?" is escaped, then becomes ^Note.*pad.$. Null returns null, meaning no filter;
        /// an empty string matches only empty text.
        /// </summary>
        internal static Regex GetRegexFromExpression(string expr)
        {
            if (expr == null) return null;
            string rgxp = Regex.Escape(expr);

            rgxp = rgxp.Replace(@"\*", ".*").Replace(@"\?", ".");
            return new Regex("^" + rgxp + "$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Rejects windows whose class cannot be read and the three listed classes, compared
        /// case-insensitively; visibility is left to the enumerators.
        /// </summary>
        private static bool IsWindowValid(IntPtr hwnd)
        {
            string windowClass = WinAPI.GetWindowClass(hwnd);
            if (windowClass == null) return false;

            // don't filter off disabled or invisible.. MUST enumerate these objects as they must be searchable

            // filter off illegal window classes
            string[] illegalWindowClasses = { "MS-SDIa", "MS-SDIb", "TApplication" };
            foreach (var wndClass in illegalWindowClasses)
                if (string.Equals(wndClass, windowClass, StringComparison.InvariantCultureIgnoreCase)) return false;

            return true;
        }

        /// <summary>
        /// Adds every valid top-level window, including invisible ones only when allowHidden is
        /// set; the callback returns true so EnumWindows visits all windows.
        /// </summary>
        private static void EnumerateSDIWindows(List<IntPtr> windows, bool allowHidden)
        {
            
            WinAPI.EnumWindows(
                delegate(IntPtr hwnd, int lP)
                {
                    // add all valid windows
                    if (IsWindowValid(hwnd) && (allowHidden || WinAPI.IsWindowVisible(hwnd))) windows.Insert(0, hwnd);
                    return true;
                },
                IntPtr.Zero);
        }

        /// <summary>
        /// Works in two passes. The first records the MDIClient child found under each top-level
        /// window; the second enumerates each client's windows with one shared callback that
        /// applies the same validity and visibility tests.
        /// </summary>
        private static void EnumerateMDIWindows(List<IntPtr> windows, bool allowHidden)
        {
            WinAPI.EnumWindowsProc childProc = null;

            var mdiClientAreas = new List<IntPtr>();
            WinAPI.EnumWindows(delegate(IntPtr hwnd, int lP)
            {
                // things that have an MDIClient child are MDI containers
                var mdiChild = WinAPI.FindWindowEx(hwnd, IntPtr.Zero, "MDIClient", null);
                if (mdiChild != IntPtr.Zero) mdiClientAreas.Insert(0, mdiChild);
                return true;
            },
                IntPtr.Zero);

            foreach (var mdiClient in mdiClientAreas)
            {
                var handle = mdiClient;

                if (childProc == null)
                {
                    // in any MDI client area, we look for the MDI client windows that
                    // live underneath
                    childProc = delegate(IntPtr hwnd, int lParam)
                    {
                        // add all valid windows
                        if (IsWindowValid(hwnd) && (allowHidden || WinAPI.IsWindowVisible(hwnd))) windows.Insert(0, hwnd);
                        return true;
                    };
                }

                // EnumChildWindows also descends into children of children, so controls inside an
                // MDI child are collected too when they pass the tests.
                WinAPI.EnumChildWindows(handle, childProc, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Converts each corner separately with ScreenToClient and throws AccessibilityException if
        /// either call fails. With the client origin at screen (100,50), the rectangle
        /// (110,60,200,90) becomes (10,10,100,40).
        /// </summary>
        internal static BoundingRect ToClientCoordinates(IntPtr hwnd, int left, int top, int right, int bottom)
        {
            var p_l = new WinAPI.POINT(left, top);
            var p_r = new WinAPI.POINT(right, bottom);
            if (!WinAPI.ScreenToClient(hwnd, ref p_l)) throw new AccessibilityException("Error computing client coordinates");
            if (!WinAPI.ScreenToClient(hwnd, ref p_r)) throw new AccessibilityException("Error computing client coordinates");
            return new BoundingRect(p_l.X, p_l.Y, p_r.X, p_r.Y);
        }

        /// <summary>
        /// Inverse mapping: (10,10,100,40) relative to a client origin at (100,50) becomes screen
        /// (110,60,200,90).
        /// </summary>
        internal static BoundingRect FromClientCoordinates(IntPtr hwnd, BoundingRect rel)
        {
            var p_l = new WinAPI.POINT(rel.Left, rel.Top);
            var p_r = new WinAPI.POINT(rel.Right, rel.Bottom);
            if (!WinAPI.ClientToScreen(hwnd, ref p_l)) throw new AccessibilityException("Error computing client coordinates");
            if (!WinAPI.ClientToScreen(hwnd, ref p_r)) throw new AccessibilityException("Error computing client coordinates");
            return new BoundingRect(p_l.X, p_l.Y, p_r.X, p_r.Y);
        }
    }
}
