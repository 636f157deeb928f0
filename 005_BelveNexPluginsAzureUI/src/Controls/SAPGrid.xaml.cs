using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Linq;

using BelveNex.Plugins.Azure.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;


namespace BelveNex.Plugins.Azure.UI.Controls
{
    /// SAPGrid control
    ///
    [GeneratedCode("PresentationBuildTasks","4.0.0.0")]
    public partial class SAPGrid : UserControl, IComponentConnector
    {
        public ObservableCollection<SharedAccessPolicy> SAPList = new ObservableCollection<SharedAccessPolicy>();

        public SAPGrid()
            : base()
        {
            InitializeComponent();

            this.dataGrid.ItemsSource = SAPList;
        }

        private void OnDeleteExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (0 != this.dataGrid.SelectedCells.Count)
            {
                var cell = this.dataGrid.SelectedCells[0];

                SAPList.Remove(cell.Item as SharedAccessPolicy);
            }
        }
    }
}
