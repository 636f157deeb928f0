namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AALink : AAButton
    {
        public AALink(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        /// <summary>
        /// A link is followed by its default action
        /// </summary>
        public override void Press()
        {
            DoDefaultAction();
        }

        public override string Description
        {
            get { return R.Link; }
        }
    }
}
