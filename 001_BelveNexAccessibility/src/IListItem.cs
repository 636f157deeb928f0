using System.Collections.Generic;

namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents a ListItem
	/// </summary>
	public interface IListItem : ISelectable, IReadOnlyText
	{
		/// <summary>
		/// Returns the parent List View elemnt
		/// </summary>
		IListView ListView { get; }

		/// <summary>
		/// Returns the columns in the list view
		/// </summary>
		IEnumerable<string> Columns { get; }
	}
}
