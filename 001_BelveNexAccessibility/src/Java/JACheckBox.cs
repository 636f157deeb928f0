/*
 * Check box built on the button wrapper. Its state comes from "checked", and a set clicks only
 * when the value differs, so repeated sets don't toggle it.
 */
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility.Java
{
    class JACheckBox : JAButton, ICheckable
    {
        public JACheckBox(JAWindow window, int vmId, long context)
            : base(window, vmId, context)
        {
        }

        #region ICheckable Members

        public bool IsChecked
        {
            get { return HasState("checked"); }
            set { if (IsChecked != value) Press(); }
        }

        #endregion

        public override string Description
        {
            get { return R.CheckBox; }
        }
    }
}
