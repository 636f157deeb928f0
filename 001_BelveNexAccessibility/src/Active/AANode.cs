using System;
using System.Collections.Generic;
using System.Linq;
#if!DEV
#endif
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    /// <summary>
    /// Base class for Microsoft Active Accessibility objects
    /// </summary>
    /// <remarks>
    /// MSAA objects use the COM IAccessible interface.
    /// Not all elements have their own IAccessible object.
    /// </remarks>
    internal partial class AANode : INode
    {
        #region Property Names

        /// <summary>
        /// Toolkit Name
        /// </summary>
        private const string Toolkit = "WindowsAccessibility";

        /// <summary>
        /// Toolkit property name
        /// </summary>
        private const string ToolkitProperty = "Toolkit";

        /// <summary>
        /// Name property name
        /// </summary>
        private const string NameProperty = "Name";

        /// <summary>
        /// Type property name
        /// </summary>
        private const string TypeProperty = "Type";

        /// <summary>
        /// Value property name
        /// </summary>
        private const string ValueProperty = "Value";

        /// <summary>
        /// Class property name
        /// </summary>
        private const string ClassProperty = "Class";

        /// <summary>
        /// X position property name
        /// </summary>
        private const string XPosProperty = "X";

        /// <summary>
        /// Y position property name
        /// </summary>
        private const string YPosProperty = "Y";

        #endregion Property Names

        private global::Accessibility.IAccessible _iacc;
        private int _childId;
        private IWindow _window;

        /// <summary>
        /// Constructor
        /// </summary>
        private AANode()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected AANode(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
        {
            Window = window;
            IAcc = iacc;
            ChildId = childId;
        }

        internal global::Accessibility.IAccessible IAcc
        {
            get { return _iacc; }
            set { _iacc = value; }
        }

        internal int ChildId
        {
            get { return _childId; }
            set { _childId = value; }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get
            {
                try
                {
                    return IAcc.get_accName(ChildId);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return null;
                }
                catch (COMException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Get property value
        /// </summary>
        protected string GetValue(int childId)
        {
            try
            {
                return IAcc.get_accValue(ChildId);
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
            catch (COMException)
            {
                return null;
            }
        }

        /// <summary>
        /// Value
        /// </summary>
        public string Value
        {
            get
            {
                return GetValue(ChildId);
            }
            set
            {
                IAcc.set_accValue(ChildId, value);
            }
        }

        /// <summary>
        /// Gets an accessible object from a window handle
        /// </summary>
        /// <param name="handle">Window Handle</param>
        /// <returns>Accessible Object</returns>
        protected global::Accessibility.IAccessible GetAccessibleObjectFromHandle(IntPtr handle)
        {
            object iacc = null;
            if (API.AccessibleObjectFromWindow(handle, API.OBJID.CLIENT, ref API.IID_IAccessible, ref iacc) == 0)
                return (global::Accessibility.IAccessible)iacc;
            else
                return null;
        }

        /// <summary>
        /// Returns the window handle of this object
        /// </summary>
        public IntPtr ObjectHandle
        {
            get
            {
                IntPtr hWnd = IntPtr.Zero;
                if (API.WindowFromAccessibleObject(IAcc, ref hWnd) != 0)
                {
                    return IntPtr.Zero;
                }
                else
                {
                    return hWnd;
                }
            }
        }

        /// <summary>
        /// Returns the WINDOWS class name of this object
        /// </summary>
        public string ObjectClass
        {
            get
            {
                IntPtr hWnd = ObjectHandle;
                return hWnd == IntPtr.Zero ? null : WinAPI.GetWindowClass(hWnd);
            }
        }

        /// <summary>
        /// The role of this accessibility object
        /// </summary>
        public LegacyRole Role
        {
            get
            {
                return (LegacyRole)IAcc.get_accRole(ChildId);
            }
        }

        /// <summary>
        /// Returns the state of this accessibility object
        /// </summary>
        public LegacyState State
        {
            get
            {
                return (LegacyState)IAcc.get_accState(ChildId);
            }
        }

        /// <summary>
        /// Gets the DOM element of this object
        /// </summary>
        protected mshtml.IHTMLElement GetHtmlElement()
        {
            API.IServiceProvider sp = (API.IServiceProvider)this.IAcc;
            object ret;
            mshtml.IHTMLElement el = null;
            try
            {
                if (sp.QueryService(ref API.IID_IHTMLElement, ref API.IID_IHTMLElement, out ret) >= 0)
                {
                    el = ret as mshtml.IHTMLElement;
                }
            }
            catch
            {
                el = null;
            }

            return el;
        }

        /// <summary>
        /// Moves the cursor directly over the displayed item, applies focus
        /// to the current window and clicks the left mouse button
        /// </summary>
        protected void FauxPress()
        {
            BoundingRect bounds = BoundingRectangle;

            // Move the mouse to the center of the item
            WinAPI.SetCursorPos(bounds.CenterX, bounds.CenterY);

            // Set window focus (may not be required
            WinAPI.SetForegroundWindow(this.Window.Handle);

            // Give the app a chance to settle.
            Thread.Sleep(250);

            // Click the button            
            WinAPI.SimulateMouseEvent(WinAPI.MOUSEEVENTF_LEFTDOWN, 0, 0);
            WinAPI.SimulateMouseEvent(WinAPI.MOUSEEVENTF_LEFTUP, 0, 0);
        }

        /// <summary>
        /// Executes the default action for this object
        /// </summary>
        public void DoDefaultAction()
        {
            IAcc.accDoDefaultAction(ChildId);
        }

        /// <summary>
        /// Gets the name of the role of this accessibility object
        /// </summary>
        public string GetRoleName()
        {
            return GetRoleName(Role);
        }

        /// <summary>
        /// Gets the name of the given accessibility role
        /// </summary>
        protected static string GetRoleName(LegacyRole role)
        {
            StringBuilder sb = new StringBuilder(1000);
            if (API.GetRoleText((uint)role, sb, 1000) >= 0)
            {
                return sb.ToString();
            }
            return null;
        }


        #region Legacy Role Mapping

        /// <summary>
        /// Container for role enum/AM-role pairs
        /// </summary>
        private class RoleMapPair
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public RoleMapPair(LegacyRole role, string label)
            {
                Role = role;
                Label = label;
            }

            public string Label { get; private set; }
            public LegacyRole Role { get; private set; }
        }

        /// <summary>
        /// Mapping of MSAA roles names to roles codes
        /// </summary>
        private static RoleMapPair[] RoleMaps = {
          new RoleMapPair(LegacyRole.SYSTEM_TITLEBAR, "TitleBar"),
          new RoleMapPair(LegacyRole.SYSTEM_MENUBAR, "MenuBar"),
          new RoleMapPair(LegacyRole.SYSTEM_SCROLLBAR, "ScrollBar"),
          new RoleMapPair(LegacyRole.SYSTEM_GRIP, "SpecialMousePointer"),
          new RoleMapPair(LegacyRole.SYSTEM_SOUND, "SystemSound"),
          new RoleMapPair(LegacyRole.SYSTEM_CURSOR, "SystemMousePointer"),
          new RoleMapPair(LegacyRole.SYSTEM_CARET, "SystemCaret"),
          new RoleMapPair(LegacyRole.SYSTEM_ALERT, "Alert"),
          new RoleMapPair(LegacyRole.SYSTEM_WINDOW, "WindowFrame"),
          new RoleMapPair(LegacyRole.SYSTEM_CLIENT, "ClientArea"),
          new RoleMapPair(LegacyRole.SYSTEM_MENUPOPUP, "Menu"),
          new RoleMapPair(LegacyRole.SYSTEM_MENUITEM, "MenuItem"),
          new RoleMapPair(LegacyRole.SYSTEM_TOOLTIP, "ToolTip"),
          new RoleMapPair(LegacyRole.SYSTEM_APPLICATION, "MainWindow"),
          new RoleMapPair(LegacyRole.SYSTEM_DOCUMENT, "DocumentWindow"),
          new RoleMapPair(LegacyRole.SYSTEM_PANE, "Pane"),
          new RoleMapPair(LegacyRole.SYSTEM_CHART, "DataGraphicalImage"),
          new RoleMapPair(LegacyRole.SYSTEM_DIALOG, "DialogBox"),
          new RoleMapPair(LegacyRole.SYSTEM_BORDER, "WindowBorder"),
          new RoleMapPair(LegacyRole.SYSTEM_GROUPING, "GroupObject"),
          new RoleMapPair(LegacyRole.SYSTEM_SEPARATOR, "Divider"),
          new RoleMapPair(LegacyRole.SYSTEM_TOOLBAR, "ToolBar"),
          new RoleMapPair(LegacyRole.SYSTEM_STATUSBAR, "StatusBar"),
          new RoleMapPair(LegacyRole.SYSTEM_TABLE, "Table"),
          new RoleMapPair(LegacyRole.SYSTEM_COLUMNHEADER, "ColumnHeader"),
          new RoleMapPair(LegacyRole.SYSTEM_ROWHEADER, "RowHeader"),
          new RoleMapPair(LegacyRole.SYSTEM_COLUMN, "ColumnOfCells"),
          new RoleMapPair(LegacyRole.SYSTEM_ROW, "Row"),
          new RoleMapPair(LegacyRole.SYSTEM_CELL, "CellWithinATable"),
          new RoleMapPair(LegacyRole.SYSTEM_LINK, "Link"),
          new RoleMapPair(LegacyRole.SYSTEM_HELPBALLOON, "HelpBalloon"),
          new RoleMapPair(LegacyRole.SYSTEM_CHARACTER, "GraphicObject"),
          new RoleMapPair(LegacyRole.SYSTEM_LIST, "List"),
          new RoleMapPair(LegacyRole.SYSTEM_LISTITEM, "ListItem"),
          new RoleMapPair(LegacyRole.SYSTEM_OUTLINE, "TreeStructure"),
          new RoleMapPair(LegacyRole.SYSTEM_OUTLINEITEM, "OutlineItem"),
          new RoleMapPair(LegacyRole.SYSTEM_PAGETAB, "PageTab"),
          new RoleMapPair(LegacyRole.SYSTEM_PROPERTYPAGE, "PropertySheet"),
          new RoleMapPair(LegacyRole.SYSTEM_INDICATOR, "Indicator"),
          new RoleMapPair(LegacyRole.SYSTEM_GRAPHIC, "Picture"),
          new RoleMapPair(LegacyRole.SYSTEM_STATICTEXT, "ReadOnlyText"),
          new RoleMapPair(LegacyRole.SYSTEM_TEXT, "SelectableText"),
          new RoleMapPair(LegacyRole.SYSTEM_PUSHBUTTON, "PushButton"),
          new RoleMapPair(LegacyRole.SYSTEM_CHECKBUTTON, "CheckBox"),
          new RoleMapPair(LegacyRole.SYSTEM_RADIOBUTTON, "RadioButton"),
          new RoleMapPair(LegacyRole.SYSTEM_COMBOBOX, "ComboBox"),
          new RoleMapPair(LegacyRole.SYSTEM_DROPLIST, "DropDownListBox"),
          new RoleMapPair(LegacyRole.SYSTEM_PROGRESSBAR, "ProgressBar"),
          new RoleMapPair(LegacyRole.SYSTEM_DIAL, "Dial"),
          new RoleMapPair(LegacyRole.SYSTEM_HOTKEYFIELD, "HotKeyField"),
          new RoleMapPair(LegacyRole.SYSTEM_SLIDER, "Slider"),
          new RoleMapPair(LegacyRole.SYSTEM_SPINBUTTON, "SpinBox"),
          new RoleMapPair(LegacyRole.SYSTEM_DIAGRAM, "DiagramData"),
          new RoleMapPair(LegacyRole.SYSTEM_ANIMATION, "AnimationControl"),
          new RoleMapPair(LegacyRole.SYSTEM_EQUATION, "MathematicalEquation"),
          new RoleMapPair(LegacyRole.SYSTEM_BUTTONDROPDOWN, "DropDownListButton"),
          new RoleMapPair(LegacyRole.SYSTEM_BUTTONMENU, "DropDownMenuButton"),
          new RoleMapPair(LegacyRole.SYSTEM_BUTTONDROPDOWNGRID, "DropDownGridButton"),
          new RoleMapPair(LegacyRole.SYSTEM_WHITESPACE, "BlankSpace"),
          new RoleMapPair(LegacyRole.SYSTEM_PAGETABLIST, "PageTabList"),
          new RoleMapPair(LegacyRole.SYSTEM_CLOCK, "Clock"),
          new RoleMapPair(LegacyRole.SYSTEM_SPLITBUTTON, "SplitButton"),
          new RoleMapPair(LegacyRole.SYSTEM_IPADDRESS, "IpAddress"),
          new RoleMapPair(LegacyRole.SYSTEM_OUTLINEBUTTON, "OutlineButton"),
        };

        /// <summary>
        /// Gets the legacy role label for the given role
        /// </summary>
        protected static string GetLegacyRoleLabel(LegacyRole role)
        {
            RoleMapPair pair =
                RoleMaps.FirstOrDefault(rm => rm.Role == role);

            return pair != null ? pair.Label : null;
        }

        /// <summary>
        /// Gets the legacy role for the given label
        /// </summary>
        protected static LegacyRole GetLegacyRole(string label)
        {
            RoleMapPair pair =
                RoleMaps.FirstOrDefault(rm => string.Equals(rm.Label, label));

            return (LegacyRole)(pair != null ? (int)pair.Role : -1);
        }

        #endregion Legacy Role Mapping

        #region INode Implementation

        public virtual string Description
        {
            get { return R.Generic; }
        }

        public virtual IWindow Window
        {
            get { return _window; }
            private set { _window = value; }
        }

        public virtual INode Parent
        {
            get
            {
                return AANode.Create((AAWindow)Window,
                    ChildId == API.CHILDID_SELF ? (global::Accessibility.IAccessible)IAcc.accParent : IAcc);
            }
        }

        /// <summary>
        /// Tests if this objects matches all the rules
        /// </summary>
        /// <param name="rules">List of rules</param>
        /// <returns>Returns true if this object matches all the rules in
        /// the list, false otherwise</returns>
        public virtual bool Matches(IEnumerable<PropertyMatchRule> rules)
        {
            bool seenRule = false;

            BoundingRect bounds = null;
            BoundingRect windowBounds = BoundingRectangle;
            if (windowBounds != null)
            {
                // Get relative bounds
                bounds = Engine.ToClientCoordinates(Window.Handle,
                    windowBounds.Left, windowBounds.Top,
                    windowBounds.Right, windowBounds.Bottom);
            }

            foreach (PropertyMatchRule rule in rules)
            {
                seenRule = true;

                switch (rule.Name)
                {
                    case ToolkitProperty:
                        if (!rule.IsMatch(Toolkit))
                            return false;
                        break;

                    case TypeProperty:
                        if (!rule.IsMatch(GetLegacyRoleLabel(Role)))
                            return false;
                        break;

                    case ClassProperty:
                        if (!rule.IsMatch(ObjectClass))
                            return false;
                        break;

                    case NameProperty:
                        if (!rule.IsMatch(Name))
                            return false;
                        break;

                    case ValueProperty:
                        if (!rule.IsMatch(Value))
                            return false;
                        break;

                    case XPosProperty:
                        if (bounds == null || !rule.IsMatch(bounds.Left.ToString()))
                            return false;
                        break;

                    case YPosProperty:
                        if (bounds == null || !rule.IsMatch(bounds.Top.ToString()))
                            return false;
                        break;

                    default:
                        return false;
                }
            }

            return seenRule;
        }

        private static void Find(AANode node, IList<INode> matchList,
            IEnumerable<PropertyMatchRule> rules, SearchDelegate searchDelegate,
            bool matchHidden)
        {
            if (searchDelegate != null && !searchDelegate(node))
                throw new AbortSearchException();
            if (node.Matches(rules))
                matchList.Add(node);

            if (node.IsVisible || matchHidden)
            {
                foreach (AANode child in node.Children)
                {
                    Find(child, matchList, rules, searchDelegate, matchHidden);
                }
            }
        }

        public IEnumerable<INode> Find(IEnumerable<PropertyMatchRule> rules,
            SearchDelegate searchDelegate)
        {
            return Find(rules, searchDelegate, true);
        }

        public IEnumerable<INode> Find(IEnumerable<PropertyMatchRule> rules,
            SearchDelegate searchDelegate, bool matchHidden)
        {
            List<INode> matchList = new List<INode>();
            try
            {
                Find(this, matchList, rules, searchDelegate, matchHidden);
            }
            catch (AbortSearchException) { }

            return matchList;
        }

        /// <summary>
        /// Provides an enumerable that can be used to iterate through the
        /// children of this object
        /// </summary>
        public virtual IEnumerable<INode> Children
        {
            get
            {
                return new AANodeEnumerable((AAWindow)Window, IAcc, ChildId);
            }
        }

        public bool IsVisible
        {
            get
            {
                return ((State & LegacyState.SYSTEM_INVISIBLE) == 0);
            }
        }

        /// <summary>
        /// The bounding rectangle of this node should be within the bounding
        /// rectangle of the window
        /// </summary>
        public virtual BoundingRect BoundingRectangle
        {
            get
            {
                int l, t, w, h;
                try
                {
                    IAcc.accLocation(out l, out t, out w, out h, ChildId);
                }
                catch (COMException)
                {
                    return null;
                }

                return new BoundingRect(l, t, l + w, t + h);
            }
        }

        public IEnumerable<AccessibleProperty> Properties
        {
            get 
            {
                List<AccessibleProperty> props = new List<AccessibleProperty> ();
                props.Add(new AccessibleProperty(ToolkitProperty,
                    Toolkit, true));
                props.Add(new AccessibleProperty(TypeProperty,
                    GetLegacyRoleLabel(Role), true));
                props.Add(new AccessibleProperty(ClassProperty,
                    ObjectClass, !String.IsNullOrEmpty(ObjectClass)));
                props.Add(new AccessibleProperty(NameProperty,
                    Name, !String.IsNullOrEmpty(Name)));
                props.Add(new AccessibleProperty(ValueProperty,
                    Value, !String.IsNullOrEmpty(Value)));

                var bounds = BoundingRectangle;
                if (bounds != null)
                {
                    var rect = Engine.ToClientCoordinates(Window.Handle,
                        bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);

                    props.Add(new AccessibleProperty(XPosProperty,
                        rect.Left.ToString(), false));
                    props.Add(new AccessibleProperty(YPosProperty,
                        rect.Top.ToString(), false));
                }

                return props;
            }
        }

        public void Dispose()
        {
        }

        #endregion INode Implementation

        /// <summary>
        /// Enumerable object that can be used to iterate over the children
        /// of an AANode
        /// </summary>
        public class AANodeEnumerable : IEnumerable<AANode>
        {
            private AAWindow _window;
            private global::Accessibility.IAccessible _iacc;

            public AANodeEnumerable(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            {
                Window = window;
                IAcc = (childId == API.CHILDID_SELF) ? iacc : null;
            }

            private AAWindow Window
            {
                get { return _window; }
                set { _window = value; }
            }

            private global::Accessibility.IAccessible IAcc
            {
                get { return _iacc; }
                set { _iacc = value; }
            }

            public IEnumerator<AANode> GetEnumerator()
            {
                if (IAcc != null)
                {
                    int childCount = IAcc.accChildCount;
                    object[] childList = new object[childCount];

                    int numObtained;
                    uint r = API.AccessibleChildren(IAcc, 0, childCount, childList, out numObtained);
                    if (r != API.S_OK && r != API.S_FALSE)
                    {
                        throw new AccessibilityException("Error getting list of children");
                    }

                    for (int i = 0; i < numObtained; ++i)
                    {
                        object child = childList[i];
                        
                        if (child is int)
                        {
                            yield return AANode.Create(Window, IAcc, (int)child);
                        }
                        else if (child is global::Accessibility.IAccessible)
                        {
                            yield return AANode.Create(Window, (global::Accessibility.IAccessible)child);
                        }
                    }
                }
            }

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion
        }
        public override string ToString()
        {
            return String.Format("{0} ({1})", Description, this.GetRoleName() );
        }
    }
}
