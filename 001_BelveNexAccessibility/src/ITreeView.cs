namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents a TreeView
	/// </summary>
	public interface ITreeView : ISelectableContainer
	{
		/// <summary>
		/// Selects an item
		/// </summary>
		ITreeItem SelectedItem { get; set; }
	}
}
