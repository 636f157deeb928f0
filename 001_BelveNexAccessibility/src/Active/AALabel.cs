namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AALabel : AANode, IReadOnlyText
    {
        public AALabel(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        public string Text
        {
            get { return Name; }
        }

        public override string Description
        {
            get { return R.Label; }
        }
    }
}
