/*
 * The managed event interface of the OCR class's outgoing events, which the event provider
 * implements. The provider hooks no event yet, so the interface declares none.
 */
namespace CrystalOCRLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public interface _ICrystalOCRClassEvents_Event
    {
    }
}
