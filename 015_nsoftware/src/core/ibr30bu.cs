/*
 * Stores a path with an optional name, base path and request string. The one-argument constructor
 * uses the path as the request string and leaves the name and base empty.
 */
using System;

namespace nsoftware.core
{
  internal class ibr30bu
  {
    public string rm;

    public string b;

    public string c;

    public string d;

    public ibr30bu(string path)
    {
      rm = path;
      b = "";
      c = "";
      d = path;
    }

    public ibr30bu(string name, string path, string basePath, string request)
    {
      rm = path;
      b = name;
      c = basePath;
      d = request;
    }

    /// <summary>
    /// Example: base "/api" and path "x" give "/api/x"; a base that already ends in "/" is joined
    /// without an extra slash.
    /// </summary>
    public string a()
    {
      string fullPath = rm;
      bool needsSeparator = c.Length > 0 && !c.EndsWith("/");
      if (needsSeparator)
      {
        fullPath = "/" + fullPath;
      }

      fullPath = c + fullPath;
      return fullPath;
    }

    /// <summary>
    /// Matches when the argument equals the request string, the bare path or the joined path.
    /// </summary>
    public bool a(string path)
    {
      return ibr30b3.c(d, path) || ibr30b3.c(rm, path) || ibr30b3.c(path, a());
    }
  }
}
