/*
 * Stand-in for the WPF Toolkit's data grid columns (assembly WPFToolkit), which no registry serves:
 * the column, cell and part types the plug-ins' grids declare, as WPF 4's own.
 */
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/wpf/2008/toolkit", "Microsoft.Windows.Controls")]

namespace Microsoft.Windows.Controls
{
	public class DataGridTemplateColumn : System.Windows.Controls.DataGridTemplateColumn
	{
	}

	public class DataGridComboBoxColumn : System.Windows.Controls.DataGridComboBoxColumn
	{
	}

	public class DataGridCell : System.Windows.Controls.DataGridCell
	{
	}
}

namespace Microsoft.Windows.Controls.Primitives
{
	public class DataGridRowHeader : System.Windows.Controls.Primitives.DataGridRowHeader
	{
	}

	public class DataGridColumnHeadersPresenter : System.Windows.Controls.Primitives.DataGridColumnHeadersPresenter
	{
	}

	public class DataGridRowsPresenter : System.Windows.Controls.Primitives.DataGridRowsPresenter
	{
	}
}
