/*
 * Java list exposed as a list view. Selection goes through the bridge's selection calls on this
 * node, and the items are its direct children, yielded lazily.
 */
using System.Collections.Generic;
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility.Java
{
    internal class JAListView : JANode, IListView
    {
        public JAListView(JAWindow window, int vmId, long context)
            : base(window, vmId, context)
        {
        }

        #region IListView Members

        /// <summary>
        /// Get wraps the first selected child, or returns null when none is selected. Set clears
        /// the selection and, for a JAListItem value, selects its index in its parent; any other
        /// value leaves nothing selected.
        /// </summary>
        public IListItem SelectedItem
        {
            get
            {
                if (API.getAccessibleSelectionCountFromContext(VmId, Context) < 1) return null;
                return new JAListItem(Window as JAWindow, VmId, API.getAccessibleSelectionFromContext(VmId, Context, 0));
            }
            set
            {
                API.clearAccessibleSelectionFromContext(VmId, Context);
                var item = value as JAListItem;
                if (item != null)
                {
                    // select the list item
                    API.clearAccessibleSelectionFromContext(VmId, Context);
                    API.addAccessibleSelectionFromContext(VmId, Context, item.Info.indexInParent);
                }
            }
        }

        public IEnumerable<ISelectable> Items
        {
            get
            {
                // enumerate the list items - this may have a problem with extremely large lists
                for (int i = 0, count = Info.childrenCount; i < count; i++)
                {
                    // The child count is read once when iteration starts, and null child contexts
                    // are skipped.
                    var childContext = API.getAccessibleChildFromContext(VmId, Context, i);
                    if (childContext != NullNode)
                        yield return new JAListItem(Window as JAWindow, VmId, childContext);
                }
            }
        }

        public override string Description
        {
            get { return R.ListView; }
        }

        /// <summary>
        /// One header, matching the single column each list item reports.
        /// </summary>
        public IEnumerable<string> ColumnHeaders
        {
            get { yield return R.LabelColumn; }
        }

        #endregion
    }
}
