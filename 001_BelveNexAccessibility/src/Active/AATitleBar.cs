namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AATitleBar : AANode, IReadOnlyText
    {
        public AATitleBar(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        /// <summary>
        /// The title a title bar shows is its value
        /// </summary>
        public string Text
        {
            get { return Value ?? Name; }
        }

        public override string Description
        {
            get { return R.TitleBar; }
        }
    }
}
