/*
 * Radio button built on the button wrapper; its state comes from "checked", and a set clicks only
 * to turn it on, so setting false has no effect.
 */
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility.Java
{
    internal class JARadioButton : JAButton, ICheckable
    {
        public JARadioButton(JAWindow window, int vmId, long context)
            : base(window, vmId, context)
        {
        }

        #region ICheckable Members

        public bool IsChecked
        {
            get { return HasState("checked"); }
            set { if (!IsChecked && value) Press(); }
        }

        #endregion

        public override string Description
        {
            get { return R.RadioButton; }
        }
    }
}
