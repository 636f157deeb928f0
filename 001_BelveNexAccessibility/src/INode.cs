using System;
using System.Collections.Generic;

namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents a Single Accessible Element, which can be searched for children or given traversal properties
	/// </summary>
	public interface INode : IDisposable
	{
		/// <summary>
		/// Gets the Bounding rectangle of the element
		/// </summary>
		BoundingRect BoundingRectangle { get; }

		/// <summary>
		/// Returns true if this element is visible, or false if it is hidden
		/// </summary>
		bool IsVisible { get; }

		/// <summary>
		/// Gets the window the element belongs to
		/// </summary>
		IWindow Window { get; }

		/// <summary>
		/// Gets the Parent of this element
		/// </summary>
		INode Parent { get; }

		/// <summary>
		/// Gets the children of this element
		/// </summary>
		IEnumerable<INode> Children { get; }

		/// <summary>
		/// Gets the properties of the element
		/// </summary>
		IEnumerable<AccessibleProperty> Properties { get; }

		/// <summary>
		/// Gets the description
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Returns true if this element matches all of the given match rules
		/// </summary>
		/// <param name="rules">The rules to match with</param>
		/// <returns>True if the element matches, false otherwise</returns>
		bool Matches(IEnumerable<PropertyMatchRule> rules);

		/// <summary>
		/// Searches for a list of elements which match the given rules
		/// </summary>
		/// <param name="rules">The rules to match with</param>
		/// <param name="findDelegate">A function to call for each found element, return false to abort the search</param>
		/// <returns>A list of all elements which match the given rules. Note that if the find delegate returns true these will not be children.</returns>
		IEnumerable<INode> Find(IEnumerable<PropertyMatchRule> rules, SearchDelegate findDelegate);

		/// <summary>
		/// Searches for a list of elements which match the given rules
		/// </summary>
		/// <param name="rules">The rules to match with</param>
		/// <param name="findDelegate">A function to call for each found element, return false to abort the search</param>
		/// <param name="matchHidden">Specify whether hidden elements should be included in the search or not</param>
		/// <returns>A list of all elements which match the given rules. Note that if the find delegate returns true these will not be children.</returns>
		IEnumerable<INode> Find(IEnumerable<PropertyMatchRule> rules, SearchDelegate findDelegate, bool matchHidden);
	}
}
