// Stand-in for the vendor's licence server: no key exists, none is made or cached, and every validation refuses
// with the component's own exception. Also the event pump the components wait on.
namespace nsoftware.core {
  internal static class ibr30gi {
    public static string a(int product, System.Type type, ref int status) { status = 1; return null; }
    public static void a(int product, System.Type type, string runtimeKey) {
      string message = "No valid runtime license for " + type.Name + " (product " + product + "): licensing is refused here.";
      System.Type own = type.Assembly.GetType(type.Namespace + ".InSP" + type.Name + "Exception");
      throw own != null ? (System.Exception)System.Activator.CreateInstance(own, message) : new ibr30b6(900, message);
    }
  }
  internal class ibr30v : System.ComponentModel.License {
    private readonly string key;
    public ibr30v(byte[] key) { this.key = key == null ? null : System.Text.Encoding.Default.GetString(key).TrimEnd('\0'); }
    public override string LicenseKey { get { return key; } }
    public override void Dispose() { }
  }
  internal class ibr30fb : System.ComponentModel.LicenseContext { }
  internal static class ibr30f6 {
    public static void a(object component, int milliseconds) { System.Threading.Thread.Sleep(milliseconds); }
    public static void a(object component) { a(component, 10); }
  }
}
