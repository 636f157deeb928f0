/*
 * An event-argument type that adds no members to EventArgs.
 */
using System;
namespace BelveNex.Accessibility.UI.Controls
{
	public class ObjectSelectionStartedEventArgs : EventArgs
	{
	}
}
