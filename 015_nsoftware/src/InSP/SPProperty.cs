/*
 * Exposes a core property record as SPProperty, with a string Name and an enum SortBy. Both
 * setters pass values to the record and convert core failures into InSPException, and Clone and
 * Dispose follow the same pattern as the other record wrappers.
 */
namespace nsoftware.InSP {
  using nsoftware.core;
  using System;
  using IDescriptiveProps = nsoftware.core.IDescriptiveProps;
  using CoreException = nsoftware.core.ibr30b6;
  using PropertyData = nsoftware.core.ibr30f2;

  [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class SPProperty : System.ICloneable, System.IDisposable, IDescriptiveProps {
    /// <summary>
    /// The shared record. After Dispose it is null: Name, SortBy and Clone then throw
    /// NullReferenceException, while the two IDescriptiveProps methods return an empty array and
    /// false.
    /// </summary>
    private PropertyData obj = null;
    public SPProperty() {
      obj = new PropertyData();
    }

    internal SPProperty(PropertyData obj) {
      this.obj = obj;
    }

    internal PropertyData Unwrap() {
      return obj;
    }

    [System.ComponentModel.DefaultValue("")]
    public string Name {
      get {
        return obj.b();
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

    /// <summary>
    /// The record holds SortBy as an int. The setter casts the enum down, and the getter casts back
    /// without a range check, so an int outside TSortBies comes back as an unnamed enum value.
    /// </summary>
    [System.ComponentModel.DefaultValue(TSortBies.sbNone)]
    public TSortBies SortBy {
      get {
        return (TSortBies)obj.c();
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

    /// <summary>
    /// The result from the record is cast to PropertyData, so any other runtime type throws
    /// InvalidCastException here.
    /// </summary>
    public object Clone() {
      return new SPProperty((PropertyData)obj.a());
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
