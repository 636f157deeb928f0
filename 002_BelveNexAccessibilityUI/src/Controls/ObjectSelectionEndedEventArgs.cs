/*
 * Event data carrying the node chosen when object selection ends.
 */
using System;
namespace BelveNex.Accessibility.UI.Controls
{
	public class ObjectSelectionEndedEventArgs : EventArgs
	{
		public INode Selected { get; set; }
	}
}
