/*
 * Stand-in for the automation host's plug-in framework: namespaces of the host that plug-in files
 * import but take nothing from. The host's assemblies hold types there; the stand-in has none, so
 * each plug-in project compiles this file to declare them.
 */
namespace BelveNex.Common.Activities { }
namespace BelveNex.Common.Collections { }
namespace BelveNex.Common.Models { }
namespace BelveNex.PluginHelper { }
namespace BelveNex.Core.Plugin { }
namespace BelveNex.Core.Automation { }
namespace BelveNex.Core.Plugin.Activities { }
namespace BelveNex.Core.Plugin.Attributes { }
namespace BelveNex.Core.Plugin.Metadata { }
namespace BelveNex.Core.Automation.Plugin { }
namespace BelveNex.Core.Automation.AC { }
namespace BelveNex.Plugins.Attributes { }
namespace BelveNex.Plugins.Enums { }
namespace BelveNex.Plugins.UI.Api { }
namespace BelveNex.Plugins.UI.FileBrowser { }
namespace BelveNex.Plugins.UI.Theme { }
namespace BelveNex.Plugins.UI.WPF.Collections { }
namespace BelveNex.Plugins.UI.WPF.Validation { }
namespace TEAdmin { }
