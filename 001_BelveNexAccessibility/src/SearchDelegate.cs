namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents a function which is called for each element found in a search
	/// </summary>
	public delegate bool SearchDelegate(INode current);
}
