/*
 * The task designer's outgoing event interface, whose connection point the event provider looks
 * up by this interface id, and the managed event interface the provider implements. The sink
 * helper handles no event, so neither interface declares one.
 */
using System.Runtime.InteropServices;

namespace Interop.AM9TB
{
    [Guid("1D8BD87E-FA36-42DC-B1F9-088D604D973C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IAM9TaskBuilderEvents
    {
    }

    [ComVisible(false)]
    public interface IAM9TaskBuilderEvents_Event
    {
    }
}
