/*
 * Declares the COM interop types through which managed code reaches the task designer.
 * IAM9CallbackGUI serves lookups, parameter encryption and named-string storage. IAM9TaskBuilder
 * edits and persists tasks, and ProductType reports the edition. Every string crosses the boundary
 * as a BSTR. The event provider keeps only a weak link to the object's connection-point container
 * and resolves the event connection point in Init. Init must run before the connection point or
 * sink list is used.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Reflection;

namespace Interop.AM9TB
{
    /// <summary>
    /// Its constructor is internal, so sinks can only be created from inside this assembly.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IAM9TaskBuilderEvents_SinkHelper : IAM9TaskBuilderEvents
    {
        /// <summary>
        /// Starts at zero and is public, so the code holding the sink can record a value here.
        /// </summary>
        public int m_dwCookie;
        internal IAM9TaskBuilderEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    internal sealed partial class IAM9TaskBuilderEvents_EventProvider : IAM9TaskBuilderEvents_Event, IDisposable
    {
        /// <summary>
        /// A weak reference, so the provider alone does not keep the COM object alive.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        #region Event Hooking Methods
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // These 16 bytes follow the Guid(byte[]) layout, in which the first three fields are
            // little-endian, and name the connection point requested below.
            Guid CPGuid = new Guid(new byte[] 
               { 
                  0x7E, 0xD8, 0x8B, 0x1D, 0x36, 0xFA, 0xDC, 0x42, 
                  0xB1, 0xF9, 0x08, 0x8D, 0x60, 0x4D, 0x97, 0x3C
               }
            );
            // Target returns null once the wrapped object has been collected, so Init depends on
            // the container still being alive.
            IConnectionPointContainer tmpConnectionPointContainer = (IConnectionPointContainer)m_wkConnectionPointContainer.Target;
            tmpConnectionPointContainer.FindConnectionPoint(ref CPGuid, out tmpConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        #endregion
        public IAM9TaskBuilderEvents_EventProvider(Object RCWFromObj)
        {
            // The cast runs here, so an object lacking IConnectionPointContainer fails at
            // construction rather than later in Init.
            this.m_wkConnectionPointContainer =
               new WeakReference((IConnectionPointContainer)RCWFromObj, false);
        }
        public void Dispose()
        {
            // Calls the instance's Finalize method through reflection, then suppresses
            // finalization so the collector does not run it a second time.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// This is an IUnknown-based interface, so calls bind by vtable slot in declaration order, not
    /// by DispId.
    /// </summary>
    [Guid("382D737F-61E2-415C-9415-D0F3858E8CA4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    [ComImport]
    public interface IAM9CallbackGUI
    {
        /// <summary>
        /// Returns an int result, and the edited expression comes back through the out BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        int ShowExpressionBuilder([In, MarshalAs(UnmanagedType.BStr)] string strExpression, [MarshalAs(UnmanagedType.BStr)] out string strNewExpression);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetManagedTaskList();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVariableList();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAllVariables();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDatasetList();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetArrayList();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLabelList();
        
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDatasetColumns([In, MarshalAs(UnmanagedType.BStr)] string strDatasetName);
        
        [DispId(9)]
        int BelveNexVersion
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            get;
        }
        
        /// <summary>
        /// Reports success as a bool, and the ciphertext is returned through the out parameter.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        bool EncryptParameter([In, MarshalAs(UnmanagedType.BStr)] string strToEncrypt, [In, MarshalAs(UnmanagedType.BStr)] string strPassPhrase, [MarshalAs(UnmanagedType.BStr)] out string strEncrypted);
        
        /// <summary>
        /// Unlike EncryptParameter, the out parameter comes before the pass phrase, so callers must
        /// keep this argument order.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        bool DecryptParameter([In, MarshalAs(UnmanagedType.BStr)] string strEncrypted, [MarshalAs(UnmanagedType.BStr)] out string strDecrypted, [In, MarshalAs(UnmanagedType.BStr)] string strPassPhrase);
        
        /// <summary>
        /// Declared ahead of DispId 12, and slot order follows this position, so moving it would
        /// shift every later vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSessionDefinitions([In, MarshalAs(UnmanagedType.BStr)] string ActionName);
        
        /// <summary>
        /// Named strings are keyed by Name, and the bool reports whether the store accepted the
        /// value.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetNamedString([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetNamedString([In, MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] out string Value);
        
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        bool DeleteNamedString([In, MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        bool NamedStringExists([In, MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAllNamedStrings();
        
        [DispId(101), MethodImpl(MethodImplOptions.InternalCall)]
        ProductType GetBelveNexProductType();
    }
    /// <summary>
    /// No InterfaceType is given, so the interface binds as dual by default.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("FAEB09C3-B72D-44D8-B18A-C1A7B7E69905")]
    public interface IAM9TaskBuilder
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void AddTaskStep([In, MarshalAs(UnmanagedType.BStr)] string StepTagline);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void SaveTaskFile([In, MarshalAs(UnmanagedType.BStr)] string TaskFilename);
        
        /// <summary>
        /// ShowErrors is passed straight through as a bool to the designer's open call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void OpenTask([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] bool ShowErrors);
    }
    [Guid("FD9EFCDB-383E-4FB7-AFCC-0257EF1C791B")]
    public enum ProductType
    {
        AMDemo = 0,
        AMPro = 1,
        AMPremium = 2,
        BPADemo = 50,
        /// <summary>
        /// In hex, 0x33 is 51, so the BPA editions run consecutively from 50 through 53.
        /// </summary>
        BPAStandard = 0x33,
        BPAEnterprise = 0x34,
        BPADataCenter = 0x35
    }
}
