using System;

namespace BelveNex.Accessibility
{
	/// <summary>
	/// Specifies the accessibility engine to use
	/// </summary>
	[Flags]
	public enum AccessibilityEngine
	{
		/// <summary>
		/// Indicates that no accessibility engine should be used
		/// </summary>
		None = 0x0,
		/// <summary>
		/// Indicates that all supported accessibility engine should be used
		/// </summary>
		All = 0xFF,
		/// <summary>
		/// Specifies the Java Accessibility API
		/// </summary>
		Java = 0x1,
		/// <summary>
		/// Specifies the Active Accessibility API
		/// </summary>
		Active = 0x2,
	}
}
