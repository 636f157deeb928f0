/*
 * Links the Azure plugin to the WPF interface; AmPresentation supplies all behaviour, with a fixed
 * COM GUID.
 */
using System;
using System.Runtime.InteropServices;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;

namespace BelveNex.Plugins.Azure.UI
{
    [PluginPresentation(Ui = typeof(WpfUi))]
    [Guid("a1b3636f-7017-4096-8ebf-69f8fa22df26")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Plugin(DefinedBy = typeof(AzurePlugin))]
    public class AzurePluginPresentation : AmPresentation
    {
    }
}
