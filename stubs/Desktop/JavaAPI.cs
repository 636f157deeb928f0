/*
 * Stand-in for the Windows desktop: the Java Access Bridge calls of the engine's Java side, served
 * by the stand-in's Java windows and their contexts.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using BelveNex.Stubs.Desktop;

namespace BelveNex.Accessibility.Java
{
	public class API
	{
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct AccessibleContextInfo
		{
			public string name, description, role, role_en_US, states, states_en_US;
			public int indexInParent, childrenCount, x, y, width, height;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct AccessibleTextInfo
		{
			public int charCount, caretIndex, indexAtPoint;
		}

		static readonly API api = new API();

		public static API GetApi()
		{
			return api;
		}

		/// <summary>Starts the bridge; the stand-in's virtual machine is always there.</summary>
		public void Windows_run()
		{
		}

		static JavaElement Find(int vmId, long context)
		{
			return vmId == JavaElement.VirtualMachine ? JavaElement.Find(context) : null;
		}

		public static bool isJavaWindow(IntPtr hwnd)
		{
			DesktopWindow window = Desktop.Find(hwnd);
			return window != null && window.Java != null;
		}

		public static bool getAccessibleContextFromHWND(IntPtr hwnd, out int vmId, out long context)
		{
			DesktopWindow window = Desktop.Find(hwnd);
			vmId = JavaElement.VirtualMachine;
			context = window == null || window.Java == null ? 0 : window.Java.Context;
			return context != 0;
		}

		public static bool getAccessibleContextInfo(int vmId, long context, out AccessibleContextInfo info)
		{
			info = new AccessibleContextInfo();
			JavaElement element = Find(vmId, context);
			if (element == null)
				return false;
			info.name = element.Name;
			info.role = info.role_en_US = element.Role;
			info.states = info.states_en_US = string.Join(",", element.States.OrderBy(s => s));
			info.indexInParent = element.IndexInParent;
			info.childrenCount = element.Children.Count;
			info.x = element.Left;
			info.y = element.Top;
			info.width = element.Width;
			info.height = element.Height;
			return true;
		}

		public static long getAccessibleChildFromContext(int vmId, long context, int index)
		{
			JavaElement element = Find(vmId, context);
			return element == null || index < 0 || index >= element.Children.Count ? 0 : element.Children[index].Context;
		}

		public static long getAccessibleParentFromContext(int vmId, long context)
		{
			JavaElement element = Find(vmId, context);
			return element == null || element.Parent == null ? 0 : element.Parent.Context;
		}

		public static long getParentWithRole(int vmId, long context, string role)
		{
			JavaElement element = Find(vmId, context);
			for (JavaElement parent = element == null ? null : element.Parent; parent != null; parent = parent.Parent)
				if (parent.Role == role)
					return parent.Context;
			return 0;
		}

		public static bool getAccessibleContextAt(int vmId, long parent, int x, int y, out long context)
		{
			JavaElement element = Find(vmId, parent);
			context = element == null ? 0 : element.At(x, y).Context;
			return context != 0;
		}

		/// <summary>Contexts stay valid in the stand-in; releasing one frees nothing.</summary>
		public static void releaseJavaObject(int vmId, long javaObject)
		{
		}

		public static int getAccessibleSelectionCountFromContext(int vmId, long context)
		{
			JavaElement element = Find(vmId, context);
			return element == null ? 0 : element.Selectable.Count(c => c.States.Contains("selected"));
		}

		public static long getAccessibleSelectionFromContext(int vmId, long context, int index)
		{
			JavaElement element = Find(vmId, context);
			JavaElement selected = element == null ? null : element.Selectable.Where(c => c.States.Contains("selected")).ElementAtOrDefault(index);
			return selected == null ? 0 : selected.Context;
		}

		public static bool isAccessibleChildSelectedFromContext(int vmId, long context, int index)
		{
			JavaElement element = Find(vmId, context);
			return element != null && index >= 0 && index < element.Selectable.Count && element.Selectable[index].States.Contains("selected");
		}

		public static void addAccessibleSelectionFromContext(int vmId, long context, int index)
		{
			JavaElement element = Find(vmId, context);
			if (element != null && index >= 0 && index < element.Selectable.Count)
				element.Selectable[index].States.Add("selected");
		}

		public static void removeAccessibleSelectionFromContext(int vmId, long context, int index)
		{
			JavaElement element = Find(vmId, context);
			if (element != null && index >= 0 && index < element.Selectable.Count)
				element.Selectable[index].States.Remove("selected");
		}

		/// <summary>A tree clears its whole selection, as the tree's own clearing does; other contexts their children's.</summary>
		public static void clearAccessibleSelectionFromContext(int vmId, long context)
		{
			JavaElement element = Find(vmId, context);
			if (element != null)
				foreach (JavaElement child in element.Role == "tree" ? Descendants(element) : element.Selectable)
					child.States.Remove("selected");
		}

		/// <summary>A tree's selected node, anywhere below it.</summary>
		public static long getActiveDescendent(int vmId, long context)
		{
			JavaElement element = Find(vmId, context);
			JavaElement active = element == null ? null : Descendants(element).FirstOrDefault(c => c.States.Contains("selected"));
			return active == null ? 0 : active.Context;
		}

		static System.Collections.Generic.IEnumerable<JavaElement> Descendants(JavaElement element)
		{
			return element.Children.SelectMany(c => new[] { c }.Concat(Descendants(c)));
		}

		/// <summary>The context's character count; caret and point are not kept.</summary>
		public static bool getAccessibleTextInfo(int vmId, long context, out AccessibleTextInfo info, int x, int y)
		{
			JavaElement element = Find(vmId, context);
			info = new AccessibleTextInfo();
			if (element == null || element.Text == null)
				return false;
			info.charCount = element.Text.Length;
			return true;
		}

		/// <summary>The characters from start to end, both included, cut to fit len with its terminator.</summary>
		public static bool getAccessibleTextRange(int vmId, long context, int start, int end, StringBuilder text, short len)
		{
			JavaElement element = Find(vmId, context);
			if (element == null || element.Text == null || start < 0 || end >= element.Text.Length || start > end)
				return false;
			text.Append(element.Text, start, Math.Min(end - start + 1, len - 1));
			return true;
		}

		public static bool setTextContents(int vmId, long context, string text)
		{
			JavaElement element = Find(vmId, context);
			if (element == null || !element.States.Contains("editable"))
				return false;
			element.Text = text;
			return true;
		}

		/// <summary>Does the named actions in turn; false at the first the context doesn't have.</summary>
		public static bool doAccessibleActions(int vmId, long context, string[] actions, out int failure)
		{
			JavaElement element = Find(vmId, context);
			for (failure = 0; failure < actions.Length; failure++)
				if (element == null || !element.Do(actions[failure]))
					return false;
			failure = -1;
			return true;
		}
	}
}
