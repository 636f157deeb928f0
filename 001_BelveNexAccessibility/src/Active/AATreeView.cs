using System.Collections.Generic;
using System.Linq;

namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AATreeView : AANode, ITreeView
    {
        public AATreeView(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        /// <summary>
        /// The tree's top items
        /// </summary>
        public IEnumerable<ISelectable> Items
        {
            get { return Children.OfType<AATreeItem>(); }
        }

        public ITreeItem SelectedItem
        {
            get { return Find(Items.Cast<AATreeItem>()); }
            set { value.IsSelected = true; }
        }

        private static AATreeItem Find(IEnumerable<AATreeItem> items)
        {
            foreach (var item in items)
            {
                if (item.IsSelected) return item;
                var below = Find(item.Items.Cast<AATreeItem>());
                if (below != null) return below;
            }
            return null;
        }

        public override string Description
        {
            get { return R.TreeView; }
        }
    }
}
