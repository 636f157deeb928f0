namespace BelveNex.Accessibility
{
	/// <summary>
	/// An accessibility technology the engine reaches windows through
	/// </summary>
	internal abstract class Toolkit
	{
		/// <summary>
		/// True when the technology's runtime is there to be used
		/// </summary>
		public bool IsAvailable { get; protected set; }
	}
}
