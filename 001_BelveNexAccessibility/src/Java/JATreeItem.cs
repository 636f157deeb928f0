/*
 * Wraps one Java Access Bridge tree item as an ITreeItem. Selection is read and written through
 * the parent's context, addressed by this item's indexInParent. IndentLevel and ParentItem walk
 * the parent chain, releasing each Java object they pass over. The nested enumerable wraps every
 * non-null child as a tree item and is shared with JATreeView.
 */
using System;
using System.Collections.Generic;
using BelveNex.Accessibility;
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility.Java
{
	class JATreeItem : JANode, ITreeItem
	{
		public JATreeItem(JAWindow window, int vmId, long context) : base(window, vmId, context) { }

		#region Implementation of ITreeItem

		public IEnumerable<ISelectable> Items
		{
			get { return new TreeItemEnumerable(this); }
		}

		public ITreeView TreeView
		{
			// Finds the nearest ancestor with the tree view role; the as cast yields null if
			// Create builds another node type.
			get { return Create((JAWindow)Window, VmId, API.getParentWithRole(VmId, Context, RoleTreeView)) as JATreeView; }
		}

		public string Text
		{
			get { return Info.name; }
		}

		public bool IsSelected
		{
			get
			{
				using (JANode parent = (JANode)Parent)
				{
					if (parent == null) throw new AccessibilityException("Element has no parent");
					// Selection belongs to the parent container, so it is queried there by this
					// item's index.
					return API.isAccessibleChildSelectedFromContext(VmId, parent.Context, Info.indexInParent);
				}
			}
			set
			{
				using (JANode parent = (JANode)Parent)
				{
					if (parent == null) throw new AccessibilityException("Element has no parent");
					if (value)
					{
						// The whole tree's selection is cleared first, and then this item is added
						// at its index in its parent.
						using (JANode tree = (JANode)TreeView) API.clearAccessibleSelectionFromContext(VmId, tree.Context);
						API.addAccessibleSelectionFromContext(VmId, parent.Context, Info.indexInParent);
					}
					else
					{
						API.removeAccessibleSelectionFromContext(VmId, parent.Context, Info.indexInParent);
					}
				}
			}
		}

		public bool IsExpanded
		{
			// Anything lacking the collapsed state counts as expanded, including leaves.
			get { return !HasState("collapsed"); }
			set
			{
				// The action flips the state, so running it when the state already matches would
				// invert it.
				if (IsExpanded == value) return;
				DoAction("toggle expand");
			}
		}

		#endregion

		public override string Description
		{
			get { return R.TreeItem; }
		}

		#region Implementation of ITreeItem

		public int IndentLevel
		{
			get
			{
				// Counts ancestors below the tree view. An item whose parent is the tree view gets
				// 0, and one with a single item between gets 1. With no tree view ancestor, the
				// result is -1.
				int level = 0;
				long parentNode = API.getAccessibleParentFromContext(VmId, Context);
				while (parentNode != NullNode)
				{
					if (String.Equals(GetContextInfo(VmId, parentNode).role_en_US, RoleTreeView)) break;
					long prevParentNode = API.getAccessibleParentFromContext(VmId, parentNode);
					API.releaseJavaObject(VmId, parentNode);
					parentNode = prevParentNode;
					level++;
				}
				// The tree view context that ended the loop still has to be released.
				if (parentNode != NullNode) API.releaseJavaObject(VmId, parentNode);
				else level = -1;
				return level;
			}
		}

		public ITreeItem ParentItem
		{
			get
			{
				long parent = API.getAccessibleParentFromContext(VmId, Context);
				API.AccessibleContextInfo parentInfo;
				while (parent != NullNode)
				{
					parentInfo = GetContextInfo(VmId, parent);
					// The nearest expandable ancestor is taken as the parent item; it is not
					// released because it becomes the new item's context.
					if (HasState(parentInfo, "expandable"))
					{
						break;
					}
					long prevParent = API.getAccessibleParentFromContext(VmId, parent);
					API.releaseJavaObject(VmId, parent);
					parent = prevParent;
				}
				if (parent == NullNode) return null;
				else return new JATreeItem((JAWindow)Window, VmId, parent);
			}
		}

		public int Index
		{
			get { return Info.indexInParent; }
		}

		#endregion

		#region IEnumerable Enumerators

		public class TreeItemEnumerable : IEnumerable<ITreeItem>
		{
			private JANode _node;

			public TreeItemEnumerable(JANode node)
			{
				Node = node;
			}

			private JANode Node
			{
				get { return _node; }
				set { _node = value; }
			}

			#region Implementation of IEnumerable

			public IEnumerator<ITreeItem> GetEnumerator()
			{
				if (Node == null) yield break;
				// The child count is read once, before the loop; null children are skipped.
				int childCount = Node.Info.childrenCount;
				for (int i = 0; i < childCount; i++)
				{
					long childContext = API.getAccessibleChildFromContext(Node.VmId, Node.Context, i);
					if (childContext == NullNode) continue;
					yield return new JATreeItem((JAWindow)Node.Window, Node.VmId, childContext);
				}
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			#endregion
		}
		#endregion
	}
}
