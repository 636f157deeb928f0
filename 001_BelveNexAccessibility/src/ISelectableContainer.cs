using System.Collections.Generic;

namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents a Selectable Container
	/// </summary>
	public interface ISelectableContainer : INode
	{
		/// <summary>
		/// Gets the Items in the container
		/// </summary>
		IEnumerable<ISelectable> Items { get; }
	}
}
