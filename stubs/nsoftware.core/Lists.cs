// Stand-in for the vendor core's object list and text builder (nsoftware.core.j2cs), as 015 uses them.
namespace nsoftware.core.j2cs {
  internal class ibr30b : System.Collections.ArrayList {
    public int a() { return Count; }
    public void a(int count) { if (count < Count) RemoveRange(count, Count - count); }
    public object d(int index) { return this[index]; }
    public object b(int index) { return this[index]; }
    public object c() { return Count == 0 ? null : this[Count - 1]; }
    public object c(int index) { object item = this[index]; RemoveAt(index); return item; }
  }
  internal class ibr30j {
    private readonly System.Text.StringBuilder s = new System.Text.StringBuilder();
    public ibr30j a(string value) { s.Append(value); return this; }
    public ibr30j a(char value) { s.Append(value); return this; }
    public string a() { return s.ToString(); }
    public override string ToString() { return a(); }
  }
}
