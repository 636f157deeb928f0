/*
 * Stand-in for the Windows desktop: one accessible object of a window, as Active Accessibility
 * hands it out. Every object is its own IAccessible (child id 0 means the object itself), with a
 * name, value, role, state, screen location and children; a click or its default action does what
 * it does to a control of its role, and selection follows the SELFLAG rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelveNex.Stubs.Desktop
{
	public class Element : global::Accessibility.IAccessible
	{
		public const int RoleTitleBar = 1, RoleWindow = 9, RoleClient = 10, RoleMenuItem = 12, RoleLink = 30, RoleList = 33, RoleListItem = 34,
			RoleOutline = 35, RoleOutlineItem = 36, RolePageTab = 37, RolePageTabList = 60, RoleStaticText = 41, RoleText = 42, RolePushButton = 43,
			RoleCheckButton = 44, RoleRadioButton = 45, RoleComboBox = 46;
		public const int StateSelected = 0x2, StateFocused = 0x4, StateChecked = 0x10, StateReadOnly = 0x40, StateExpanded = 0x200,
			StateCollapsed = 0x400, StateInvisible = 0x8000, StateSelectable = 0x200000;
		public const int TakeFocus = 0x1, TakeSelection = 0x2, ExtendSelection = 0x4, AddSelection = 0x8, RemoveSelection = 0x10;

		public readonly DesktopWindow Window;
		public Element Parent;
		public readonly List<Element> Children = new List<Element>();
		public string Name, Value;
		public int Role, State;
		public int Left, Top, Width, Height;
		/// <summary>How many times the control was pressed or followed.</summary>
		public int Presses;

		public Element(DesktopWindow window, int role, string name, int left, int top, int width, int height, string value = null, int state = 0)
		{
			Window = window;
			Role = role;
			Name = name;
			Left = left;
			Top = top;
			Width = width;
			Height = height;
			Value = value;
			State = state;
		}

		/// <summary>Adds a child at screen coordinates.</summary>
		public Element Add(int role, string name, int left, int top, int width, int height, string value = null, int state = 0)
		{
			var child = new Element(Window, role, name, left, top, width, height, value, state) { Parent = this };
			Children.Add(child);
			return child;
		}

		/// <summary>The deepest visible object at a screen point, this one when none of its children is there.</summary>
		public Element HitTest(int x, int y)
		{
			if ((State & StateInvisible) != 0 || x < Left || x >= Left + Width || y < Top || y >= Top + Height)
				return null;
			return Children.Select(c => c.HitTest(x, y)).LastOrDefault(c => c != null) ?? this;
		}

		/// <summary>What a left click does to a control of this role.</summary>
		public void Click()
		{
			switch (Role)
			{
				case RoleCheckButton:
					State ^= StateChecked;
					break;
				case RoleRadioButton:
					foreach (Element sibling in Parent.Children.Where(c => c.Role == RoleRadioButton))
						sibling.State &= ~StateChecked;
					State |= StateChecked;
					break;
				case RoleListItem:
				case RolePageTab:
				case RoleOutlineItem:
					accSelect(TakeSelection, 0);
					break;
				default:
					Presses++;
					break;
			}
		}

		static bool IsSelf(object childId)
		{
			return !(childId is int) || (int)childId == 0;
		}

		Element Self(object childId)
		{
			if (IsSelf(childId))
				return this;
			int index = (int)childId - 1;
			if (index < 0 || index >= Children.Count)
				throw new ArgumentOutOfRangeException("childID");
			return Children[index];
		}

		public object accParent { get { return Parent; } }
		public int accChildCount { get { return Children.Count; } }
		public object get_accChild(object childID) { return Self(childID); }
		public string get_accName(object childID) { return Self(childID).Name; }
		public void set_accName(object childID, string newName) { Self(childID).Name = newName; }
		public string get_accDescription(object childID) { return null; }
		public object get_accRole(object childID) { return Self(childID).Role; }
		public object get_accState(object childID) { return Self(childID).State; }
		public string get_accHelp(object childID) { return null; }
		public int get_accHelpTopic(out string pszHelpFile, object childID) { pszHelpFile = null; return 0; }
		public string get_accKeyboardShortcut(object childID) { return null; }
		public object accFocus { get { return Children.FirstOrDefault(c => (c.State & StateFocused) != 0); } }
		public object accSelection { get { return Children.FirstOrDefault(c => (c.State & StateSelected) != 0); } }
		public object accNavigate(int navDir, object childID) { return null; }
		public object accHitTest(int xLeft, int yTop) { return HitTest(xLeft, yTop); }

		/// <summary>A combo box's value is its selected item; any other object's is its own.</summary>
		public string get_accValue(object childID)
		{
			Element self = Self(childID);
			if (self.Role == RoleComboBox)
				return self.Items().Where(i => (i.State & StateSelected) != 0).Select(i => i.Name).FirstOrDefault() ?? self.Value;
			return self.Value;
		}

		/// <summary>Only editable text takes a value.</summary>
		public void set_accValue(object childID, string newValue)
		{
			Element self = Self(childID);
			if (self.Role != RoleText || (self.State & StateReadOnly) != 0)
				throw new System.Runtime.InteropServices.COMException("The object takes no value.", unchecked((int)0x80020003));
			self.Value = newValue;
		}

		IEnumerable<Element> Items()
		{
			return Children.SelectMany(c => c.Role == RoleListItem ? new[] { c } : c.Items());
		}

		public string get_accDefaultAction(object childID)
		{
			switch (Self(childID).Role)
			{
				case RoleOutlineItem: return (Self(childID).State & StateExpanded) != 0 ? "Collapse" : "Expand";
				case RoleLink: return "Jump";
				case RoleCheckButton: return "Check";
				default: return "Press";
			}
		}

		/// <summary>An outline item expands or collapses; anything else acts as clicked.</summary>
		public void accDoDefaultAction(object childID)
		{
			Element self = Self(childID);
			if (self.Role == RoleOutlineItem)
			{
				bool expanded = (self.State & StateExpanded) != 0;
				self.State = (self.State & ~(StateExpanded | StateCollapsed)) | (expanded ? StateCollapsed : StateExpanded);
			}
			else
			{
				self.Click();
			}
		}

		public void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object childID)
		{
			Element self = Self(childID);
			pxLeft = self.Left;
			pyTop = self.Top;
			pcxWidth = self.Width;
			pcyHeight = self.Height;
		}

		/// <summary>
		/// Selects as the flags say; taking the selection clears it from the other items of the
		/// same list, combo box or tree.
		/// </summary>
		public void accSelect(int flagsSelect, object childID)
		{
			Element self = Self(childID);
			if ((flagsSelect & TakeSelection) != 0)
			{
				Element container = self.Parent;
				while (container.Parent != null && container.Role != RoleComboBox && container.Role != RoleOutline && container.Role != RoleList && container.Role != RolePageTabList)
					container = container.Parent;
				foreach (Element other in container.Descendants())
					other.State &= ~StateSelected;
				self.State |= StateSelected;
			}
			if ((flagsSelect & AddSelection) != 0)
				self.State |= StateSelected;
			if ((flagsSelect & RemoveSelection) != 0)
				self.State &= ~StateSelected;
			if ((flagsSelect & TakeFocus) != 0)
				self.State |= StateFocused;
		}

		IEnumerable<Element> Descendants()
		{
			return Children.SelectMany(c => new[] { c }.Concat(c.Descendants()));
		}
	}
}
