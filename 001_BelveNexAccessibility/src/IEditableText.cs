namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents an Editable Text Element
	/// </summary>
	public interface IEditableText : INode
	{
		/// <summary>
		/// Get or set the text of the element
		/// </summary>
		string Text { get; set; }
	}
}
