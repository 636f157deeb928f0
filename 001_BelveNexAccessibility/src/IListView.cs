using System.Collections.Generic;

namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents a ListView
	/// </summary>
	public interface IListView : ISelectableContainer
	{
		/// <summary>
		/// Returns the current selected item
		/// </summary>
		IListItem SelectedItem { get; set; }

		/// <summary>
		/// Returns the column headers of the list view
		/// </summary>
		IEnumerable<string> ColumnHeaders { get; }
	}
}
