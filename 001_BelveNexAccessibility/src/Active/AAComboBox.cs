using System.Collections.Generic;
using System.Linq;

namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AAComboBox : AANode, IComboBox
    {
        public AAComboBox(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        /// <summary>
        /// The items of the combo box's list
        /// </summary>
        public IEnumerable<ISelectable> Items
        {
            get { return Children.OfType<AAListView>().SelectMany(list => list.Items); }
        }

        public ISelectable SelectedItem
        {
            get { return Items.FirstOrDefault(item => item.IsSelected); }
            set { if (value != null) value.IsSelected = true; }
        }

        public override string Description
        {
            get { return R.ComboBox; }
        }
    }
}
