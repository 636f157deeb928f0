using System;
using System.Collections.Generic;
using System.Linq;
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility.Java
{
    /// <summary>
    /// Base class for the elements of a Java window, reached through the Java Access Bridge by
    /// their virtual machine and accessible context
    /// </summary>
    internal class JANode : INode
    {
        #region Property Names

        private const string Toolkit = "Java";
        private const string ToolkitProperty = "Toolkit";
        private const string NameProperty = "Name";
        private const string TypeProperty = "Type";
        private const string XPosProperty = "X";
        private const string YPosProperty = "Y";

        #endregion Property Names

        /// <summary>
        /// The context number of no element
        /// </summary>
        protected const long NullNode = 0;

        protected const string RoleLabel = "label";
        protected const string RoleListView = "list";
        protected const string RoleComboBox = "combo box";
        protected const string RoleTreeView = "tree";

        private readonly JAWindow _window;

        protected JANode(JAWindow window, int vmId, long context)
        {
            _window = window;
            VmId = vmId;
            Context = context;
        }

        public int VmId { get; private set; }

        public long Context { get; private set; }

        /// <summary>
        /// The element's context information, read anew each time, as its states change
        /// </summary>
        public API.AccessibleContextInfo Info
        {
            get { return GetContextInfo(VmId, Context); }
        }

        public static API.AccessibleContextInfo GetContextInfo(int vmId, long context)
        {
            API.AccessibleContextInfo info;
            if (!API.getAccessibleContextInfo(vmId, context, out info)) throw new AccessibilityException("Error getting accessible context information");
            return info;
        }

        protected bool HasState(string state)
        {
            return HasState(Info, state);
        }

        protected static bool HasState(API.AccessibleContextInfo info, string state)
        {
            return (info.states_en_US ?? string.Empty).Split(',').Any(s => string.Equals(s.Trim(), state, StringComparison.OrdinalIgnoreCase));
        }

        protected void DoAction(string action)
        {
            int failure;
            if (!API.doAccessibleActions(VmId, Context, new[] { action }, out failure)) throw new AccessibilityException("Error performing action " + action);
        }

        /// <summary>
        /// Wraps a context in the class of its role
        /// </summary>
        public static JANode Create(JAWindow window, int vmId, long context)
        {
            if (context == NullNode) return null;

            switch (GetContextInfo(vmId, context).role_en_US)
            {
                case "push button": return new JAButton(window, vmId, context);
                case "check box": return new JACheckBox(window, vmId, context);
                case "radio button": return new JARadioButton(window, vmId, context);
                case "combo box": return new JAComboBox(window, vmId, context);
                case "text":
                case "password text": return new JAEditableText(window, vmId, context);
                case "list": return new JAListView(window, vmId, context);
                case "tree": return new JATreeView(window, vmId, context);
                case "list item":
                    // items of a combo box's list are the combo box's
                    if (HasParentWithRole(vmId, context, RoleComboBox)) return new JAComboBoxItem(window, vmId, context);
                    return new JAListItem(window, vmId, context);
                case RoleLabel:
                    // the nodes of a tree are labels
                    if (HasParentWithRole(vmId, context, RoleTreeView)) return new JATreeItem(window, vmId, context);
                    return new JALabel(window, vmId, context);
                default: return new JANode(window, vmId, context);
            }
        }

        private static bool HasParentWithRole(int vmId, long context, string role)
        {
            long parent = API.getParentWithRole(vmId, context, role);
            if (parent == NullNode) return false;
            API.releaseJavaObject(vmId, parent);
            return true;
        }

        /// <summary>
        /// The first element below this one with the role, depth first
        /// </summary>
        public JANode FindDescendantWithRole(string role)
        {
            for (int i = 0, count = Info.childrenCount; i < count; i++)
            {
                long child = API.getAccessibleChildFromContext(VmId, Context, i);
                if (child == NullNode) continue;
                if (string.Equals(GetContextInfo(VmId, child).role_en_US, role)) return Create(Window as JAWindow, VmId, child);
                using (var node = new JANode(Window as JAWindow, VmId, child))
                {
                    var found = node.FindDescendantWithRole(role);
                    if (found != null) return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The context at screen coordinates below the given one: the innermost when deepest
        /// is set, otherwise the child there
        /// </summary>
        protected static long GetAt(int vmId, long context, int x, int y, bool deepest)
        {
            long at;
            if (!API.getAccessibleContextAt(vmId, context, x, y, out at)) return NullNode;
            while (deepest && at != context)
            {
                context = at;
                if (!API.getAccessibleContextAt(vmId, context, x, y, out at)) return context;
            }
            return at;
        }

        #region INode Implementation

        public virtual string Description
        {
            get { return R.Generic; }
        }

        public virtual IWindow Window
        {
            get { return _window; }
        }

        public virtual INode Parent
        {
            get { return Create(Window as JAWindow, VmId, API.getAccessibleParentFromContext(VmId, Context)); }
        }

        public IEnumerable<INode> Children
        {
            get
            {
                for (int i = 0, count = Info.childrenCount; i < count; i++)
                {
                    long child = API.getAccessibleChildFromContext(VmId, Context, i);
                    if (child != NullNode) yield return Create(Window as JAWindow, VmId, child);
                }
            }
        }

        public bool IsVisible
        {
            get { return HasState("showing"); }
        }

        public virtual BoundingRect BoundingRectangle
        {
            get
            {
                var info = Info;
                return new BoundingRect(info.x, info.y, info.x + info.width, info.y + info.height);
            }
        }

        public IEnumerable<AccessibleProperty> Properties
        {
            get
            {
                var props = new List<AccessibleProperty>();
                PopulateProperties(props);
                return props;
            }
        }

        /// <summary>
        /// Adds the element's properties; classes of a kind add their own
        /// </summary>
        protected virtual void PopulateProperties(List<AccessibleProperty> propertyList)
        {
            var info = Info;
            propertyList.Add(new AccessibleProperty(ToolkitProperty, Toolkit, true));
            propertyList.Add(new AccessibleProperty(TypeProperty, info.role_en_US, true));
            propertyList.Add(new AccessibleProperty(NameProperty, info.name, !string.IsNullOrEmpty(info.name)));

            var bounds = BoundingRectangle;
            if (bounds != null)
            {
                var rect = Engine.ToClientCoordinates(Window.Handle, bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
                propertyList.Add(new AccessibleProperty(XPosProperty, rect.Left.ToString(), false));
                propertyList.Add(new AccessibleProperty(YPosProperty, rect.Top.ToString(), false));
            }
        }

        /// <summary>
        /// Matches the rules this class knows and takes them off the list; false at the first
        /// rule that fails. Classes of a kind match their own rules after these.
        /// </summary>
        protected virtual bool WinnowMatchRules(List<PropertyMatchRule> rules)
        {
            var info = Info;
            BoundingRect bounds = null;
            for (int i = rules.Count - 1; i >= 0; i--)
            {
                var rule = rules[i];
                string value;
                switch (rule.Name)
                {
                    case ToolkitProperty: value = Toolkit; break;
                    case TypeProperty: value = info.role_en_US; break;
                    case NameProperty: value = info.name; break;
                    case XPosProperty:
                    case YPosProperty:
                        var screen = BoundingRectangle;
                        if (screen == null) return false;
                        bounds = bounds ?? Engine.ToClientCoordinates(Window.Handle, screen.Left, screen.Top, screen.Right, screen.Bottom);
                        value = (rule.Name == XPosProperty ? bounds.Left : bounds.Top).ToString();
                        break;
                    default:
                        continue;
                }
                if (!rule.IsMatch(value)) return false;
                rules.RemoveAt(i);
            }
            return true;
        }

        /// <summary>
        /// True when the element matches every rule; a rule on a property the element doesn't
        /// have fails, and no rules match nothing
        /// </summary>
        public bool Matches(IEnumerable<PropertyMatchRule> rules)
        {
            var list = rules.ToList();
            if (list.Count == 0) return false;
            return WinnowMatchRules(list) && list.Count == 0;
        }

        private static void Find(JANode node, IList<INode> matchList, IEnumerable<PropertyMatchRule> rules, SearchDelegate searchDelegate, bool matchHidden)
        {
            if (searchDelegate != null && !searchDelegate(node))
                throw new AbortSearchException();
            if (node.Matches(rules))
                matchList.Add(node);

            if (node.IsVisible || matchHidden)
            {
                foreach (JANode child in node.Children)
                    Find(child, matchList, rules, searchDelegate, matchHidden);
            }
        }

        public IEnumerable<INode> Find(IEnumerable<PropertyMatchRule> rules, SearchDelegate findDelegate)
        {
            return Find(rules, findDelegate, true);
        }

        public IEnumerable<INode> Find(IEnumerable<PropertyMatchRule> rules, SearchDelegate findDelegate, bool matchHidden)
        {
            var matchList = new List<INode>();
            try
            {
                Find(this, matchList, rules, findDelegate, matchHidden);
            }
            catch (AbortSearchException) { }

            return matchList;
        }

        public void Dispose()
        {
            API.releaseJavaObject(VmId, Context);
        }

        #endregion INode Implementation

        public override string ToString()
        {
            return string.Format("{0} ({1})", Description, Info.role_en_US);
        }
    }
}
