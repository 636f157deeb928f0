using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

using BelveNex.Plugins.Azure.Data;

using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.Azure.Client;

namespace BelveNex.Plugins.Azure.UI.Controls
{
    /// PropertyDataGrid control
    ///
    [GeneratedCode("PresentationBuildTasks","4.0.0.0")]
    public partial class PropertyDataGrid : UserControl, IComponentConnector, IStyleConnector
    {
        public ObservableCollection<Property> Data = new ObservableCollection<Property>();

        public ActivityPropertyPane ParentPropertyPane { get; set; }

        public PropertyDataGrid()
            : base()
        {
            InitializeComponent();


            this.dataGrid.ItemsSource = Data;

            typeColumn.ItemsSource = Utilities.GetBuildInTypes();
        }

        private void OnDeleteExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (0 != this.dataGrid.SelectedCells.Count)
            {
                var cell = this.dataGrid.SelectedCells[0];

                Data.Remove(cell.Item as Property);
            }
        }

        private void TextBox_ButtonClick(object sender, RoutedEventArgs e)
        {
            ParentPropertyPane.LaunchExpressionBuilder(sender);
        }

        public void Reset()
        {
            if( Data.Count > 0)
            {
                int max = Data.Count;
                for (int i = 0; i < max; i++ )
                {
                    Data.RemoveAt(0);
                }
            }
        }
    }
}
