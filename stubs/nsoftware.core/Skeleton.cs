// Stand-in for the SharePoint client vendor's core engine (nsoftware.core), which no registry serves: only the members 015 calls.
namespace nsoftware.core {
  internal interface ibr30bb { void de(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept); void dd(string message); }
  internal interface ibr30cm : ibr30bb { void a(string comments, string createdBy, string date, long size, string URL, string version); void a(string fileName, string fileReference, string created, string modified, string author, string checkedOutBy, string sourceControlVersion, bool isFolder); void a(int direction); void a(int direction, long bytesTransferred, int percentDone, byte[] text); void b(int direction); void c(int statusCode, string description); void d(int statusCode, string description); void e(int errorCode, string description); }
  internal interface ibr30gs : ibr30bb { void a(string description, bool hidden, string id, string name, long permissions, string roleType); void a(string email, string id, bool isDomainGroup, bool isSiteAdmin, string loginName, string name, string notes, string sid); void c(string description, string id, string name, string ownerId, string ownerType); void h(int errorCode, string description); }
  internal interface ibr30bo : ibr30bb { void b(int errorCode, string description); }
  internal interface ibr30bd : ibr30bb { void a(string columnType, string name, string displayName, bool isRequired, string columnName); void a(string id, string name, string group, string description, string version); void a(string title, string description, string created, string modified, int itemCount); void a(int errorCode, string description); void a(string id, int listType, int listBaseType, string title, string description, string created, string modified, int itemCount, string viewURL); void a(string title, string URL); void a(string name, string displayName, string templateId, string description); }
  internal interface ibr30cq { }
  internal interface ibr30x { }
  internal interface ibr30gz { }
  internal interface ibr30ex { }
  internal interface ibr30eh { }
  internal interface ibr30eg : ibr30bb { void a(string attachmentUrl); void a(int index, string id, string title, string created); void f(int errorCode, string description); }
  internal interface ibr30eq : ibr30bb { void b(string baseId, string description, string id, string instantiationUrl, string name); void g(int errorCode, string description); }
  internal interface ibr30g6 { }
  internal interface ibr30cj { }
  internal interface ibr30ag { }
  internal class ibr30c6 { }
  internal class ibr30af { }
}
