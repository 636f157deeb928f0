/*
 * Wraps a Java tree view, taking its selected item from the active descendant and reusing the tree
 * item enumerable for Items.
 */
using System.Collections.Generic;
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility.Java
{
	class JATreeView : JANode, ITreeView
	{
		public JATreeView(JAWindow window, int vmId, long context) : base(window, vmId, context) { }

		#region Implementation of ITreeView

		public IEnumerable<ISelectable> Items
		{
			get { return new JATreeItem.TreeItemEnumerable(this); }
		}

		public override string Description
		{
			get { return R.TreeView; }
		}

		public ITreeItem SelectedItem
		{
			get
			{
				long active = API.getActiveDescendent(VmId, Context);
				return active == NullNode ? null : new JATreeItem((JAWindow)Window, VmId, active);
			}
			set
			{
				// The value must be a JATreeItem; selection goes through its IsSelected setter.
				var tvi = (JATreeItem)value;
				tvi.IsSelected = true;
			}
		}
		#endregion
	}
}
