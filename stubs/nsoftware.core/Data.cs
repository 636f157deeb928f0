// Stand-in for the vendor core's data records (a list column, a list item's fields) and small helpers the cores use:
// the list enumerator, a local file name, file streams, a tokenizer, regex matches.
namespace nsoftware.core {
  // A list column: its names, type, flags, raw XML and the update it is marked for. Its name and display name are
  // what its wrapper is created from at design time.
  internal class ibr30bz : System.ICloneable, IDescriptiveProps {
    private string columnName = "", columnType = "", displayName = "", name = "", rawXml = "";
    private bool fromBaseType, primaryKey, readOnly, required, hidden;
    private int maxLength, updateOp;
    public ibr30bz() { }
    public ibr30bz(string name, string displayName) { this.name = name; this.displayName = displayName; }
    public ibr30bz(string name, string displayName, string columnType) : this(name, displayName) { this.columnType = columnType; }
    public ibr30bz(string name, string displayName, bool primaryKey) : this(name, displayName) { this.primaryKey = primaryKey; }
    public ibr30bz(string name, string displayName, string columnType, bool primaryKey) : this(name, displayName, columnType) { this.primaryKey = primaryKey; }
    public string e() { return columnName; }
    public void d(string value) { columnName = value; }
    public string a() { return columnType; }
    public void g(string value) { columnType = value; }
    public string c() { return displayName; }
    public void a(string value) { displayName = value; }
    public bool i() { return fromBaseType; }
    public void a(bool value) { fromBaseType = value; }
    public int h() { return maxLength; }
    public void a(int value) { maxLength = value; }
    public string l() { return name; }
    public void e(string value) { name = value; }
    public bool k() { return primaryKey; }
    public void c(bool value) { primaryKey = value; }
    public string d() { return rawXml; }
    public void f(string value) { rawXml = value; }
    public bool b() { return string.IsNullOrEmpty(rawXml); }
    public bool g() { return readOnly; }
    public void b(bool value) { readOnly = value; }
    public bool n() { return required; }
    public void e(bool value) { required = value; }
    public bool j() { return hidden; }
    public void d(bool value) { hidden = value; }
    public int m() { return updateOp; }
    public void b(int value) { updateOp = value; }
    public object Clone() { return MemberwiseClone(); }
    public string[] GetDescriptiveProps() { return new[] { "Name", "DisplayName" }; }
    public bool GetShouldSerialize() { return name.Length > 0; }
  }

  // A list item: its fields (name, value, raw XML), one of them current.
  internal class ibr30b7 : System.ICloneable {
    private System.Collections.Generic.List<string[]> fields = new System.Collections.Generic.List<string[]>();
    private int index = -1;
    public int d() { return fields.Count; }
    public void a(int count) {
      if (count < 0) throw new ibr30b6(201, "Invalid field count.");
      while (fields.Count < count) fields.Add(new[] { "", "", "" });
      if (count < fields.Count) fields.RemoveRange(count, fields.Count - count);
      if (index >= count) index = count - 1;
    }
    public int e() { return index; }
    public void b(int value) {
      if (value < 0 || value >= fields.Count) throw new ibr30b6(201, "Invalid field index.");
      index = value;
    }
    public void c() { a(fields.Count + 1); index = fields.Count - 1; }
    private string[] Current() {
      if (index < 0) throw new ibr30b6(201, "No field is selected.");
      return fields[index];
    }
    public string a() { return index < 0 ? "" : Current()[0]; }
    public void b(string value) { Current()[0] = value; }
    public string b() { return index < 0 ? "" : Current()[1]; }
    public void c(string value) { Current()[1] = value; }
    public string f() { return index < 0 ? "" : Current()[2]; }
    public void a(string value) { Current()[2] = value; }
    public object Clone() {
      ibr30b7 copy = (ibr30b7)MemberwiseClone();
      copy.fields = fields.ConvertAll(field => (string[])field.Clone());
      return copy;
    }
  }

  // Enumerates a core list, handing out each element wrapped.
  internal class ibr30ed : System.Collections.IEnumerator {
    private readonly System.Collections.IEnumerator inner;
    private readonly IBDotNetWrap wrap;
    public ibr30ed(System.Collections.IEnumerator inner, IBDotNetWrap wrap) { this.inner = inner; this.wrap = wrap; }
    public object Current { get { return inner.Current == null ? null : wrap(inner.Current); } }
    public bool MoveNext() { return inner.MoveNext(); }
    public void Reset() { inner.Reset(); }
  }

  // A local file name.
  internal class ibr30e8 {
    private string name = "";
    public string a() { return name; }
    public void a(string value) { name = value ?? ""; }
    public int b() { return name.Length; }
  }

  // A file to read, and the file opening the stream classes use.
  internal class ibr30g {
    private readonly string path;
    public ibr30g(string path) { this.path = path; }
    public static System.IO.Stream a(string path, System.IO.FileMode mode, System.IO.FileAccess access, System.IO.FileShare share) {
      return new System.IO.FileStream(path, mode, access, share);
    }
  }

  // Splits a text at a separator and hands out the parts in turn.
  internal class ibr30q {
    private string[] parts = new string[0];
    private int next;
    public void a(string text, string separator) {
      parts = (text ?? "").Split(new[] { separator }, System.StringSplitOptions.RemoveEmptyEntries);
      next = 0;
    }
    public bool d() { return next < parts.Length; }
    public string c() { return parts[next++]; }
  }

  // The matches of a pattern in a text, and the text with each match replaced.
  internal class ibr30f8 {
    private readonly string input;
    private readonly System.Text.RegularExpressions.MatchCollection matches;
    public ibr30f8(string input, System.Text.RegularExpressions.MatchCollection matches) { this.input = input; this.matches = matches; }
    public bool d() { return matches.Count > 0; }
    public string a(string replacement) {
      System.Text.StringBuilder result = new System.Text.StringBuilder();
      int at = 0;
      foreach (System.Text.RegularExpressions.Match match in matches) {
        result.Append(input, at, match.Index - at).Append(match.Result(replacement));
        at = match.Index + match.Length;
      }
      return result.Append(input.Substring(at)).ToString();
    }
  }

  // The owner a socket reports to: its pending error, the thread it runs on, the transfer counters.
  internal abstract class ibr30au : ibr30hn {
    protected static int a, b, c;
    internal System.Threading.Thread h;
    protected ibr30au() : base(null) { }
  }

  // A filter a socket's data passes through (for example a TLS layer).
  internal abstract class ibr30fe {
    public abstract void cb(ibr30fh socket);
    public abstract bool cc();
    public abstract int cd(byte[] buffer, int offset, int count);
    public abstract void ce(byte[] buffer, int offset, int count);
    public abstract void cf(byte[] buffer, int offset, int count, int mode);
    public abstract void cg();
  }

  // The operating system's major version.
  internal static class ibr30el {
    public static int a() { return System.Environment.OSVersion.Version.Major; }
  }

  // Private keys: the TLS side is not part of this stand-in.
  internal class ibr30bg : ibr30ha {
    public ibr30bg(string key) : base(key) { }
    public override ibr30cq by(ibr30af parameters) { throw new ibr30b6(270, "RSA keys are not part of this stand-in."); }
    public override ibr30x bz(ibr30af parameters) { throw new ibr30b6(270, "RSA keys are not part of this stand-in."); }
  }
  internal class ibr30go : ibr30ha {
    public ibr30go(string key) : base(key) { }
    public override ibr30cq by(ibr30af parameters) { throw new ibr30b6(270, "DSA keys are not part of this stand-in."); }
    public override ibr30x bz(ibr30af parameters) { throw new ibr30b6(270, "DSA keys are not part of this stand-in."); }
  }
}
namespace nsoftware.core.j2cs {
  // A stream as the cores hold it.
  internal class ibr30l {
    protected internal System.IO.Stream dt;
    public static ibr30l a(System.IO.Stream stream) { return new ibr30l { dt = stream }; }
  }
}
