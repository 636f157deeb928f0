/*
 * Wraps a core ibr30bz object as a public column type; every property reads from and writes to
 * that object, and the wrapper stores nothing else. The public constructors build a fresh core
 * object from their arguments, while the internal constructor adopts an existing one and Unwrap
 * hands that same reference back, which is how SPColumnList moves between the two forms. Each
 * setter rethrows a core ibr30b6 exception as InSPException, while getters call straight through
 * without a catch. Dispose releases the core object and nulls the reference, after which getters,
 * setters and Clone dereference null, so a disposed column must not be used again.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.InSP;

namespace nsoftware.InSP
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid show this column's properties as expandable
    /// child rows when the column appears as a property of another object.
    /// </summary>
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class SPColumn: ICloneable, IDisposable, IDescriptiveProps
    {
        // The core object being wrapped.
		private nsoftware.core.ibr30bz obj  =null;
		/// <summary>
		/// Builds a column on a core object created with no arguments, so every starting value
		/// comes from ibr30bz.
		/// </summary>
		public SPColumn() 
		{
			obj = new nsoftware.core.ibr30bz();
		}
		/// <summary>
		/// These overloads pass their arguments straight to the matching ibr30bz constructor with
		/// no checking here, and an exception thrown there is not converted to InSPException the
		/// way setter failures are.
		/// </summary>
		public SPColumn (string name, string displayName) 
		{
			obj = new nsoftware.core.ibr30bz (name, displayName);
		}
		public SPColumn (string name, string displayName, string columnType) 
		{
			obj = new nsoftware.core.ibr30bz (name, displayName, columnType);
		}
		public SPColumn (string name, string displayName, bool primaryKey) 
		{
			obj = new nsoftware.core.ibr30bz (name, displayName, primaryKey);
		}
		public SPColumn (string name, string displayName, string columnType, bool primaryKey) 
		{
			obj = new nsoftware.core.ibr30bz (name, displayName, columnType, primaryKey);
		}

		
		#region "Internal methods"

        /// <summary>
        /// Adopts an existing core object without copying it, so changes made through this wrapper
        /// are seen by every other wrapper around the same object.
        /// </summary>
        internal SPColumn (nsoftware.core.ibr30bz obj)
        {
			this.obj = obj;

		}

		/// <summary>
		/// Returns the wrapped reference itself, letting lists store the core object instead of the
		/// wrapper.
		/// </summary>
		internal nsoftware.core.ibr30bz Unwrap()
		{
			return obj;
		}

		#endregion
		
		#region "Public Properties"

        /// <summary>
        /// DefaultValue only tells designers and serializers which value counts as unchanged; it
        /// does not initialize the property, whose value always comes from the core object.
        /// </summary>
        [DefaultValue("")]
        public string ColumnName
        {
            get { return obj.e(); }
            set
            {
                try 
                {
                    obj.d(value);
                }
                catch (nsoftware.core.ibr30b6 exception)
                {
                    // Callers therefore catch InSPException rather than ibr30b6 for failures in
                    // the core setter; every setter below follows the same pattern.
                    throw new InSPException (exception);
                }
            }
        }

        [DefaultValue("")]
        public string ColumnType
        {
            get { return obj.a(); }
            set
            {
                try 
                {
                    obj.g(value);
                }
                catch (nsoftware.core.ibr30b6 exception)
                {
                    throw new InSPException (exception);
                }
            }
        }

        [DefaultValue("")]
        public string DisplayName
        {
            get { return obj.c(); }
            set
            {
                try 
                {
                    obj.a(value);
                }
                catch (nsoftware.core.ibr30b6 exception)
                {
                    throw new InSPException (exception);
                }
            }
        }

        [DefaultValue(false)]
        public bool FromBaseType
        {
            get { return obj.i(); }
            set
            {
                try 
                {
                    obj.a(value);
                }
                catch (nsoftware.core.ibr30b6 exception)
                {
                    throw new InSPException (exception);
                }
            }
        }

        /// <summary>
        /// The designer default is 255; the int is passed on unchanged, so any range check happens
        /// in the core object.
        /// </summary>
        [DefaultValue(255)]
        public int MaxLength
        {
            get { return obj.h(); }
            set
            {
                try 
                {
                    obj.a(value);
                }
                catch (nsoftware.core.ibr30b6 exception)
                {
                    throw new InSPException (exception);
                }
            }
        }

        [DefaultValue("")]
        public string Name
        {
            get { return obj.l(); }
            set
            {
                try 
                {
                    obj.e(value);
                }
                catch (nsoftware.core.ibr30b6 exception)
                {
                    throw new InSPException (exception);
                }
            }
        }

        [DefaultValue(false)]
        public bool PrimaryKey
        {
            get { return obj.k(); }
            set
            {
                try 
                {
                    obj.c(value);
                }
                catch (nsoftware.core.ibr30b6 exception)
                {
                    throw new InSPException (exception);
                }
            }
        }

        [DefaultValue("")]
        public string RawXML
        {
            get { return obj.d(); }
            set
            {
                try 
                {
                    obj.f(value);
                }
                catch (nsoftware.core.ibr30b6 exception)
                {
                    throw new InSPException (exception);
                }
            }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return obj.g(); }
            set
            {
                try 
                {
                    obj.b(value);
                }
                catch (nsoftware.core.ibr30b6 exception)
                {
                    throw new InSPException (exception);
                }
            }
        }

        [DefaultValue(false)]
        public bool Required
        {
            get { return obj.n(); }
            set
            {
                try 
                {
                    obj.e(value);
                }
                catch (nsoftware.core.ibr30b6 exception)
                {
                    throw new InSPException (exception);
                }
            }
        }

        /// <summary>
        /// The declared default is cmoAdd, the enum member with value 0.
        /// </summary>
        [DefaultValue(ColumnUpdateOps.cmoAdd)]
        public ColumnUpdateOps UpdateOp
        {
            // The core value is cast without a range check, so an int outside 0 to 2 comes back as
            // an unnamed ColumnUpdateOps value.
            get { return (ColumnUpdateOps) obj.m(); }
            set
            {
                try 
                {
                    // The enum is passed as its number: cmoAdd gives 0, cmoDelete 1 and cmoUpdate
                    // 2.
                    obj.b((int) value);
                }
                catch (nsoftware.core.ibr30b6 exception)
                {
                    throw new InSPException (exception);
                }
            }
        }
	
		#endregion
		
		#region "Public Methods"

        /// <summary>
        /// Disposes the core object only when it implements IDisposable, then drops the reference;
        /// a second call finds obj null and does nothing more.
        /// </summary>
        public void Dispose()
        {
           
			if ((obj != null) && (obj is IDisposable)){
				((IDisposable)obj).Dispose();
			}
			obj=null;
		}

        /// <summary>
        /// Wraps the result of the core object's Clone in a new SPColumn through the internal
        /// constructor; the cast requires that result to be an ibr30bz.
        /// </summary>
        public object Clone()
        {
			return new SPColumn ((nsoftware.core.ibr30bz) obj.Clone());
        }

        #endregion
		
		#region "helpers"
		
        /// <summary>
        /// Hidden from code completion; it forwards to the core object when that implements
        /// IDescriptiveProps and otherwise returns an empty array, which is also the result after
        /// Dispose because a null reference fails the is test.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public string[] GetDescriptiveProps()
        {
            if (obj is IDescriptiveProps)
            {
                return ((IDescriptiveProps)obj).GetDescriptiveProps();
            }
            return new string[0];
        }

        /// <summary>
        /// Same forwarding as above, answering false when the core object lacks IDescriptiveProps
        /// or has already been released.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool GetShouldSerialize()
        {
            if (obj is IDescriptiveProps)
            {
                return ((IDescriptiveProps)obj).GetShouldSerialize();
            }
            return false;
        }

		#endregion
	}
}
