/*
 * Stand-in for the Windows desktop: the window-style calls of the product's utilities, which the
 * node browser uses on its own window, served by the stand-in's window table.
 */
using System;
using BelveNex.Stubs.Desktop;

namespace BelveNex.Utilities.WinApi
{
	public static class Windows
	{
		public static int GetWindowLong(IntPtr hwnd, Enum.GWL index)
		{
			DesktopWindow window = Desktop.Find(hwnd);
			return window == null ? 0 : index == Enum.GWL.GWL_EXSTYLE ? window.ExStyle : window.Style;
		}

		public static int SetWindowLong(IntPtr hwnd, Enum.GWL index, uint value)
		{
			DesktopWindow window = Desktop.Find(hwnd);
			if (window == null)
				return 0;
			int old = GetWindowLong(hwnd, index);
			if (index == Enum.GWL.GWL_EXSTYLE) window.ExStyle = (int)value; else window.Style = (int)value;
			return old;
		}
	}
}

namespace BelveNex.Utilities.WinApi.Enum
{
	public enum GWL { GWL_STYLE = -16, GWL_EXSTYLE = -20 }

	[Flags]
	public enum WS : uint { WS_MAXIMIZEBOX = 0x00010000, WS_MINIMIZEBOX = 0x00020000 }
}
