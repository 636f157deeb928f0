using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BelveNex.Accessibility.UI.Bindings
{
    /// <summary>
    /// One node of the browser's tree: the node, its properties as they are now, and the
    /// bindings of its children as they are loaded
    /// </summary>
    public class LiveNodeBinding
    {
        public LiveNodeBinding(INode node)
        {
            Node = node;
            Children = new ObservableCollection<LiveNodeBinding>();
        }

        public INode Node { get; private set; }

        public ObservableCollection<LiveNodeBinding> Children { get; private set; }

        public IEnumerable<AccessibleProperty> Properties
        {
            get { return Node.Properties; }
        }
    }
}
