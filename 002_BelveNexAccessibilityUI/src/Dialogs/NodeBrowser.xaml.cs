/*
 * Dialog that lets the user browse the node tree of SelectedWindow and pick one node. On load it
 * strips the minimize and maximize buttons, builds a LiveNodeBinding tree on a BackgroundWorker,
 * and gives the root to the binding when loading finishes. SelectedWindow must be set before the
 * window loads; with none, selection is disabled. OK or Cancel sets SelectedNode and DialogResult,
 * and closing cancels the worker and disposes every loaded node except the chosen window and node.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using BelveNex.Accessibility.UI.Bindings;
using BelveNex.Resources.Accessibility.UI;
using BelveNex.Utilities.WinApi;
using BelveNex.Utilities.WinApi.Enum;

namespace BelveNex.Accessibility.UI.Dialogs
{
    public partial class NodeBrowser : Window
    {
        /// <summary>
        /// Set once Closing starts; the completion handler reads it to dispose a finished tree
        /// instead of showing it.
        /// </summary>
        private bool IsClosing { get; set; }
        private BackgroundWorker Worker { get; set; }

        public NodeBrowser()
        {
            InitializeComponent();

            SelectedNode = null;
            SelectedWindow = null;
            Binding = null;

            IsClosing = false;
            // Cancellation is the only worker feature used: Closing requests it and LoadTreeNode
            // polls CancellationPending between children.
            Worker = new BackgroundWorker
            {
                WorkerSupportsCancellation = true
            };

            Loaded += MainWindow_Loaded;
            Closing += NodeBrowser_Closing;
        }

        private void NodeBrowser_Closing(object sender, CancelEventArgs e)
        {
            IsClosing = true;
            if (Worker.IsBusy)
                Worker.CancelAsync();

            // Only nodes the caller may still use survive; SelectedNode is null after Cancel, so
            // in that case only the window is kept.
            if (Binding != null && Binding.Root != null)
            {
                System.Diagnostics.Debug.WriteLine("Purging unused nodes");
                PurgeTreeNode(Binding.Root, SelectedWindow, SelectedNode);
            }
        }

        public IWindow SelectedWindow { get; set; }
        public INode SelectedNode { get; private set; }

        /// <summary>
        /// The dialog's DataContext doubles as its view model, so the cast throws if anything other
        /// than a NodeBrowserWindowBinding is assigned.
        /// </summary>
        private NodeBrowserWindowBinding Binding
        {
            get { return (NodeBrowserWindowBinding)DataContext; }
            set { DataContext = value; }
        }
        private LiveNodeBinding SelectedNodeBinding
        {
            get { return dgProperties.DataContext as LiveNodeBinding; }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            SelectedNode = null;

            DialogResult = false;

            Close();
        }
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Takes the node from the property grid's binding, so OK with nothing bound returns
            // null.
            SelectedNode = SelectedNodeBinding == null ? null : SelectedNodeBinding.Node;

            DialogResult = true;

            Close();
        }

        private class AbortWorkerException : System.Exception
        {
            public AbortWorkerException()
            {
            }
        }

        public void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Engine.Initialize();

            // Remove the minimize and maximize buttons
            var helper = new WindowInteropHelper(this);
            // Loaded fires after the HWND exists, which the style read and write need.
            uint val = (uint)Windows.GetWindowLong(helper.Handle, GWL.GWL_STYLE);
            val &= ~(uint)WS.WS_MINIMIZEBOX;
            val &= ~(uint)WS.WS_MAXIMIZEBOX;
            Windows.SetWindowLong(helper.Handle, GWL.GWL_STYLE, val);

            InitializeBindings();
        }

        private void InitializeBindings()
        {
            // A tree from an earlier call is disposed first, keeping only the selected window, so
            // reloading does not leak nodes.
            if (Binding != null && Binding.Root != null)
            {
                PurgeTreeNode(Binding.Root, SelectedWindow);

                Binding.Root = null;
                SelectedNode = null;
            }

            var binding = new NodeBrowserWindowBinding();

            var window = SelectedWindow;

            Binding = binding;

            binding.IsLoading = false;

            if (window != null)
            {
                binding.WindowDescription = string.Format(R.WindowDescription_f, window.Title, window.Class, (int)window.Handle);

                var root = new LiveNodeBinding(window);

                // Runs on a worker thread: walks the window's children depth-first into root and
                // flags a cancelled run so the completion handler sees it as cancelled.
                Worker.DoWork += (s, args) =>
                                     {
                                         binding.IsLoading = true;

                                         var worker = (BackgroundWorker)s;

                                         try
                                         {
                                             LoadTreeNode(root, window, worker);

                                             if (worker.CancellationPending)
                                             {
                                                 args.Cancel = true;
                                                 return;
                                             }
                                         }
                                         finally
                                         {
                                             binding.IsLoading = false;
                                         }
                                     };
                Worker.RunWorkerCompleted += (s, args) =>
                                                 {
                                                     // A failed or abandoned load disposes its nodes; a
                                                     // cancelled load while the dialog stays open still
                                                     // shows the partial tree, because Error is null.
                                                     if (args.Error != null || IsClosing)
                                                         PurgeTreeNode(root, SelectedWindow);

                                                     if (!IsClosing)
                                                     {
                                                         if (args.Error != null)
                                                             MessageBox.Show(R.ErrorLoadingNodes, R.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                                                         else
                                                             binding.Root = root;
                                                     }
                                                 };
                Worker.RunWorkerAsync();
            }
            else
            {
                binding.WindowDescription = R.NoWindowSelected;
                binding.IsSelectionAllowed = false;
            }
        }

        /// <summary>
        /// Disposes in post-order, children before their parent, every node not found in keep by
        /// Equals; null entries in keep are skipped, so passing a null SelectedNode keeps just the
        /// window.
        /// </summary>
        private void PurgeTreeNode(LiveNodeBinding binding, params INode[] keep)
        {
            foreach(var child in binding.Children)
                PurgeTreeNode(child, keep);

            if (keep.FirstOrDefault(node => node != null && node.Equals(binding.Node)) == null)
                binding.Node.Dispose();
        }
        /// <summary>
        /// Mirrors node's children under binding recursively; each level checks cancellation, so
        /// one request unwinds the whole descent.
        /// </summary>
        private void LoadTreeNode(LiveNodeBinding binding, INode node, BackgroundWorker worker)
        {
            foreach (var child in node.Children)
            {
                // The child just fetched has no binding yet, so no later purge would reach it; it
                // is disposed here before stopping.
                if (worker.CancellationPending)
                {
                    child.Dispose();
                    break;
                }

                var cbinding = new LiveNodeBinding(child);

                binding.Children.Add(cbinding);

                LoadTreeNode(cbinding, child, worker);
            }
        }
    }
}
