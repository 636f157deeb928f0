namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AAMenuItem : AAButton
    {
        public AAMenuItem(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        /// <summary>
        /// A menu item is chosen by its default action
        /// </summary>
        public override void Press()
        {
            DoDefaultAction();
        }

        public override string Description
        {
            get { return R.MenuItem; }
        }
    }
}
