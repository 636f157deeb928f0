using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Role = BelveNex.Accessibility.Active.API.ROLE;

namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = BelveNex.Accessibility.Active.API.ROLE;

    internal class AAWindow : AANode, IWindow
    {
        private IntPtr _handle;

        /// <summary>
        /// Attempts to wrap the given window handle in an AAWindow object
        /// </summary>
        /// <exception cref="BelveNex.Accessibility.AccessibilityException">
        /// The type of the given window is not supported and does not
        /// support MSAA</exception>
        /// <exception cref="System.Runtime.InteropServices.COMException">
        /// Any exception that is thrown when getting the IAccessible object for
        /// the window</exception>
        public static AAWindow FromHandle(IntPtr hwnd)
        {
            if (!IsSupported(hwnd))
                throw new AccessibilityException("Unsupported window");

            object iacc = null;
            if (API.AccessibleObjectFromWindow(hwnd, API.OBJID.WINDOW, ref API.IID_IAccessible, ref iacc) != API.S_OK)
            {
                return null;
            }

            return new AAWindow((global::Accessibility.IAccessible)iacc, hwnd);
        }


        /// <summary>
        /// Constructor
        /// </summary>
        private AAWindow(global::Accessibility.IAccessible iacc, IntPtr handle)
            : base(null, iacc, API.CHILDID_SELF)
        {
            Handle = handle;
        }

        public static bool IsSupported(IntPtr hwnd)
        {
            return true;
        }

        public INode GetAtScreenCoords(int x, int y)
        {
            global::Accessibility.IAccessible iacc;
            object child;
            WinAPI.POINT pt = new WinAPI.POINT { X = x, Y = y };

            IntPtr ptr = API.AccessibleObjectFromPoint(pt, out iacc, out child);

            if (ptr != IntPtr.Zero) return null;

            return Create(this, iacc, (int)(child ?? API.CHILDID_SELF));
        }

        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            get
            {
                return IAcc.get_accName(Missing.Value);
            }
        }

        /// <summary>
        /// Class
        /// </summary>
        public string Class
        {
            get
            {
                return WinAPI.GetWindowClass(Handle);
            }
        }

        /// <summary>
        /// Handle
        /// </summary>
        public IntPtr Handle
        {
            get { return _handle; }
            private set { _handle = value; }
        }

        public override BoundingRect BoundingRectangle
        {
            get
            {
                return null;
            }
        }

        public override IWindow Window
        {
            get
            {
                return this;
            }
        }

        public override INode Parent
        {
            get
            {
                return null;
            }
        }

        public override IEnumerable<INode> Children
        {
            get
            {
                return new AANodeEnumerable(this, IAcc, ChildId);
            }
        }

        public override string Description
        {
            get { return R.Window; }
        }
    }
}
