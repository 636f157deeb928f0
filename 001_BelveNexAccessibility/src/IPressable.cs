namespace BelveNex.Accessibility
{
	/// <summary>
	/// Represents an element which can be pressed
	/// </summary>
	public interface IPressable : INode
	{
		/// <summary>
		/// Tells the element to be pressed
		/// </summary>
		void Press();
	}
}
