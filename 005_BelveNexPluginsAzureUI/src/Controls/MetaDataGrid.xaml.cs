using ActiproSoftware.Windows.Controls.DataGrid;
using BelveNex.Plugins.UI.WPF.Controls;
using Belvenex.Plugins.AzureStorage.Data;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace BelveNex.Plugins.Azure.UI.Controls
{
    public partial class MetaDataGrid
    {
        public ObservableCollection<MetaData> Data = new ObservableCollection<MetaData>();

        public MetaDataGrid()
		{
            InitializeComponent();
            //Set the DataGrid ItemSource to our collection
            dataGrid.ItemsSource = Data;
        }

		private void OnDeleteExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			if (dataGrid.SelectedCells.Count != 0)
			{
				var cell = dataGrid.SelectedCells[0];
                Data.Remove(cell.Item as MetaData);
			}
		}

       

        private BelveNex.Plugins.UI.WPF.ActivityPropertyPane _parentPropertyPane;

        /// <summary>
        /// A reference to the property pane that is hosting the datagrid. This is needed so the DataGrid knows which editor to use for the given
        /// cell.
        /// </summary>
        public BelveNex.Plugins.UI.WPF.ActivityPropertyPane ParentPropertyPane
        {
            get { return _parentPropertyPane; }
            set { _parentPropertyPane = value; }
        }


        private void TextBox_ButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            ParentPropertyPane.LaunchExpressionBuilder(sender);
        }

        public void Reset()
        {
            if (Data.Count > 0)
            {
                var count = Data.Count;
                for (var i = 0; i < count; ++i)
                {
                    Data.RemoveAt(0);
                }
            }
        }
	}
}
