/*
 * Stand-in for the Windows desktop, a host that is not on this machine: a table of windows
 * (handle, class, title, visibility, extended style, screen rectangle, child windows), each with a
 * tree of accessible objects that implement the framework's Accessibility.IAccessible, or, for a
 * Java window, a tree of Java accessible contexts; a foreground window and a cursor; and a mouse
 * click that reaches the object under the cursor. WinAPI, the Active and Java accessibility APIs
 * and the utilities' window calls read and change this table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelveNex.Stubs.Desktop
{
	public class DesktopWindow
	{
		public IntPtr Handle;
		public string Class, Title;
		public bool Visible = true;
		public int Style, ExStyle;
		public int Left, Top, Width, Height;
		public DesktopWindow Parent;
		public readonly List<DesktopWindow> Children = new List<DesktopWindow>();
		/// <summary>The window's accessible object; its children are the title bar and the client area.</summary>
		public Element Accessible;
		/// <summary>The client area, which holds the window's controls.</summary>
		public Element Client;
		/// <summary>A Java window's frame context.</summary>
		public JavaElement Java;

		public bool Contains(int x, int y)
		{
			return x >= Left && x < Left + Width && y >= Top && y < Top + Height;
		}

		/// <summary>Adds a control to the client area at the given client coordinates.</summary>
		public Element Add(int role, string name, int x, int y, int width, int height, string value = null, int state = 0)
		{
			return Client.Add(role, name, Client.Left + x, Client.Top + y, width, height, value, state);
		}
	}

	public static class Desktop
	{
		public static readonly List<DesktopWindow> Windows = new List<DesktopWindow>();
		public static DesktopWindow Foreground;
		public static int CursorX, CursorY;
		static int nextHandle = 0x10010;

		/// <summary>Empties the desktop.</summary>
		public static void Reset()
		{
			Windows.Clear();
			Foreground = null;
			CursorX = CursorY = 0;
			JavaElement.Reset();
		}

		/// <summary>Opens a window; with a parent, as its child window (an MDI client, or a window inside one).</summary>
		public static DesktopWindow AddWindow(string windowClass, string title, int left, int top, int width, int height, DesktopWindow parent = null, bool visible = true)
		{
			var window = new DesktopWindow { Handle = new IntPtr(nextHandle += 0x10), Class = windowClass, Title = title, Left = left, Top = top, Width = width, Height = height, Parent = parent, Visible = visible };
			window.Accessible = new Element(window, Element.RoleWindow, title, left, top, width, height);
			window.Accessible.Add(Element.RoleTitleBar, title, left, top, width, 20, title);
			window.Client = window.Accessible.Add(Element.RoleClient, title, left, top + 20, width, height - 20);
			if (parent == null)
				Windows.Add(window);
			else
				parent.Children.Add(window);
			return window;
		}

		/// <summary>Opens a Java window, whose frame context the Java bridge reaches through its handle.</summary>
		public static DesktopWindow AddJavaWindow(string title, int left, int top, int width, int height)
		{
			DesktopWindow window = AddWindow("SunAwtFrame", title, left, top, width, height);
			window.Java = new JavaElement(window, "frame", title, left, top, width, height);
			return window;
		}

		public static IEnumerable<DesktopWindow> All
		{
			get { return Windows.SelectMany(Descendants); }
		}

		static IEnumerable<DesktopWindow> Descendants(DesktopWindow window)
		{
			return new[] { window }.Concat(window.Children.SelectMany(Descendants));
		}

		public static DesktopWindow Find(IntPtr handle)
		{
			return All.FirstOrDefault(w => w.Handle == handle);
		}

		/// <summary>The innermost visible window at a screen point, the last opened on top.</summary>
		public static DesktopWindow WindowAt(int x, int y)
		{
			DesktopWindow found = Windows.LastOrDefault(w => w.Visible && w.Contains(x, y));
			while (found != null)
			{
				DesktopWindow inner = found.Children.SelectMany(Descendants).LastOrDefault(w => w.Visible && w.Contains(x, y));
				if (inner == null || inner == found)
					break;
				found = inner;
			}
			return found;
		}

		/// <summary>A left click: the object under the cursor, in the foreground window, does what a click does to it.</summary>
		public static void Click()
		{
			DesktopWindow window = WindowAt(CursorX, CursorY);
			if (window == null || window != Foreground)
				return;
			Element target = window.Accessible.HitTest(CursorX, CursorY);
			if (target != null)
				target.Click();
		}
	}
}

namespace mshtml
{
	/// <summary>Stand-in for the HTML element of Internet Explorer's MSHTML, which the desktop doesn't have: the engine only asks an object for it.</summary>
	public interface IHTMLElement
	{
	}
}
