// The node browser's texts, read from R.resx.
using System.Globalization;
using System.Resources;

namespace BelveNex.Resources.Accessibility.UI
{
  public class R
  {
    static readonly ResourceManager resourceManager = new ResourceManager("BelveNex.Resources.Accessibility.UI.R", typeof(R).Assembly);

    public static CultureInfo Culture { get; set; }

    static string Get(string name)
    {
      return resourceManager.GetString(name, Culture);
    }

    public static string WindowDescription_f { get { return Get("WindowDescription_f"); } }
    public static string ErrorLoadingNodes { get { return Get("ErrorLoadingNodes"); } }
    public static string Error { get { return Get("Error"); } }
    public static string NoWindowSelected { get { return Get("NoWindowSelected"); } }
  }
}
