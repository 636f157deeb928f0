using System.Collections.Generic;

namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents a ComboBox
	/// </summary>
	public interface IComboBox : INode
	{
		/// <summary>
		/// Returns the current selected item
		/// </summary>
		ISelectable SelectedItem { get; set; }

		/// <summary>
		/// Returns all items in the elements
		/// </summary>
		IEnumerable<ISelectable> Items { get; }
	}
}
