using System;

namespace BelveNex.Accessibility
{
	/// <summary>
	/// An accessibility call that failed
	/// </summary>
	public class AccessibilityException : Exception
	{
		public AccessibilityException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// Ends a search when the search delegate asks to stop
	/// </summary>
	internal class AbortSearchException : Exception
	{
	}
}
