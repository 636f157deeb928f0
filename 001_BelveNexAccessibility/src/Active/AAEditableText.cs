namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AAEditableText : AANode, IEditableText
    {
        public AAEditableText(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        public string Text
        {
            get { return Value; }
            set { Value = value; }
        }

        public override string Description
        {
            get { return R.EditableText; }
        }
    }
}
