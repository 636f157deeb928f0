namespace nsoftware.InSP {
  /// <summary>A certificate, by store and subject or by its encoded bytes.</summary>
  public class Certificate {
    private readonly nsoftware.core.ibr30f obj;
    internal Certificate(nsoftware.core.ibr30f obj) { this.obj = obj; }
    public Certificate() : this(new nsoftware.core.ibr30f()) { }
    public Certificate(CertStoreTypes storeType, string store, string storePassword, string subject) : this() {
      obj.StoreType = (int)storeType; obj.Store = store; obj.StorePassword = storePassword; obj.Subject = subject;
    }
    public Certificate(byte[] encoded) : this() { obj.Encoded = encoded; }
    public CertStoreTypes StoreType { get { return (CertStoreTypes)obj.StoreType; } set { obj.StoreType = (int)value; } }
    public string Store { get { return obj.Store; } set { obj.Store = value; } }
    public string StorePassword { get { return obj.StorePassword; } set { obj.StorePassword = value; } }
    public string Subject { get { return obj.Subject; } set { obj.Subject = value; } }
    public byte[] Encoded { get { return obj.Encoded; } set { obj.Encoded = value; } }
    internal nsoftware.core.ibr30f Unwrap() { return obj; }
  }
}
