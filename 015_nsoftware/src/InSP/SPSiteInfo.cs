namespace nsoftware.InSP {
  using nsoftware.core;
  using System;
  using IDescriptiveProps = nsoftware.core.IDescriptiveProps;
  using CoreException = nsoftware.core.ibr30b6;
  using SiteData = nsoftware.core.ibr30fw;

  [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class SPSiteInfo : System.ICloneable, System.IDisposable, IDescriptiveProps {
    private SiteData obj = null;
    public SPSiteInfo() {
      obj = new SiteData();
    }

    internal SPSiteInfo(SiteData obj) {
      this.obj = obj;
    }

    internal SiteData Unwrap() {
      return obj;
    }

    [System.ComponentModel.DefaultValue("")]
    public string Description {
      get {
        return obj.c();
      }
      set {
        try {
          obj.d(value);
        }
        catch (CoreException ex) {
          throw new InSPException(ex);
        }
      }
    }

    [System.ComponentModel.DefaultValue("")]
    public string OwnerEmail {
      get {
        return obj.g();
      }
      set {
        try {
          obj.c(value);
        }
        catch (CoreException ex) {
          throw new InSPException(ex);
        }
      }
    }

    [System.ComponentModel.DefaultValue("")]
    public string OwnerLogin {
      get {
        return obj.h();
      }
      set {
        try {
          obj.a(value);
        }
        catch (CoreException ex) {
          throw new InSPException(ex);
        }
      }
    }

    [System.ComponentModel.DefaultValue("")]
    public string OwnerName {
      get {
        return obj.a();
      }
      set {
        try {
          obj.e(value);
        }
        catch (CoreException ex) {
          throw new InSPException(ex);
        }
      }
    }

    [System.ComponentModel.DefaultValue("")]
    public string Title {
      get {
        return obj.b();
      }
      set {
        try {
          obj.b(value);
        }
        catch (CoreException ex) {
          throw new InSPException(ex);
        }
      }
    }

    [System.ComponentModel.DefaultValue("")]
    public string Url {
      get {
        return obj.d();
      }
      set {
        try {
          obj.f(value);
        }
        catch (CoreException ex) {
          throw new InSPException(ex);
        }
      }
    }

    [System.ComponentModel.DefaultValue(TWebTemplates.wtTeamSite)]
    public TWebTemplates WebTemplate {
      get {
        return (TWebTemplates)obj.e();
      }
      set {
        try {
          obj.a((int)value);
        }
        catch (CoreException ex) {
          throw new InSPException(ex);
        }
      }
    }

    public void Dispose() {
      if (obj != null && obj is System.IDisposable) { ((System.IDisposable)obj).Dispose(); }
      obj = null;
    }

    public object Clone() {
      return new SPSiteInfo((SiteData)obj.f());
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      if (obj is IDescriptiveProps) {
        return ((IDescriptiveProps)obj).GetDescriptiveProps();
      }
      return new string[0];
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      if (obj is IDescriptiveProps) {
        return ((IDescriptiveProps)obj).GetShouldSerialize();
      }
      return false;
    }

  }
}
