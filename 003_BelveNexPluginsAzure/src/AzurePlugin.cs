using System.Drawing;
using Resources = BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure
{
    public class AzurePlugin : PluginInfo
    {
        /// <summary> Define the Group Folder Icon when it is Closed</summary>
        public override Icon ClosedFolder
        {
            get { return Resources::R.PluginFolderClosed; }
        }

        /// <summary> Defines the group of actions in the design panel</summary>
        public override string Group
        {
            get { return Resources::R.PluginGroup; }
        }

        // <summary> Define the Group Folder Icon when it is opened</summary>
        public override Icon OpenFolder
        {
            get { return Resources::R.PluginFolderOpen; }
        }
    }
}
