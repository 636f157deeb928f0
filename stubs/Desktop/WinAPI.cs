/*
 * Stand-in for the Windows desktop: the user32 calls of the accessibility engine, served by the
 * stand-in's window table, cursor and foreground window.
 */
using System;
using System.Linq;
using BelveNex.Stubs.Desktop;

namespace WinApi
{
	public static class WinAPI
	{
		public const uint MOUSEEVENTF_LEFTDOWN = 0x0002;
		public const uint MOUSEEVENTF_LEFTUP = 0x0004;

		public struct POINT
		{
			public int X, Y;

			public POINT(int x, int y)
			{
				X = x;
				Y = y;
			}
		}

		public enum GA { PARENT = 1, ROOT = 2, ROOTOWNER = 3 }

		public enum GWL { STYLE = -16, EXSTYLE = -20 }

		public delegate bool EnumWindowsProc(IntPtr hwnd, int lParam);

		public static IntPtr WindowFromPoint(POINT point)
		{
			DesktopWindow window = Desktop.WindowAt(point.X, point.Y);
			return window == null ? IntPtr.Zero : window.Handle;
		}

		public static IntPtr GetAncestor(IntPtr hwnd, GA flags)
		{
			DesktopWindow window = Desktop.Find(hwnd);
			if (window == null)
				return IntPtr.Zero;
			if (flags == GA.PARENT)
				return window.Parent == null ? IntPtr.Zero : window.Parent.Handle;
			while (window.Parent != null)
				window = window.Parent;
			return window.Handle;
		}

		public static string GetWindowClass(IntPtr hwnd)
		{
			DesktopWindow window = Desktop.Find(hwnd);
			return window == null ? null : window.Class;
		}

		public static string GetWindowText(IntPtr hwnd)
		{
			DesktopWindow window = Desktop.Find(hwnd);
			return window == null ? null : window.Title;
		}

		public static int GetWindowLong(IntPtr hwnd, int index)
		{
			DesktopWindow window = Desktop.Find(hwnd);
			if (window == null)
				return 0;
			return index == (int)GWL.EXSTYLE ? window.ExStyle : window.Style;
		}

		public static bool IsWindow(IntPtr hwnd)
		{
			return Desktop.Find(hwnd) != null;
		}

		public static bool IsWindowVisible(IntPtr hwnd)
		{
			DesktopWindow window = Desktop.Find(hwnd);
			return window != null && window.Visible;
		}

		/// <summary>Calls back for each top-level window until the callback returns false.</summary>
		public static bool EnumWindows(EnumWindowsProc callback, IntPtr lParam)
		{
			foreach (DesktopWindow window in Desktop.Windows.ToList())
				if (!callback(window.Handle, (int)lParam))
					break;
			return true;
		}

		/// <summary>Calls back for each window below the parent, children before their own children.</summary>
		public static bool EnumChildWindows(IntPtr parent, EnumWindowsProc callback, IntPtr lParam)
		{
			DesktopWindow window = Desktop.Find(parent);
			if (window == null)
				return false;
			foreach (DesktopWindow child in Desktop.All.Where(w => w != window && IsBelow(w, window)).ToList())
				if (!callback(child.Handle, (int)lParam))
					break;
			return true;
		}

		static bool IsBelow(DesktopWindow window, DesktopWindow ancestor)
		{
			for (DesktopWindow w = window.Parent; w != null; w = w.Parent)
				if (w == ancestor)
					return true;
			return false;
		}

		/// <summary>The next child window of the parent after the given one with the class and title asked for (null matches any).</summary>
		public static IntPtr FindWindowEx(IntPtr parent, IntPtr childAfter, string windowClass, string title)
		{
			DesktopWindow window = Desktop.Find(parent);
			if (window == null)
				return IntPtr.Zero;
			var candidates = window.Children.SkipWhile(c => childAfter != IntPtr.Zero && c.Handle != childAfter).Skip(childAfter == IntPtr.Zero ? 0 : 1);
			DesktopWindow found = candidates.FirstOrDefault(c => (windowClass == null || c.Class == windowClass) && (title == null || c.Title == title));
			return found == null ? IntPtr.Zero : found.Handle;
		}

		public static bool ScreenToClient(IntPtr hwnd, ref POINT point)
		{
			DesktopWindow window = Desktop.Find(hwnd);
			if (window == null)
				return false;
			point.X -= window.Client.Left;
			point.Y -= window.Client.Top;
			return true;
		}

		public static bool ClientToScreen(IntPtr hwnd, ref POINT point)
		{
			DesktopWindow window = Desktop.Find(hwnd);
			if (window == null)
				return false;
			point.X += window.Client.Left;
			point.Y += window.Client.Top;
			return true;
		}

		public static bool SetCursorPos(int x, int y)
		{
			Desktop.CursorX = x;
			Desktop.CursorY = y;
			return true;
		}

		public static bool SetForegroundWindow(IntPtr hwnd)
		{
			DesktopWindow window = Desktop.Find(hwnd);
			if (window == null)
				return false;
			Desktop.Foreground = window;
			return true;
		}

		/// <summary>A left button's release clicks what is under the cursor.</summary>
		public static void SimulateMouseEvent(uint flags, int dx, int dy)
		{
			if ((flags & MOUSEEVENTF_LEFTUP) != 0)
				Desktop.Click();
		}
	}
}
