// The engine's texts, the labels of the kinds of control, read from R.resx.
using System.Globalization;
using System.Resources;

namespace BelveNex.Resources.Accessibility
{
  public class R
  {
    static readonly ResourceManager resourceManager = new ResourceManager("BelveNex.Resources.Accessibility.R", typeof(R).Assembly);

    public static CultureInfo Culture { get; set; }

    static string Get(string name)
    {
      return resourceManager.GetString(name, Culture);
    }

    public static string Button { get { return Get("Button"); } }
    public static string CheckBox { get { return Get("CheckBox"); } }
    public static string ColumnHeader { get { return Get("ColumnHeader"); } }
    public static string ComboBox { get { return Get("ComboBox"); } }
    public static string ComboBoxItem { get { return Get("ComboBoxItem"); } }
    public static string EditableText { get { return Get("EditableText"); } }
    public static string Generic { get { return Get("Generic"); } }
    public static string IpAddress { get { return Get("IpAddress"); } }
    public static string Label { get { return Get("Label"); } }
    public static string LabelColumn { get { return Get("LabelColumn"); } }
    public static string Link { get { return Get("Link"); } }
    public static string ListItem { get { return Get("ListItem"); } }
    public static string ListView { get { return Get("ListView"); } }
    public static string MenuItem { get { return Get("MenuItem"); } }
    public static string PageTab { get { return Get("PageTab"); } }
    public static string PropertyPage { get { return Get("PropertyPage"); } }
    public static string RadioButton { get { return Get("RadioButton"); } }
    public static string TitleBar { get { return Get("TitleBar"); } }
    public static string TreeItem { get { return Get("TreeItem"); } }
    public static string TreeView { get { return Get("TreeView"); } }
    public static string Window { get { return Get("Window"); } }
  }
}
