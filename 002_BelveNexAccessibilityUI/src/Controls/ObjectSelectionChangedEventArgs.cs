/*
 * Carries the node under the cursor during object selection; SelectionChain yields that node and
 * then each ancestor through Parent, and yields nothing when the node is null.
 */
using System;
using System.Collections.Generic;

namespace BelveNex.Accessibility.UI.Controls
{
	public class ObjectSelectionChangedEventArgs : EventArgs
	{
		public ObjectSelectionChangedEventArgs(INode node)
		{
			Selected = null;
			UnderCursor = node;
		}



		INode UnderCursor { get; set; }

		public bool IsSelectable { get; set; }

		public INode Selected { get; set; }

		public IEnumerable<INode> SelectionChain
		{
			get
			{
				var current = UnderCursor;
				while (current != null)
				{
					yield return current;

					current = current.Parent;
				}
			}
		}
	}
}
