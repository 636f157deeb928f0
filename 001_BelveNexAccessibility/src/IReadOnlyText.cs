namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents a Read-Only Text Element
	/// </summary>
	public interface IReadOnlyText : INode
	{
		/// <summary>
		/// Returns the text contained in the element
		/// </summary>
		string Text { get; }
	}
}
