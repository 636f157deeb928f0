namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AAButton : AANode, IReadOnlyText, IPressable
    {
        public AAButton(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        public string Text
        {
            get 
            {
                return Name;
            }
        }

        public virtual void Press()
        {
            FauxPress();
        }

        public override string Description
        {
            get { return R.Button; }
        }
    }
}
