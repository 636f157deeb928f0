// Stand-in for the crypto and MIME toolkit 016 is written on, which no registry serves: the base classes, helpers
// and constants 016 calls (SBUtils, SBTypes, SBSHA2, SBConstants, SBASN1Tree).
using System;

namespace SBUtils
{
	public class TSBControlBase : System.ComponentModel.Component { }

	public class TSBDisposableBase : IDisposable
	{
		protected bool FDisposed;
		public void Dispose() { Dispose(true); }
		protected virtual void Dispose(bool Disposing) { FDisposed = true; }
	}

	public delegate void TSBProgressEvent(object Sender, long Total, long Current, ref bool Cancel);

	public class ESecureBlackboxError : Exception
	{
		public int ErrorCode;
		public ESecureBlackboxError(string Message) : base(Message) { }
		public ESecureBlackboxError(string Message, int Code, int Fake) : base(Message) { ErrorCode = Code; }
		public ESecureBlackboxError(string Message, int Code, bool InsertCodeToErrorMessage, int Fake)
			: base(InsertCodeToErrorMessage ? Message + " (" + Code + ")" : Message) { ErrorCode = Code; }
	}

	public class __Global
	{
		public static bool SameText(string S1, string S2) { return string.Compare(S1, S2, StringComparison.OrdinalIgnoreCase) == 0; }
		public static string Trim(string S) { return S == null ? "" : S.Trim(); }
		public static long Min(long A, long B) { return Math.Min(A, B); }
		public static byte[] BytesOfString(string S) { return System.Text.Encoding.GetEncoding(28591).GetBytes(S ?? ""); }
		public static string StringOfBytes(byte[] B) { return B == null ? "" : System.Text.Encoding.GetEncoding(28591).GetString(B); }
		public static byte[] CloneArray(byte[] B) { return B == null ? null : (byte[])B.Clone(); }
		public static void SetLength(ref string S, int Length) { S = (S ?? "").PadRight(Length).Substring(0, Length); }
		public static void SetLength<T>(ref T[] A, int Length) { Array.Resize(ref A, Length); }
		// Disposes what it is given and clears the reference.
		public static void FreeAndNil(ref object O)
		{
			IDisposable D = O as IDisposable;
			if (D != null)
				D.Dispose();
			O = null;
		}
	}
}

namespace SBTypes { public class SBType { } }
namespace SBSHA2 { public struct TSHA2StaticContext { } }

namespace SBConstants
{
	public class __Global
	{
		// Object identifiers, as the bytes of their encoded value.
		public static readonly byte[] SB_OID_CONTENT_TYPE = { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x09, 0x03 };
		public static readonly byte[] SB_OID_PKCS7_DATA = { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x07, 0x01 };
	}
}

namespace SBASN1Tree
{
	public class __Global
	{
		// A tag-length-value with a short length, as an attribute's value.
		public static byte[] FormatAttributeValue(int Tag, byte[] Value)
		{
			byte[] Result = new byte[Value.Length + 2];
			Result[0] = (byte)Tag;
			Result[1] = (byte)Value.Length;
			Value.CopyTo(Result, 2);
			return Result;
		}
	}
}
