/*
 * Stand-in for the Windows desktop: the oleacc calls of the engine's Active Accessibility side,
 * served by the stand-in's windows and their accessible objects, with the role, state and object
 * numbers the engine reads.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using BelveNex.Stubs.Desktop;

namespace BelveNex.Accessibility.Active
{
	public static class API
	{
		public const int CHILDID_SELF = 0;
		public const uint S_OK = 0;
		public const uint S_FALSE = 1;

		public static Guid IID_IAccessible = new Guid("618736E0-3C3D-11CF-810C-00AA00389B71");
		public static Guid IID_IHTMLElement = new Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B");

		public enum OBJID : uint { WINDOW = 0x00000000, CLIENT = 0xFFFFFFFC }

		public enum ROLE
		{
			SYSTEM_TITLEBAR = 1, SYSTEM_MENUBAR, SYSTEM_SCROLLBAR, SYSTEM_GRIP, SYSTEM_SOUND, SYSTEM_CURSOR, SYSTEM_CARET, SYSTEM_ALERT,
			SYSTEM_WINDOW, SYSTEM_CLIENT, SYSTEM_MENUPOPUP, SYSTEM_MENUITEM, SYSTEM_TOOLTIP, SYSTEM_APPLICATION, SYSTEM_DOCUMENT, SYSTEM_PANE,
			SYSTEM_CHART, SYSTEM_DIALOG, SYSTEM_BORDER, SYSTEM_GROUPING, SYSTEM_SEPARATOR, SYSTEM_TOOLBAR, SYSTEM_STATUSBAR, SYSTEM_TABLE,
			SYSTEM_COLUMNHEADER, SYSTEM_ROWHEADER, SYSTEM_COLUMN, SYSTEM_ROW, SYSTEM_CELL, SYSTEM_LINK, SYSTEM_HELPBALLOON, SYSTEM_CHARACTER,
			SYSTEM_LIST, SYSTEM_LISTITEM, SYSTEM_OUTLINE, SYSTEM_OUTLINEITEM, SYSTEM_PAGETAB, SYSTEM_PROPERTYPAGE, SYSTEM_INDICATOR, SYSTEM_GRAPHIC,
			SYSTEM_STATICTEXT, SYSTEM_TEXT, SYSTEM_PUSHBUTTON, SYSTEM_CHECKBUTTON, SYSTEM_RADIOBUTTON, SYSTEM_COMBOBOX, SYSTEM_DROPLIST,
			SYSTEM_PROGRESSBAR, SYSTEM_DIAL, SYSTEM_HOTKEYFIELD, SYSTEM_SLIDER, SYSTEM_SPINBUTTON, SYSTEM_DIAGRAM, SYSTEM_ANIMATION,
			SYSTEM_EQUATION, SYSTEM_BUTTONDROPDOWN, SYSTEM_BUTTONMENU, SYSTEM_BUTTONDROPDOWNGRID, SYSTEM_WHITESPACE, SYSTEM_PAGETABLIST,
			SYSTEM_CLOCK, SYSTEM_SPLITBUTTON, SYSTEM_IPADDRESS, SYSTEM_OUTLINEBUTTON
		}

		[Flags]
		public enum STATE
		{
			SYSTEM_NORMAL = 0, SYSTEM_UNAVAILABLE = 0x1, SYSTEM_SELECTED = 0x2, SYSTEM_FOCUSED = 0x4, SYSTEM_PRESSED = 0x8, SYSTEM_CHECKED = 0x10,
			SYSTEM_READONLY = 0x40, SYSTEM_EXPANDED = 0x200, SYSTEM_COLLAPSED = 0x400, SYSTEM_INVISIBLE = 0x8000, SYSTEM_SELECTABLE = 0x200000
		}

		[Flags]
		public enum SELFLAG
		{
			NONE = 0, TAKEFOCUS = 0x1, TAKESELECTION = 0x2, EXTENDSELECTION = 0x4, ADDSELECTION = 0x8, REMOVESELECTION = 0x10
		}

		[ComImport, Guid("6D5140C1-7436-11CE-8034-00AA006009FA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IServiceProvider
		{
			[PreserveSig]
			int QueryService(ref Guid guidService, ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppvObject);
		}

		/// <summary>The window's own object, or its client area.</summary>
		public static int AccessibleObjectFromWindow(IntPtr hwnd, OBJID id, ref Guid iid, ref object accessible)
		{
			DesktopWindow window = Desktop.Find(hwnd);
			if (window == null)
				return unchecked((int)0x80070057);
			accessible = id == OBJID.CLIENT ? window.Client : window.Accessible;
			return 0;
		}

		/// <summary>The object at a screen point, as itself (child 0); a nonzero result when there is none.</summary>
		public static IntPtr AccessibleObjectFromPoint(WinApi.WinAPI.POINT point, out global::Accessibility.IAccessible accessible, out object child)
		{
			DesktopWindow window = Desktop.WindowAt(point.X, point.Y);
			accessible = window == null ? null : window.Accessible.HitTest(point.X, point.Y);
			child = CHILDID_SELF;
			return accessible == null ? new IntPtr(1) : IntPtr.Zero;
		}

		public static int WindowFromAccessibleObject(global::Accessibility.IAccessible accessible, ref IntPtr hwnd)
		{
			Element element = accessible as Element;
			if (element == null)
				return unchecked((int)0x80070057);
			hwnd = element.Window.Handle;
			return 0;
		}

		public static uint AccessibleChildren(global::Accessibility.IAccessible container, int start, int count, object[] children, out int obtained)
		{
			Element element = container as Element;
			obtained = 0;
			if (element == null)
				return 0x80070057;
			foreach (Element child in element.Children.Skip(start).Take(count))
				children[obtained++] = child;
			return obtained < count ? S_FALSE : S_OK;
		}

		/// <summary>The role's name in words, as "push button".</summary>
		public static uint GetRoleText(uint role, StringBuilder text, uint length)
		{
			text.Clear();
			text.Append(Enum.IsDefined(typeof(ROLE), (int)role) ? ((ROLE)role).ToString().Substring(7).ToLowerInvariant() : "unknown object");
			return (uint)text.Length;
		}
	}
}
