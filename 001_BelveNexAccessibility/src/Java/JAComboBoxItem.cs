/*
 * Item of a Java combo box whose selection is read and changed through the enclosing combo box,
 * addressed by this item's index in its parent.
 */
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility.Java
{
    class JAComboBoxItem : JANode, ISelectable
    {
        public JAComboBoxItem(JAWindow window, int vmId, long context)
            : base(window, vmId, context)
        {
        }

        /// <summary>
        /// Finds the nearest ancestor with the combo-box role and throws AccessibilityException
        /// when there is none; callers release the returned context with releaseJavaObject.
        /// </summary>
        private long GetComboBox()
        {
            long vmHandle;

            vmHandle = API.getParentWithRole(VmId, Context, RoleComboBox);
            if (vmHandle == NullNode) throw new AccessibilityException("No valid combo box");
            return vmHandle;
        }

        #region ISelectable Members

        public bool IsSelected
        {
            get
            {
                // return the selection state of this item in the combo box
                var vmHandle = GetComboBox();
                var childIndex = Info.indexInParent;
                try
                {
                    return API.isAccessibleChildSelectedFromContext(VmId, vmHandle, childIndex);
                }
                finally
                {
                    // The ancestor context is released even when the query throws.
                    API.releaseJavaObject(VmId, vmHandle);
                }
            }
            set
            {
                var vmHandle = GetComboBox();
                var childIndex = Info.indexInParent;

                // False deselects only this index. True clears the selection first, so this item
                // becomes the sole selection.
                if (!value)
                {
                    API.removeAccessibleSelectionFromContext(VmId, vmHandle, childIndex);
                }
                else
                {
                    API.clearAccessibleSelectionFromContext(VmId, vmHandle);
                    API.addAccessibleSelectionFromContext(VmId, vmHandle, childIndex);
                }
                API.releaseJavaObject(VmId, vmHandle);
            }
        }

        #endregion

        #region IReadOnlyText Members

        public string Text
        {
            get { return Info.name; }
        }

        #endregion

        public override string Description
        {
            get { return R.ComboBoxItem; }
        }
    }
}
