/*
 * Item of a Java list whose selection is read and changed through the nearest list-view ancestor,
 * addressed by this item's index in its parent. Its text comes from the item itself or from a
 * label descendant.
 */
using System.Collections.Generic;
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility.Java
{
    internal class JAListItem : JANode, IListItem
    {
        public JAListItem(JAWindow window, int vmId, long context)
            : base(window, vmId, context)
        {
        }

        /// <summary>
        /// Gets the enclosing list view
        /// </summary>
        /// <returns>the list view context</returns>
        private long GetListView()
        {
            long vmHandle;

            // Looks up the nearest ancestor with the list-view role; the method throws
            // AccessibilityException when there is none, and callers release the returned context
            // with releaseJavaObject.
            vmHandle = API.getParentWithRole(VmId, Context, RoleListView);
            if (vmHandle == NullNode) throw new AccessibilityException("No valid list box");
            return vmHandle;
        }

        #region IListItem Members

        /// <summary>
        /// Asks the list view whether the child at this item's index is selected, and releases the
        /// ancestor context in the finally block.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                // return the selection state of this item in the list
                var vmHandle = GetListView();
                if (vmHandle != NullNode)
                {
                    try
                    {
                        return API.isAccessibleChildSelectedFromContext(VmId, vmHandle, Info.indexInParent);
                    }
                    finally
                    {
                        API.releaseJavaObject(VmId, vmHandle);
                    }
                }
                return false;
            }
            set
            {
                var vmHandle = GetListView();
                if (vmHandle != NullNode)
                {
                    try
                    {
                        // True adds this index without clearing other selections, unlike the
                        // combo-box item; false removes only this index.
                        if (!value)
                        {
                            API.removeAccessibleSelectionFromContext(VmId, vmHandle, Info.indexInParent);
                        }
                        else
                    {
                        API.addAccessibleSelectionFromContext(VmId, vmHandle, Info.indexInParent);
                    }
                    }
                    finally
                    {
                        API.releaseJavaObject(VmId, vmHandle);
                    }
                }
            }
        }

        public IListView ListView
        {
            // Wraps the ancestor context through Create; the as-cast yields null if Create returns
            // a node that is not a JAListView.
            get { return Create(Window as JAWindow, VmId, GetListView()) as JAListView; }
        }

        #endregion

        #region IReadOnlyText Members

        /// <summary>
        /// Uses the item's own name when its role is the label role, otherwise the name of the
        /// first label descendant, otherwise null.
        /// </summary>
        public string Text
        {
            get
            {
                // check self
                if (string.Equals(Info.role_en_US, RoleLabel)) return Info.name;

                // search child "Text" tags
                using (var node = this.FindDescendantWithRole(RoleLabel))
                { if (node != null) return node.Info.name; }
                return null;
            }
        }

        #endregion

        public override string Description
        {
            get { return R.ListItem; }
        }

        /// <summary>
        /// A single column holding Text, which matches the list view's single header.
        /// </summary>
        public IEnumerable<string> Columns
        {
            get
            {
               yield return Text;
            }
        }
    }
}
