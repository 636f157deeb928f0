namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AAColumnHeader : AAButton
    {
        public AAColumnHeader(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        public override string Description
        {
            get { return R.ColumnHeader; }
        }
    }
}
