/*
 * Edits a list of typed key/value attributes held in AttributeData, which is bound as the grid's
 * items so additions and removals show at once. The type column is filled from the attribute type
 * list. The Key and Value editing cells carry a button that forwards to the parent pane's
 * expression builder, and the Delete command removes a row.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;
using BelveNex.Plugins.Crm.Client;
using BelveNex.Plugins.Crm.Core;
using BelveNex.Plugins.Crm.Data;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Plugins.Crm.Constructs;
using BelveNex.Plugins.Crm.Actions;

namespace BelveNex.Plugins.Crm.UI.Controls
{
    /// <summary>
    /// Control for adding/editing attribute information.
    /// </summary>
    public partial class AttributeDataGrid
    {
        /// <summary>
        /// Object that hold the attribute data that is display in the grid.
        /// </summary>
        public ObservableCollection<Attribute> AttributeData = new ObservableCollection<Attribute>();

        /// <summary>
        /// Must be set by the hosting pane before a cell button is clicked, since
        /// TextBox_ButtonClick calls through it.
        /// </summary>
        private ActivityPropertyPane _parentPropertyPane;

        /// <summary>
        /// Property for passing the <see cref="ActivityPropertyPane" /> to the <see cref="AttributeDataGrid" />.
        /// </summary>
        public ActivityPropertyPane ParentPropertyPane
        {
            get { return _parentPropertyPane; }
            set { _parentPropertyPane = value; }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public AttributeDataGrid()
        {
            InitializeComponent();


            dataGrid.ItemsSource = AttributeData;
            typeColumn.ItemsSource = BelveNex.Plugins.Crm.Core.Utilities.GetAttributeTypes();
        }

        /// <summary>
        /// Removes the attribute of the first selected cell from the <see cref="AttributeDataGrid" />.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The arguments for the event.</param>
        private void OnDeleteExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // If a DataGrid cell is selected

            if (0 != dataGrid.SelectedCells.Count)
            {
                var currentCell = dataGrid.SelectedCells[0];
                // Only the row of the first selected cell is removed, even when cells from several
                // rows are selected.
                AttributeData.Remove(currentCell.Item as Attribute);
            }
        }

        void TextBox_ButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            (ParentPropertyPane).LaunchExpressionBuilder(sender);
        }


        public void Reset()
        {
            if (AttributeData.Count > 0)
            {
                var count = AttributeData.Count;

                // count is captured first because Count drops with each removal; looping on
                // AttributeData.Count with 3 items would remove two, then stop at i=2 with one
                // left.
                for (int i = 0; i < count; i++)
                {
                    AttributeData.RemoveAt(0);

                }


            }
        }
    }
}
