// Stand-in for the vendor core's settings objects (certificate, proxy, firewall), which hold what is set, the forms
// the property editors open and the base of the About editors.
namespace nsoftware.core {
  internal class ibr30f {
    internal int StoreType; internal string Store = "MY", StorePassword = "", Subject = ""; internal byte[] Encoded;
  }
  internal class ibr30c9 {
    internal int AuthScheme, SSL; internal bool AutoDetect; internal string Server = "", User = "", Password = ""; internal int Port = 80;
  }
  internal class ibr30d2 {
    internal int FirewallType; internal bool AutoDetect; internal string Host = "", User = "", Password = ""; internal int Port;
  }
  internal class ibr30b5 : System.Windows.Forms.Form {
    private ibr30f cert;
    protected ibr30f c() { return cert; }
    protected void d(ibr30f value) { cert = value; }
  }
  internal class ibr30bk : System.Windows.Forms.Form {
    private readonly System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox { Multiline = true, Dock = System.Windows.Forms.DockStyle.Fill };
    public ibr30bk(string text) { box.Text = text; Controls.Add(box); }
    public string b() { return box.Text; }
  }
}

namespace nsoftware.core {
  // The About box behind each component's About property: the stand-in shows none and keeps the value.
  public abstract class ibr30de : System.Drawing.Design.UITypeEditor {
    protected object a(int product, System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value) { return value; }
    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) { return System.Drawing.Design.UITypeEditorEditStyle.Modal; }
  }
}
