/*
 * Wraps a COM object as a connection point container and looks up one event connection point by a
 * fixed interface ID. It also holds an empty ArrayList for event sink helpers. The constructor
 * only casts and stores the container. Init sets the connection point and the list, which stay
 * null until it runs. Dispose runs Finalize through reflection, then suppresses finalization.
 */
namespace CrystalOCRLib
{
    using System;
    
    
    internal sealed partial class _ICrystalOCRClassEvents_EventProvider : _ICrystalOCRClassEvents_Event, System.IDisposable
    {

        /// <summary>
        /// Set by the constructor's cast, which throws if the object does not implement the
        /// interface.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid tmp = new System.Guid(new byte[] {
                    ((byte)(111)),
                    ((byte)(14)),
                    ((byte)(194)),
                    ((byte)(31)),
                    ((byte)(229)),
                    ((byte)(247)),
                    ((byte)(19)),
                    ((byte)(67)),
                    ((byte)(182)),
                    ((byte)(107)),
                    ((byte)(200)),
                    ((byte)(116)),
                    ((byte)(199)),
                    ((byte)(50)),
                    ((byte)(237)),
                    ((byte)(69))});
            // A failing HRESULT surfaces as an exception, which leaves both fields below unset.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public _ICrystalOCRClassEvents_EventProvider(object pObject)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pObject));
        }

        public void Dispose()
        {
            // Finalize is protected on Object, so it is reached by reflection; SuppressFinalize
            // then stops the runtime from running it again.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }

    }
}
