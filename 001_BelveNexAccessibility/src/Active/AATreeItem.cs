using System.Collections.Generic;
using System.Linq;

namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AATreeItem : AANode, ITreeItem
    {
        public AATreeItem(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        public string Text
        {
            get { return Name; }
        }

        public IEnumerable<ISelectable> Items
        {
            get { return Children.OfType<AATreeItem>(); }
        }

        public bool IsSelected
        {
            get { return (State & LegacyState.SYSTEM_SELECTED) != 0; }
            set { IAcc.accSelect((int)(value ? API.SELFLAG.TAKESELECTION : API.SELFLAG.REMOVESELECTION), ChildId); }
        }

        /// <summary>
        /// An item expands and collapses by its default action
        /// </summary>
        public bool IsExpanded
        {
            get { return (State & LegacyState.SYSTEM_EXPANDED) != 0; }
            set { if (IsExpanded != value) DoDefaultAction(); }
        }

        public ITreeView TreeView
        {
            get
            {
                for (INode node = Parent; node != null; node = node.Parent)
                    if (node is AATreeView) return (AATreeView)node;
                return null;
            }
        }

        /// <summary>
        /// How many items lie between this one and the tree
        /// </summary>
        public int IndentLevel
        {
            get
            {
                int level = 0;
                for (INode node = Parent; node is AATreeItem; node = node.Parent) level++;
                return level;
            }
        }

        public ITreeItem ParentItem
        {
            get { return Parent as AATreeItem; }
        }

        public int Index
        {
            get
            {
                var parent = Parent;
                return parent == null ? -1 : parent.Children.Cast<AANode>().ToList().FindIndex(child => child.IAcc == IAcc && child.ChildId == ChildId);
            }
        }

        public override string Description
        {
            get { return R.TreeItem; }
        }
    }
}
