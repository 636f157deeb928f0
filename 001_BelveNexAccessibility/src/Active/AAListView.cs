using System.Collections.Generic;
using System.Linq;

namespace BelveNex.Accessibility.Active
{
    using Resources.Accessibility;
    using LegacyRole = API.ROLE;
    using LegacyState = API.STATE;

    internal class AAListView : AANode, IListView
    {
        public AAListView(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
            : base(window, iacc, childId)
        {
        }

        public IEnumerable<ISelectable> Items
        {
            get { return Children.OfType<AAListItem>(); }
        }

        public IListItem SelectedItem
        {
            get { return Items.Cast<AAListItem>().FirstOrDefault(item => item.IsSelected); }
            set
            {
                var item = value as AAListItem;
                if (item != null) item.IsSelected = true;
            }
        }

        /// <summary>
        /// The names of the list's column headers, or one label column
        /// </summary>
        public IEnumerable<string> ColumnHeaders
        {
            get
            {
                var headers = Children.OfType<AAColumnHeader>().Select(header => header.Text).ToList();
                return headers.Count > 0 ? headers : new List<string> { R.LabelColumn };
            }
        }

        public override string Description
        {
            get { return R.ListView; }
        }
    }
}
