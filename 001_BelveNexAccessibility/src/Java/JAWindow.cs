/*
 * Represents a top-level Java window built from a native handle and forms the root of the node
 * tree. The base is built with no owning window. Window then returns this object, Parent returns
 * null, and the title comes from the accessible name.
 */
using System;
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility.Java
{
	class JAWindow : JANode, IWindow
	{
		public static JAWindow FromHandle(IntPtr hwnd)
		{
			// An unsupported handle throws, while a failed bridge lookup or a zero context returns
			// null.
			if (!IsSupported(hwnd)) throw new AccessibilityException("Unsupported window");
			int jvmId; long context;
			if (!API.getAccessibleContextFromHWND(hwnd, out jvmId, out context) || context == 0) return null;
			return new JAWindow(hwnd, jvmId, context);
		}

		private JAWindow(IntPtr handle, int vmId, long context)
			: base(null, vmId, context)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; private set; }

		public static bool IsSupported(IntPtr hwnd)
		{
			return WinAPI.IsWindow(hwnd) && API.isJavaWindow(hwnd);
		}

		#region Implementation of IWindow

		public string Title
		{
			get { return Info.name; }
		}

		public string Class
		{
			get { return WinAPI.GetWindowClass(Handle); }
		}

		public INode GetAtScreenCoords(int x, int y)
		{
			// The hit-test result is wrapped with this window as its owner.
			return Create(this, VmId, GetAt(VmId, Context, x, y, true));
		}

		public override BoundingRect BoundingRectangle
		{
			get { return null; }
		}

		public override IWindow Window
		{
			get { return this; }
		}

		public override INode Parent
		{
			get { return null; }
		}

		public override string Description
		{
			get { return R.Window; }
		}
		#endregion
	}
}
