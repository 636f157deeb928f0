namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AACheckBox : AAButton, ICheckable
    {
        public AACheckBox(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        public bool IsChecked
        {
            get { return (State & LegacyState.SYSTEM_CHECKED) != 0; }
            set { if (IsChecked != value) Press(); }
        }

        public override string Description
        {
            get { return R.CheckBox; }
        }
    }
}
