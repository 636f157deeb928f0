/*
 * Wraps a core ibr30u object as a public type with Name and Value properties, forwarding each read
 * and write to it and rethrowing a core ibr30b6 failure from a setter as InSPException. The
 * internal constructor adopts an existing core object and Unwrap returns it, which is how
 * SPParamList stores core objects while handing out SPParam wrappers. After Dispose the reference
 * is null, so only the two descriptive helpers stay usable, returning an empty array and false.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.InSP;

namespace nsoftware.InSP
{
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class SPParam: ICloneable, IDisposable, IDescriptiveProps
    {
        // The core object being wrapped.
		private nsoftware.core.ibr30u obj  =null;
		
		/// <summary>
		/// The core object is created with no arguments, so both properties start with whatever
		/// ibr30u supplies.
		/// </summary>
		public SPParam() 
		{
			obj = new nsoftware.core.ibr30u();
		}

		
		#region "Internal methods"

        internal SPParam (nsoftware.core.ibr30u obj)
        {
			this.obj = obj;

		}

		internal nsoftware.core.ibr30u Unwrap()
		{
			return obj;
		}

		#endregion
		
		#region "Public Properties"

        [DefaultValue("")]
        public string Name
        {
            get { return obj.c(); }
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

        [DefaultValue("")]
        public string Value
        {
            get { return obj.a(); }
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
	
		#endregion
		
		#region "Public Methods"

        public void Dispose()
        {
           
			if ((obj != null) && (obj is IDisposable)){
				((IDisposable)obj).Dispose();
			}
			obj=null;
		}

        public object Clone()
        {
			// The copy comes from the core object's b call rather than Clone, and that result must
			// be an ibr30u for the cast to succeed.
			return new SPParam ((nsoftware.core.ibr30u) obj.b());
        }

        #endregion
		
		#region "helpers"
		
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public string[] GetDescriptiveProps()
        {
            if (obj is IDescriptiveProps)
            {
                return ((IDescriptiveProps)obj).GetDescriptiveProps();
            }
            return new string[0];
        }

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
