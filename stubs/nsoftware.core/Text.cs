// Stand-in for the vendor core's string buffer, as the SharePoint cores use it: set, append (plain, number, URL- and XML-escaped), search, compare, cut in place.
namespace nsoftware.core {
  internal class ibr30dr {
    private System.Text.StringBuilder s = new System.Text.StringBuilder();
    public ibr30dr() { }
    public ibr30dr(string value) { j(value); }
    public string a() { return s.ToString(); }
    public void j(string value) { s.Clear().Append(value); }
    public void l(string value) { j(value); }
    public void a(ibr30dr value) { j(value.a()); }
    public void b(byte[] value) { j(value == null ? "" : System.Text.Encoding.UTF8.GetString(value)); }
    public void b() { s.Clear(); }
    public void k(string value) { s.Append(value); }
    public byte[] c() { return System.Text.Encoding.GetEncoding(28591).GetBytes(a()); }
    public void a(byte[] data, int count) { s.Append(System.Convert.ToBase64String(data, 0, count)); }
    public void d(int value) { s.Append(value); }
    public void a(long value) { j(value.ToString()); }
    // Appends a text URL-encoded, keeping as they are the characters marked safe (indexed from ' ').
    public void a(string value, bool[] safe) {
      foreach (byte b in System.Text.Encoding.UTF8.GetBytes(value ?? "")) {
        if (b >= 32 && b - 32 < safe.Length && safe[b - 32]) s.Append((char)b); else s.Append('%').Append(b.ToString("X2"));
      }
    }
    public void f(string value) { s.Append(System.Uri.EscapeDataString(value ?? "")); }
    public void g(string value) { s.Append(System.Security.SecurityElement.Escape(value ?? "")); }
    public int e() { return s.Length; }
    public int d() { int n; return int.TryParse(a().Trim(), out n) ? n : 0; }
    public bool d(string value) { return a() == value; }
    public bool m(string value) { return string.Equals(a(), value, System.StringComparison.OrdinalIgnoreCase); }
    public bool c(string prefix) { return a().StartsWith(prefix, System.StringComparison.Ordinal); }
    public bool i(string suffix) { return a().EndsWith(suffix, System.StringComparison.Ordinal); }
    public int a(char c) { return a().IndexOf(c); }
    public int a(char c, int from) { return a().IndexOf(c, from); }
    public int e(string value) { return a().IndexOf(value, System.StringComparison.Ordinal); }
    public int b(string value, int from) { return a().IndexOf(value, from, System.StringComparison.Ordinal); }
    public void a(int from) { j(a().Substring(from)); }
    public void c(int from) { a(from); }
    public void a(int from, int to) { j(a().Substring(from, to - from)); }
    public override string ToString() { return a(); }
  }
}
