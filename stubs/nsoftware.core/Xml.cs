// Stand-in for the vendor core's XML reader, over System.Xml: parse, walk by path ("/a/b", "[n]" for the n-th child,
// relative without the leading '/'), read the current element's name, text, attributes, children and namespaces.
namespace nsoftware.core {
  using System.Xml;
  using ObjectList = nsoftware.core.j2cs.ibr30b;

  internal class ibr30df {
    private XmlDocument document = new XmlDocument();
    private XmlElement current;
    internal ObjectList rj = new ObjectList();
    public ibr30df(object owner, object config) { }
    public void e(bool value) { }
    public void f(bool value) { }
    protected internal string c5(ibr30gh setting) { return null; }
    public void o() { document = new XmlDocument(); current = null; rj.Clear(); }
    public void r(string xml) { a(xml, false); }
    public void a(string xml, bool keepOpen) {
      o();
      if (!string.IsNullOrEmpty(xml)) document.LoadXml(xml);
      Select(document.DocumentElement);
    }
    public bool h(string path) { return Find(path) != null; }
    public void n(string path) {
      XmlElement found = Find(path);
      if (found == null) throw new ibr30b6(201, "XPath not found: " + path);
      Select(found);
    }
    public string n() { return current == null ? "" : current.InnerText; }
    public string r() { return current == null ? "" : current.Name; }
    public string z() { return current == null ? "" : current.OuterXml; }
    public string j(string name) { return current == null ? "" : current.GetAttribute(name); }
    public int y() { return rj.a(); }
    public string b(int index) { return ((ibr30gu)rj.d(index)).c(); }
    public string c(int index) { return ((ibr30gu)rj.d(index)).a(); }
    public ObjectList q() {
      ObjectList children = new ObjectList();
      if (current != null) foreach (XmlNode node in current.ChildNodes) if (node is XmlElement) children.Add(node);
      return children;
    }
    public int w() { return q().a(); }
    public ObjectList v() {
      ObjectList spaces = new ObjectList();
      if (document.DocumentElement != null)
        foreach (XmlAttribute attribute in document.DocumentElement.Attributes)
          if (attribute.Prefix == "xmlns") spaces.Add(new ibr30ax(attribute.LocalName, attribute.Value));
      return spaces;
    }
    public int u() { return v().a(); }
    public ibr30ax e(int index) { return (ibr30ax)v().d(index); }

    private void Select(XmlElement element) {
      current = element;
      rj.Clear();
      if (element != null) foreach (XmlAttribute attribute in element.Attributes) rj.Add(new ibr30gu(attribute.Name, attribute.Value));
    }
    private XmlElement Find(string path) {
      XmlElement node = path.StartsWith("/") || current == null ? null : current;
      foreach (string step in path.Split(new[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries)) {
        int bracket = step.IndexOf('[');
        string name = bracket < 0 ? step : step.Substring(0, bracket);
        int nth = bracket < 0 ? 1 : int.Parse(step.Substring(bracket + 1, step.Length - bracket - 2));
        System.Collections.Generic.IEnumerable<XmlNode> candidates = node == null
          ? new XmlNode[] { document.DocumentElement }
          : System.Linq.Enumerable.Cast<XmlNode>(node.ChildNodes);
        node = null;
        foreach (XmlNode candidate in candidates)
          if (candidate is XmlElement && (name.Length == 0 || candidate.Name == name || candidate.LocalName == name) && --nth == 0) { node = (XmlElement)candidate; break; }
        if (node == null) return null;
      }
      return node ?? (path.StartsWith("/") ? document.DocumentElement : current);
    }
  }

  // A namespace declaration (prefix, URI) and an attribute (name, value) as the reader lists them.
  internal class ibr30ax {
    private readonly string prefix, uri;
    public ibr30ax(string prefix, string uri) { this.prefix = prefix; this.uri = uri; }
    public string a() { return prefix; }
    public string b() { return uri; }
    public bool a(string namespaceUri) { return uri == namespaceUri; }
  }
  internal class ibr30gu {
    private readonly string name, value;
    public ibr30gu(string name, string value) { this.name = name; this.value = value; }
    public string c() { return name; }
    public string a() { return value; }
  }
}
