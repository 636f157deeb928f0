/*
 * Error type raised for AS3 message and receipt problems, such as receipt settings that fail
 * validation; each constructor only passes its message, code and flags on to the shared AS message
 * error base.
 */
using System.Runtime.InteropServices;

namespace SBAS3
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class EElAS3MessageError : SBASCommon.EElASMessageError
	{
		public EElAS3MessageError(string Message) : base(Message)
		{
		}
		public EElAS3MessageError(string Message, int Code, [DefaultParameterValue(0)] int Fake) : base(Message, Code, Fake)
		{
		}
		public EElAS3MessageError(string Message, int Code, bool InsertCodeToErrorMessage, [DefaultParameterValue(0)] int Fake) : base(Message, Code, InsertCodeToErrorMessage, Fake)
		{
		}
	}
} // namespace
