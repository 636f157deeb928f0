namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents a Selectable Element
	/// </summary>
	public interface ISelectable : IReadOnlyText
	{
		/// <summary>
		/// Gets or sets the selection state
		/// </summary>
		bool IsSelected { get; set; }
	}
}
