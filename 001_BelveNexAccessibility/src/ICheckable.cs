namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents a Checkable Element
	/// </summary>
	public interface ICheckable : INode
	{
		/// <summary>
		/// Check the item
		/// </summary>
		bool IsChecked { get; set; }
	}
}
