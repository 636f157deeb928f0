/*
 * Java button wrapper whose text is its accessible name and whose Press performs the bridge action
 * named "click".
 */
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility.Java
{
    class JAButton : JANode, IReadOnlyText, IPressable
    {
        public JAButton(JAWindow window, int vmId, long context)
            : base(window, vmId, context)
        {
        }

        #region IReadOnlyText Members

        public string Text
        {
            get { return Info.name; }
        }

        #endregion

        #region IPressable Members

        public void Press()
        {
            DoAction("click");
        }

        #endregion

        public override string Description
        {
            get { return R.Button; }
        }
    }
}
