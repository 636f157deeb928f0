/*
 * The browser an editor opens from a text box's browse button: it lists what the pane's server
 * form finds on the server, the entities when no entity is named, otherwise the entity's
 * attributes, of which several can be chosen. OK hands the chosen names to BrowserHandler, joined
 * with commas, and puts the chosen attributes into AttributesList when the caller gave one;
 * Cancel raises BrowserCancel, whose handler closes the browser.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelveNex.Plugins.Crm.Constructs;
using BelveNex.Plugins.UI.WPF;

namespace BelveNex.Plugins.Crm.UI.Controls
{
    public partial class CrmBrowser : Window
    {
        public delegate void CrmBrowserCancel(object sender);
        public delegate void CrmBrowserHandler(string result);

        public event CrmBrowserCancel BrowserCancel;
        public event CrmBrowserHandler BrowserHandler;

        public Dictionary<string, ItemConstruct> AttributesList { get; set; }

        public CrmBrowser(ActivityPropertyPane pane, string entityLogicalName)
        {
            InitializeComponent();

            var server = (ServerControl)pane.FindName("serverControl");
            lstItems.SelectionMode = string.IsNullOrEmpty(entityLogicalName) ? SelectionMode.Single : SelectionMode.Extended;
            lstItems.ItemsSource = server.GetItems(entityLogicalName);
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            var chosen = lstItems.SelectedItems.Cast<ItemConstruct>().ToList();
            if (AttributesList != null)
            {
                foreach (var item in chosen)
                    AttributesList[item.Name] = item;
            }
            if (BrowserHandler != null)
                BrowserHandler(string.Join(",", chosen.Select(item => item.Name)));

            DialogResult = true;

            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (BrowserCancel != null)
                BrowserCancel(this);
            else
                Close();
        }
    }
}
