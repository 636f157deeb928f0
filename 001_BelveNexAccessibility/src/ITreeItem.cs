namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents a TreeItem
	/// </summary>
	public interface ITreeItem : ISelectable, ISelectableContainer
	{
		/// <summary>
		/// Returns the parent TreeView element
		/// </summary>
		ITreeView TreeView { get; }

		/// <summary>
		/// Gets the indentation level of the item (starts at 0).
		/// </summary>
		int IndentLevel { get; }
		
		/// <summary>
		/// Returns (or sets) the expansion state of the TreeItem
		/// </summary>
		bool IsExpanded { get; set; }

		/// <summary>
		/// Returns the parent tree Item (the item one indentation level lower than this one)
		/// </summary>
		ITreeItem ParentItem { get; }

		/// <summary>
		/// Returns the index of the item, in it's own level.
		/// </summary>
		int Index { get; }
	}
}
