/*
 * Stand-in for the Windows desktop's Java side: one accessible context of a Java window, as the
 * Java Access Bridge hands it out by number, with its role, states, text, screen location,
 * children, the selection among its children and its actions. Contexts live in one virtual
 * machine.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelveNex.Stubs.Desktop
{
	public class JavaElement
	{
		public const int VirtualMachine = 1;
		static readonly Dictionary<long, JavaElement> contexts = new Dictionary<long, JavaElement>();
		static long nextContext = 1000;

		public readonly long Context;
		public readonly DesktopWindow Window;
		public JavaElement Parent;
		public readonly List<JavaElement> Children = new List<JavaElement>();
		public string Name, Role, Text;
		public readonly HashSet<string> States = new HashSet<string> { "enabled", "visible", "showing" };
		public int Left, Top, Width, Height;
		/// <summary>How many times the control was clicked.</summary>
		public int Clicks;

		public JavaElement(DesktopWindow window, string role, string name, int left, int top, int width, int height)
		{
			Window = window;
			Role = role;
			Name = name;
			Left = left;
			Top = top;
			Width = width;
			Height = height;
			Context = ++nextContext;
			contexts[Context] = this;
		}

		internal static void Reset()
		{
			contexts.Clear();
		}

		public static JavaElement Find(long context)
		{
			JavaElement found;
			return contexts.TryGetValue(context, out found) ? found : null;
		}

		/// <summary>Adds a child at coordinates relative to this context.</summary>
		public JavaElement Add(string role, string name, int x, int y, int width, int height, params string[] states)
		{
			var child = new JavaElement(Window, role, name, Left + x, Top + y, width, height) { Parent = this };
			child.States.UnionWith(states);
			Children.Add(child);
			return child;
		}

		public int IndexInParent
		{
			get { return Parent == null ? -1 : Parent.Children.IndexOf(this); }
		}

		/// <summary>The children selection is about: a combo box selects among its list's items.</summary>
		public List<JavaElement> Selectable
		{
			get
			{
				JavaElement list = Role == "combo box" ? Children.FirstOrDefault(c => c.Role == "list") : null;
				return (list ?? this).Children;
			}
		}

		/// <summary>The innermost showing context at a screen point, this one when no child is there.</summary>
		public JavaElement At(int x, int y)
		{
			JavaElement child = Children.LastOrDefault(c => c.States.Contains("showing") && x >= c.Left && x < c.Left + c.Width && y >= c.Top && y < c.Top + c.Height);
			return child == null ? this : child.At(x, y);
		}

		/// <summary>The actions a context of this role has.</summary>
		public IEnumerable<string> Actions
		{
			get
			{
				if (Role == "push button" || Role == "check box" || Role == "radio button")
					yield return "click";
				if (States.Contains("expandable"))
					yield return "toggle expand";
			}
		}

		public bool Do(string action)
		{
			if (!Actions.Contains(action))
				return false;
			if (action == "toggle expand")
			{
				bool collapsed = States.Remove("collapsed");
				if (collapsed) States.Add("expanded"); else { States.Remove("expanded"); States.Add("collapsed"); }
				return true;
			}
			Clicks++;
			if (Role == "check box" && !States.Remove("checked"))
				States.Add("checked");
			if (Role == "radio button")
			{
				foreach (JavaElement sibling in Parent.Children.Where(c => c.Role == "radio button"))
					sibling.States.Remove("checked");
				States.Add("checked");
			}
			return true;
		}
	}
}
