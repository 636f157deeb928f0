/*
 * Declares the COM interop view of the Active Accessibility IAccessible interface, identified by
 * its interface GUID and marked as an embedded type identifier. Each member is bound to a fixed
 * dispatch ID rather than to vtable order. Every member except accParent and accChildCount takes
 * an optional VARIANT child argument that picks which child of the object the call targets.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Accessibility
{
    [ComImport, TypeIdentifier, Guid("618736E0-3C3D-11CF-810C-00AA00389B71")]
    public interface IAccessible
    {
        object accParent
        {
            [DispId(-5000)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        int accChildCount
        {
            [DispId(-5001)]
            get;
        }
        /// <summary>
        /// The name is exposed as an indexer renamed to accName, with the getter and setter sharing
        /// one dispatch ID.
        /// </summary>
        [IndexerName("accName")]
        string this[[MarshalAs(UnmanagedType.Struct), Optional, In] object varChild]
        {
            [DispId(-5003)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(-5003)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(-5004)]
        string get_accValue([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(-5006)]
        object get_accRole([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        [DispId(-5007)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_accState([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        [DispId(-5014)]
        void accSelect([In] int flagsSelect, [MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        /// <summary>
        /// Reports the screen rectangle through four out parameters: left, top, width and height.
        /// </summary>
        [DispId(-5015)]
        void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        [DispId(-5018)]
        void accDoDefaultAction([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        /// <summary>
        /// Pairs with get_accValue under the same dispatch ID, declared as two methods instead of a
        /// property.
        /// </summary>
        [DispId(-5004)]
        void set_accValue([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild, [MarshalAs(UnmanagedType.BStr), In] string pszValue);
    }
}
