/*
 * Stand-in for ActiproSoftware's themed data grid (assembly ActiproSoftware.DataGrid.Contrib.Wpf351),
 * which no registry serves: WPF 4's own data grid, without the theme.
 */
namespace ActiproSoftware.Windows.Controls.DataGrid
{
	public class ThemedDataGrid : System.Windows.Controls.DataGrid
	{
	}
}
