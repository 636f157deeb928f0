using System.Collections.Generic;

namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AAListItem : AANode, IListItem
    {
        public AAListItem(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        public string Text
        {
            get { return Name; }
        }

        public bool IsSelected
        {
            get { return (State & LegacyState.SYSTEM_SELECTED) != 0; }
            set { IAcc.accSelect((int)(value ? API.SELFLAG.TAKESELECTION : API.SELFLAG.REMOVESELECTION), ChildId); }
        }

        /// <summary>
        /// The list the item is in, or null for an item of a combo box
        /// </summary>
        public IListView ListView
        {
            get
            {
                for (INode node = Parent; node != null; node = node.Parent)
                    if (node is AAListView) return (AAListView)node;
                return null;
            }
        }

        public IEnumerable<string> Columns
        {
            get { yield return Text; }
        }

        public override string Description
        {
            get { return R.ListItem; }
        }
    }
}
