namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AAPageTab : AANode, ISelectable
    {
        public AAPageTab(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        public string Text
        {
            get { return Name; }
        }

        public bool IsSelected
        {
            get { return (State & LegacyState.SYSTEM_SELECTED) != 0; }
            set { if (value && !IsSelected) FauxPress(); }
        }

        public override string Description
        {
            get { return R.PageTab; }
        }
    }
}
