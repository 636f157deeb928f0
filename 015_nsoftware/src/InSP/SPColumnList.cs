/*
 * Presents an untyped backing list of core ibr30bz objects as a typed list of SPColumn wrappers.
 * Items added through this class are unwrapped to their core object, and items read out are
 * wrapped in a new SPColumn around that object, so two reads of one index return different
 * wrappers over the same core object. A read-only flag fixed at construction makes every mutating
 * call through this class throw NotSupportedException, while lookups, copying and enumeration stay
 * available. SPColumnEnumerator receives the static Wrap method as an IBDotNetWrap delegate, so
 * enumeration also yields wrappers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using nsoftware.core;

namespace nsoftware.InSP
{
    public sealed class SPColumnList : ICloneable, IList<SPColumn>, IList
    {
        /// <summary>
        /// The backing list is shared, not copied, so changes made to it elsewhere show here, and
        /// the read-only flag guards only the calls made through this wrapper.
        /// </summary>
        private System.Collections.IList  m_List = null;
		bool readOnly = false;
        internal SPColumnList(System.Collections.IList list, bool readOnly)  
        {
            m_List = list;
			this.readOnly = readOnly;
        }
		
		//IList<SPColumn>
		public void Add(SPColumn value)
		{
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add(UnwrapHelper(value));
		}

		public  bool Contains(SPColumn value)
		{
			// The argument is unwrapped first, so a wrapper is matched by its core object under
			// the backing list's own equality rather than by wrapper identity; null is passed on
			// as null.
			return m_List.Contains(UnwrapHelper(value));
		}
		
		public  int IndexOf(SPColumn value)
		{
			return m_List.IndexOf(UnwrapHelper(value));
		}
		
		public  void Insert(int index, SPColumn value)
		{
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
		
		public  bool Remove(SPColumn value)
		{
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// IList.Remove returns nothing, so Contains is checked first to produce the result; an
			// item not in the list gives false.
			bool b = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return b;
		}
		
		public  void CopyTo(SPColumn[] array, int index)
		{
			IEnumerator ie = GetEnumerator();
			// Copying stops at the end of the array instead of throwing: with five items, a
			// length-4 array and index 2, only the first two items land in slots 2 and 3.
			while (ie.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(ie.Current), index++);
		}
		
		public new IEnumerator<SPColumn> GetEnumerator()
		{
			// The static Wrap is passed as the delegate, so each item is converted only when
			// Current is read.
			return new SPColumnEnumerator(m_List.GetEnumerator(), Wrap);
		}
		
        //IList
		public int Add(object value)
		{
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			return m_List.Add(UnwrapHelper(value));
		}

		public  bool Contains(object value)
		{
			return m_List.Contains(UnwrapHelper(value));
		}
		
		public  int IndexOf(object value)
		{
			return m_List.IndexOf(UnwrapHelper(value));
		}
		
		public  void Insert(int index, object value)
		{
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
		
		object System.Collections.IList.this[int index]
		{
			get
			{
				return WrapHelper(m_List[index]);
			}	
			set
			{ 
				if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value);
			}
		}
		
		public  void Remove(object value)
		{
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Remove(UnwrapHelper(value));
		}
		
		public  void CopyTo(Array array, int index)
		{
			IEnumerator ie = m_List.GetEnumerator();
			while (ie.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(ie.Current), index++);
		}

        

        /// <summary>
        /// An item that is already an SPColumn is returned as is; any other non-null item is cast
        /// to ibr30bz, so a value of another type throws InvalidCastException.
        /// </summary>
        static object Wrap(object o)
        {
			if (o is SPColumn)
				return o;
		
			return new SPColumn((nsoftware.core.ibr30bz) o);	
        }

        /// <summary>
        /// The reverse of Wrap: core objects pass through, and anything else must be an SPColumn or
        /// the cast throws InvalidCastException.
        /// </summary>
        static object Unwrap(object o)
        {
            if (o is nsoftware.core.ibr30bz)
                return o;
			return ((SPColumn) o).Unwrap();
        }

        /// <summary>
        /// Null stays null in both directions, so Wrap and Unwrap never receive null.
        /// </summary>
        object WrapHelper(object o)
        {
			return (o == null) ? null : Wrap(o);
        }

        object UnwrapHelper(object o)
        {
			return (o == null) ? null : Unwrap(o);
        }
		
		public int Count {get { return m_List.Count;}}
		public bool IsSynchronized { get { return m_List.IsSynchronized;}}
		public object SyncRoot { get { return m_List.SyncRoot;}}

        /// <summary>
        /// Adds a clone of each item rather than the item itself, going through Add, so a read-only
        /// target throws on the first item.
        /// </summary>
        public void AddRange(SPColumnList coll)
        {
			foreach(SPColumn item in coll)
				Add((SPColumn) item.Clone());
        }

        public  void Clear()
        {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Clear();
        }
		public  bool IsFixedSize {get { return m_List.IsFixedSize;}}
		/// <summary>
		/// Reports this wrapper's flag, not the backing list's own IsReadOnly.
		/// </summary>
		public  bool IsReadOnly {get { return readOnly;}}

        public  void RemoveAt(int index)
        {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List.RemoveAt(index);
        }


        public SPColumn this[int index]
        { 
			get 
			{
				return (SPColumn) WrapHelper(m_List[index]);
			}
			set
			{
				if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value);
			}
		}
		
		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// The non-generic path hands the raw enumerator and Wrap to ibr30ed instead of to
			// SPColumnEnumerator.
			return new nsoftware.core.ibr30ed(m_List.GetEnumerator(), Wrap);
		}
	
        /// <summary>
        /// Fills a fresh ibr30b list directly and skips the read-only check, so even a read-only
        /// list can be cloned; the copy holds the core object of each item's Clone and keeps the
        /// same flag.
        /// </summary>
        public object Clone()
        {
            nsoftware.core.j2cs.ibr30b res = new nsoftware.core.j2cs.ibr30b();
            for (int x = 0; x < Count; x++)
            {
                res.Add(UnwrapHelper(this[x].Clone()));
            }
            return new SPColumnList(res, readOnly);
        }
    }
	
	/// <summary>
	/// Adapts an untyped enumerator over core objects by applying the supplied delegate to the
	/// current item.
	/// </summary>
	public class SPColumnEnumerator: IEnumerator<SPColumn>
    {
        IBDotNetWrap Wrap;
        System.Collections.IEnumerator m_Enumerator = null;
        internal SPColumnEnumerator(System.Collections.IEnumerator enumerator, IBDotNetWrap wrap)
        {
            m_Enumerator = enumerator;
            Wrap = wrap;
        }
		
		protected object WrapHelper(object o)
		{
			return o == null ? null : Wrap(o);
		}

		public SPColumn Current
		{
			// Each read of Current calls the delegate again, and for a core object that builds a
			// new wrapper every time.
			get { return (SPColumn) WrapHelper(m_Enumerator.Current); }
		}
		
		object IEnumerator.Current
		{
			get { return WrapHelper(m_Enumerator.Current); }
		}
		
		public bool MoveNext()
		{
			return m_Enumerator.MoveNext();
		}
		
		public void Reset()
		{
			m_Enumerator.Reset();
		}
		
		public void Dispose()
		{
			// Only drops the inner enumerator reference; MoveNext, Reset or Current called after
			// this dereference null.
			m_Enumerator = null;
		}
    }
}
