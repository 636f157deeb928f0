/*
 * Stand-in for the WPF Toolkit's data grid columns (assembly WPFToolkit), which no registry serves:
 * the two column types the plug-ins' grids declare, as WPF 4's own columns.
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
}
