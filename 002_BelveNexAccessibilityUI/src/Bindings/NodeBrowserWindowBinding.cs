using System.ComponentModel;

namespace BelveNex.Accessibility.UI.Bindings
{
    /// <summary>
    /// What the node browser shows: the window's description, its tree of nodes once loaded,
    /// whether it is loading and whether a node may be chosen
    /// </summary>
    public class NodeBrowserWindowBinding : INotifyPropertyChanged
    {
        private LiveNodeBinding _root;
        private bool _isLoading;
        private string _windowDescription;
        private bool _isSelectionAllowed = true;

        public event PropertyChangedEventHandler PropertyChanged;

        private void Changed(string property)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        public LiveNodeBinding Root
        {
            get { return _root; }
            set { _root = value; Changed("Root"); }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value; Changed("IsLoading"); }
        }

        public string WindowDescription
        {
            get { return _windowDescription; }
            set { _windowDescription = value; Changed("WindowDescription"); }
        }

        public bool IsSelectionAllowed
        {
            get { return _isSelectionAllowed; }
            set { _isSelectionAllowed = value; Changed("IsSelectionAllowed"); }
        }
    }
}
