/*
 * Exposes a Java combo box through the bridge's selection calls. The selected item is the first
 * selected child, and the items are the children of the combo box's first descendant with role
 * "list", produced lazily by a nested enumerable.
 */
using System.Collections.Generic;
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility.Java
{
    class JAComboBox : JANode, IComboBox
    {
        private const string JAListRole = "list";

        public JAComboBox(JAWindow window, int vmId, long context)
            : base(window, vmId, context)
        {
        }

        #region IComboBox Members

        /// <summary>
        /// Get returns the first selected child wrapped as an item, or null when nothing is
        /// selected. Set always clears the selection first, then selects the value's index in its
        /// parent, so a null value or a non-combo item leaves nothing selected.
        /// </summary>
        public ISelectable SelectedItem
        {
            get
            {
                if (API.getAccessibleSelectionCountFromContext(VmId, Context) < 1) return null;
                return new JAComboBoxItem(Window as JAWindow, VmId, API.getAccessibleSelectionFromContext(VmId, Context, 0));
            }
            set
            {
                API.clearAccessibleSelectionFromContext(VmId, Context);
                var item = value as JAComboBoxItem;
                if (item != null)
                    // select the list item
                    API.addAccessibleSelectionFromContext(VmId, Context, item.Info.indexInParent);
            }
        }

        public IEnumerable<ISelectable> Items
        {
            get
            {
                return new ComboItemEnumerable(this);
            }
        }

        public override string Description
        {
            get { return R.ComboBox; }
        }

        #endregion

        #region ComboItemEnumerable

        /// <summary>
        /// Each GetEnumerator call looks up the list node afresh, and the using block holds it
        /// until iteration completes or the enumerator is disposed.
        /// </summary>
        private class ComboItemEnumerable : IEnumerable<ISelectable>
        {
            private JAComboBox _comboBox;

            public ComboItemEnumerable(JAComboBox comboBox)
            {
                ComboBox = comboBox;
            }

            #region Properties
            private JAComboBox ComboBox { get { return _comboBox; } set { _comboBox = value; } }
            #endregion

            #region IEnumerable<Selectable> Members

            public IEnumerator<ISelectable> GetEnumerator()
            {
                using (var listNode = ComboBox.FindDescendantWithRole(JAListRole))
               {
                   if (listNode != null)
                    {
                        // enumerate the list items - this may have a problem with extremely large lists
                        for (int i = 0, count = listNode.Info.childrenCount; i < count; i++)
                        {
                            // The child count is read once when iteration starts, and null child
                            // contexts are skipped without yielding an item.
                            var childContext = API.getAccessibleChildFromContext(listNode.VmId, listNode.Context, i);
                            if (childContext != NullNode)
                                yield return new JAComboBoxItem(listNode.Window as JAWindow, listNode.VmId, childContext);
                        }
                    }
                }
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion
        }

        #endregion
    }
}
