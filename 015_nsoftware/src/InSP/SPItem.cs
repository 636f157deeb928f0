/*
 * Gives property-grid-friendly public access to core item records. SPItem reads and writes each
 * field through the record it wraps, and SPItemList presents an untyped list of such records as a
 * typed list. Values go in by unwrapping an SPItem to its record and come out by wrapping the
 * stored record in a new SPItem, so two reads of one position share a record but are different
 * objects. Enumeration uses the same Wrap function, through SPItemEnumerator for generic callers
 * and a core enumerator otherwise. A read-only flag fixed at construction makes every mutating
 * list call throw NotSupportedException.
 */
namespace nsoftware.InSP {
  using nsoftware.core;
  using System;
  using IDescriptiveProps = nsoftware.core.IDescriptiveProps;
  using CoreException = nsoftware.core.ibr30b6;
  using ItemData = nsoftware.core.ibr30b7;
  using Wrapper = nsoftware.core.IBDotNetWrap;
  using IBIPEnumerator = nsoftware.core.ibr30ed;
  using ObjectList = nsoftware.core.j2cs.ibr30b;

  /// <summary>
  /// ExpandableObjectConverter lets a property grid show the item as an expandable node. Setters
  /// turn the core exception type into an InSPException that wraps it, while getters let exceptions
  /// through unchanged.
  /// </summary>
  [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class SPItem : System.ICloneable, System.IDisposable, IDescriptiveProps {
    /// <summary>
    /// The wrapped record, shared with any list that stores it rather than copied. It is null after
    /// Dispose, and from then on every property and Clone throw NullReferenceException.
    /// </summary>
    private ItemData obj = null;
    public SPItem() {
      obj = new ItemData();
    }

    /// <summary>
    /// Lets the list put a public face on a stored record without copying it, so edits made through
    /// this instance change the stored record.
    /// </summary>
    internal SPItem(ItemData obj) {
      this.obj = obj;
    }

    internal ItemData Unwrap() {
      return obj;
    }

    /// <summary>
    /// DefaultValue only tells designers which value counts as unchanged for reset and
    /// serialization. The actual starting value comes from the new record.
    /// </summary>
    [System.ComponentModel.DefaultValue(0)]
    public int FieldCount {
      get {
        return obj.d();
      }
      set {
        // Any check on the value runs inside the record, and a rejection reaches the caller as
        // InSPException.
        try {
          obj.a(value);
        }
        catch (CoreException ex) {
          throw new InSPException(ex);
        }
      }
    }

    [System.ComponentModel.DefaultValue(0)]
    public int FieldIndex {
      get {
        return obj.e();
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
    public string FieldName {
      get {
        return obj.a();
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
    public string FieldRawXML {
      get {
        return obj.f();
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
    public string FieldValue {
      get {
        return obj.b();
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

    /// <summary>
    /// Calls the record's Dispose only when the record implements IDisposable, then drops it, so a
    /// second call does nothing. An SPItem read from a list shares its record with that list, so
    /// disposing it reaches the stored record too.
    /// </summary>
    public void Dispose() {
      if (obj != null && obj is System.IDisposable) { ((System.IDisposable)obj).Dispose(); }
      obj = null;
    }

    /// <summary>
    /// Wraps the record's own Clone result, so ItemData decides how deep the copy goes.
    /// </summary>
    public object Clone() {
      return new SPItem((ItemData)obj.Clone());
    }

    /// <summary>
    /// EditorBrowsable hides this from IntelliSense. After Dispose the type test on null fails, so
    /// this returns an empty array, and GetShouldSerialize returns false, instead of throwing.
    /// </summary>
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

  public sealed class SPItemList : System.ICloneable, System.Collections.Generic.IList<SPItem>, System.Collections.IList {
    private System.Collections.IList m_List = null;
    /// <summary>
    /// Set once in the constructor. When it is true, reads, Contains, IndexOf and CopyTo still
    /// work.
    /// </summary>
    private bool readOnly = false;

    internal SPItemList(System.Collections.IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    public void Add(SPItem value) {
      if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(SPItem value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(SPItem value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, SPItem value) {
      if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    /// <summary>
    /// IList.Remove returns void, so membership is tested first to produce the bool result. A
    /// missing value leaves the list as it was and yields false.
    /// </summary>
    public bool Remove(SPItem value) {
      if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      bool ret = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));
      return ret;
    }

    /// <summary>
    /// Copies from index onward and stops when either the list or the array runs out, without
    /// throwing for a short array. Example: with five items, array length 4 and index 2, items 0
    /// and 1 go to slots 2 and 3 and the rest are skipped. The enumerator already yields SPItem
    /// objects, which Wrap returns unchanged.
    /// </summary>
    public void CopyTo(SPItem[] array, int index) {
      System.Collections.IEnumerator enumerator = GetEnumerator();
      while(enumerator.MoveNext() && index < array.Length)
        array.SetValue(WrapHelper(enumerator.Current), index++);
    }

    public System.Collections.Generic.IEnumerator<SPItem> GetEnumerator() {
      return new SPItemEnumerator(m_List.GetEnumerator(), new Wrapper(Wrap));
    }

    public int Add(object value) {
      if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      return m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(object value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(object value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, object value) {
      if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    /// <summary>
    /// The non-generic indexer accepts any object. A value that is neither SPItem nor ItemData
    /// makes Unwrap's cast throw InvalidCastException.
    /// </summary>
    object System.Collections.IList.this[int index] {
      get { return WrapHelper(m_List[index]); }
      set { if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value); }
    }

    public void Remove(object value) {
      if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Remove(UnwrapHelper(value));
    }

    public void CopyTo(System.Array array, int index) {
      System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
      while(enumerator.MoveNext() && index < array.Length)
        array.SetValue(WrapHelper(enumerator.Current), index++);
    }

    /// <summary>
    /// Returning an SPItem as it is lets callers pass values that are already wrapped. Anything
    /// else must be an ItemData, or the cast throws. Unwrap mirrors this for the opposite
    /// direction.
    /// </summary>
    static private object Wrap(object o) {
      if (o is SPItem)
        return o;
      return new SPItem((ItemData)o);
    }

    static private object Unwrap(object o) {
      if (o is ItemData)
        return o;
      return ((SPItem)o).Unwrap();
    }

    /// <summary>
    /// Null entries and null arguments pass through both directions as null and never reach Wrap or
    /// Unwrap.
    /// </summary>
    private object WrapHelper(object o) {
      return o == null ? null : Wrap(o);
    }

    private object UnwrapHelper(object o) {
      return o == null ? null : Unwrap(o);
    }

    public int Count { get { return m_List.Count; } }
    public bool IsSynchronized { get { return m_List.IsSynchronized; } }
    public object SyncRoot { get { return m_List.SyncRoot; } }

    /// <summary>
    /// Adds clones rather than the source's own objects. Because it goes through Add, a read-only
    /// target throws on the first element.
    /// </summary>
    public void AddRange(SPItemList coll) {
      foreach (SPItem elem in coll) Add((SPItem)elem.Clone());
    }

    public void Clear() {
      if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Clear();
    }

    public bool IsFixedSize { get { return m_List.IsFixedSize; } }

    public bool IsReadOnly { get { return readOnly; } }

    public void RemoveAt(int index) {
      if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.RemoveAt(index);
    }

    /// <summary>
    /// Each get builds a new SPItem over the stored record. Property changes on the result alter
    /// the list's data, but two reads are not the same reference.
    /// </summary>
    public SPItem this[int index] {
      get { return (SPItem)WrapHelper(m_List[index]); }
      set { if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value); }
    }

    /// <summary>
    /// Non-generic enumeration passes the same Wrap delegate to the core enumerator type instead of
    /// SPItemEnumerator.
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return new IBIPEnumerator(m_List.GetEnumerator(), new Wrapper(Wrap));
    }

    /// <summary>
    /// Clones every element into a new core list and keeps the read-only flag, so a read-only list
    /// clones to a read-only list.
    /// </summary>
    public object Clone() {
      ObjectList list = new ObjectList();
      for (int i = 0; i < Count; i++) {
        list.Add(this[i].Clone());
      }
      return new SPItemList(list, readOnly);
    }

  }

  public class SPItemEnumerator : System.Collections.Generic.IEnumerator<SPItem> {
    private Wrapper Wrap;
    private System.Collections.IEnumerator m_Enumerator = null;

    internal SPItemEnumerator(System.Collections.IEnumerator enumerator, Wrapper wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    protected object WrapHelper(object o) {
      return o == null ? null : Wrap(o);
    }

    /// <summary>
    /// Not cached: each read runs the delegate again and gives a new wrapper over the current
    /// record.
    /// </summary>
    public SPItem Current { get { return (SPItem)WrapHelper(m_Enumerator.Current); } }

    object System.Collections.IEnumerator.Current { get { return WrapHelper(m_Enumerator.Current); } }

    public bool MoveNext() {
      return m_Enumerator.MoveNext();
    }

    public void Reset() {
      m_Enumerator.Reset();
    }

    /// <summary>
    /// Only drops the reference to the inner enumerator and does not dispose it.
    /// </summary>
    public void Dispose() {
      m_Enumerator = null;
    }
  }

}
