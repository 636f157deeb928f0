using System;

namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents a Window, a specific type of Node, which is a Parent of no other type but can itself be a child of another type.
	/// </summary>
	public interface IWindow : INode
	{
		/// <summary>
		/// Returns the child at the specific coordinates
		/// </summary>
		/// <param name="x">The screen x coordinate to test</param>
		/// <param name="y">The screen y coordinates to test</param>
		/// <returns>The child, or null if none found</returns>
		INode GetAtScreenCoords(int x, int y);

		/// <summary>
		/// The native window handle of the window
		/// </summary>
		IntPtr Handle { get; }

		/// <summary>
		/// Gets the window title
		/// </summary>
		string Title { get; }

		/// <summary>
		/// Gets the window's class name
		/// </summary>
		string Class { get; }
	}
}
