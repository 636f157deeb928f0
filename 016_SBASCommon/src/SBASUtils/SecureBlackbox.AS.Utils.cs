/*
 * Stream and text helpers for writing AS messages. CopyStream copies in 8192-byte chunks, with an
 * optional offset, an optional position restore, and a progress callback that can cancel.
 * WriteField, WriteLine and WriteLineA write CRLF-terminated header lines, and QuoteMessageID
 * wraps IDs in angle brackets. SplitStringAndRemoveEmptyEntries splits on several separators and
 * drops empty pieces, and Include ORs a header scope flag into a UInt16 set.
 */
using System;
using System.IO;

using SBConstants;
using SBUtils;
using TPasswordString = System.String;
using TPasswordStringA = System.String;
using SBXMLConstants;
using SBX509;
using SBSHA2;
using SBTSPClient;
using SBCertificateValidator;
using SBTSPCommon;
using SBMIMEUtils;
using SBStringUtils;
using SBMIME;
using SBUtils;
using SBPKCS7;
using SBByteArrays;
using SBArrayUtils;
using SBHashFunctionCryptoAPI;
using SBMIMEConstants;
using SBMIMECommonStructs;
using SBMessageMLDSA;
using SBStreams;
using SBConsts;
using SBConsts;
using SBMIMEStructs;
using SBMD5;
using SBSHA1;
using SBASCommon;

namespace SBASUtils 
{
#pragma warning disable 109
public class __Global // unit SBASUtils
{
  #region Functions
	//* The function copies data from one stream into another.

public static Int64 CopyStream(System.IO.Stream Source, System.IO.Stream Dest, Int64 Offset, Int64 Count, bool PreservePosition, TSBProgressEvent ProgressEvent)
{
	Int64 Result;
  
	byte[] Buffer = default(byte[]);
	Int64 SrcPos = 0;
	Int64 TotalCount = 0;
	Int64 BytesToRead = 0;
	Int64 BytesRead = 0;
	Result = 0;
	// Count 0 copies nothing and returns 0. A negative Count means copy until the source is
	// exhausted.
	if (Count == 0)
		return Result;
	
	// The position is saved only when an explicit Offset is given. With a negative Offset, copying
	// starts at the current position and the position is left where the copy ends.
	if (PreservePosition && Offset >= 0)
	{
		
		SrcPos = Source.Position;
	}
	
	try
	{
		
		SBUtils.__Global.SetLength(ref Buffer, 8192);
		if (Offset >= 0) {
			Source.Position = Offset;
		}
		
		// TotalCount goes to the progress callback: the fixed target for a positive Count, or a
		// running total for a negative Count.
		if (Count < 0)
			TotalCount = 0;
		else
			TotalCount = Count;
		while (true)
		{
			// A positive Count is decremented after each write, so the loop ends when it reaches
			// 0. For example, Count 20000 reads 8192, then 8192, then 3616.
			if (Count > 0)
				BytesToRead = SBUtils.__Global.Min(Count, 8192);
			else if (Count == 0)
				break;
			else
				BytesToRead = 8192;
			BytesRead = Source.Read(Buffer, 0, (int) BytesToRead);
			// A source that runs out early ends the copy, so Result can be smaller than Count.
			if (BytesRead == 0)
				break;
			Dest.Write(Buffer, 0, (int) BytesRead);
			if (Count > 0)
				Count -= BytesRead;
			else
				TotalCount += BytesRead;
			Result += BytesRead;
			// Cancel is checked after the chunk is already written, so cancelling never undoes
			// data written to Dest.
			bool Cancel = false;
			if (ProgressEvent != null)
				ProgressEvent(null, TotalCount, Result, ref Cancel);
			if (Cancel)
				break;
}
	}
	finally
	{
		// Runs even when Read or Write throws, so the source position is restored on failure too.
		if (PreservePosition && Offset >= 0)
		{
			
			Source.Position = SrcPos;
		}
		
		Buffer = null;
	}
	return Result;
}

	/// <summary>
	/// Adds only the missing brackets: "abc" becomes "&lt;abc&gt;", "&lt;abc" becomes
	/// "&lt;abc&gt;", and "" is returned unchanged.
	/// </summary>
	public static string QuoteMessageID(string MessageID)
	{
		string Result;
		Result = MessageID;
		if (Result == "")
			return Result;
		else if (Result[0] != '<') {
			Result = "<" + Result;
		}
		
		if (Result[@Result.Length - 1] != '>') {
			Result += ">";
		}
		
		return Result;
	}

	internal static bool SameText(string S1, string S2)
	{
		bool Result;
		// Ignores case under the current culture's rules and returns true on an exact match apart
		// from case.
		Result = string.Compare(S1, S2, true) == 0;
		return Result;
	}

	public static void WriteField(System.IO.Stream Stream, string Name, string Value)
	{
		byte[] Data = default(byte[]);
		try
		{
			
			// Writes one header line in the form "Name: Value" followed by CRLF. Nothing is
			// escaped or folded.
			Data = SBUtils.__Global.BytesOfString(Name + ": " + Value + "\r\n");
			Stream.Write(Data, (int) 0, (int) (Data != null?Data.Length : 0));
		}
		finally
		{
			Data = null;
		}
	}

	public static void WriteLineA(System.IO.Stream Stream, byte[] Line)
	{
		byte[] EOL = default(byte[]);
		try
		{
			
			// The CRLF is written after the raw bytes as a separate write, so the content of Line
			// is not converted.
			EOL = SBUtils.__Global.BytesOfString("\r\n");
			Stream.Write(Line, (int) 0, (int) (Line != null?Line.Length : 0));
			Stream.Write(EOL, (int) 0, (int) (EOL != null?EOL.Length : 0));
		}
		finally
		{
			EOL = null;
		}
	}

	public static void WriteLine(System.IO.Stream Stream, string Line)
	{
		byte[] LineBytes = default(byte[]);
		try
		{
			
			LineBytes = SBUtils.__Global.BytesOfString(Line + "\r\n");
			Stream.Write(LineBytes, (int) 0, (int) (LineBytes != null?LineBytes.Length : 0));
		}
		finally
		{
			LineBytes = null;
		}
	}

	//* Splits a string x into substrings, each of them delimited by any of seperators, and removes all occurences of empty entries.

	public static string[] SplitStringAndRemoveEmptyEntries(string S, string[] Sep)
	{
		// Repeatedly cuts at the earliest separator found and keeps the non-empty pieces. For
		// example, "a,,b;c" with {",", ";"} gives "a", "b", "c". When two separators match at the
		// same position, the one earlier in Sep wins. Empty separators are ignored, a null Sep
		// returns S as one piece, and a null or empty S returns an empty array.
		string[] Result;
		
		string T = null;
		string Extracted = null;
		int SepCount = 0;
		int[] FoundPos = default(int[]);
		int MinPos = 0;
		int MinInd = 0;
		int I = 0;
		int J = 0;
		int SepInd = 0;
		string[] c_return_value = default(string[]);
		try
		{
			
			c_return_value = new string[0];
			SepCount = (Sep != null? Sep.Length : 0);
			SBUtils.__Global.SetLength(ref FoundPos, SepCount);
			T = S;
			while (true)
			{
				if (!((T != null? T.Length : 0) > 0))
					break;
				// The starting minimum is T's length, so any real match is smaller, and MinInd
				// stays -1 when none is found.
				MinPos = (T != null? T.Length : 0);
				MinInd = -1;
				{
					int stop = SepCount - 1;
					I = 0;
					// This guard keeps the do-while from running when there are no separators,
					// which would index past Sep.
					if (I <= stop)
					{
						stop++;
						do
						{
							if (Sep[I] != "")
							{
								
								FoundPos[I] = T.IndexOf(Sep[I]);
								if (FoundPos[I] != -1 && FoundPos[I] < MinPos)
								{
									
									MinPos = FoundPos[I];
									MinInd = I;
								}
								
							}
							else
							{
								
								FoundPos[I] = -1;
							}
							
							I++;
						} while(I != stop);
					}
				}
				if (MinInd >= 0)
				{
					Extracted = T.Substring(0, MinPos);
					// Skips past the matched separator as well as the extracted text, so the next
					// search starts right after it.
					T = T.Substring(MinPos + ((Sep[MinInd] != null? Sep[MinInd].Length : 0)));
					if (Extracted != "")
					{
						SepInd = (c_return_value != null? c_return_value.Length : 0);
						SBUtils.__Global.SetLength(ref c_return_value, SepInd + 1);
						c_return_value[SepInd] = Extracted;
					}
					
				}
				else
				{
					// No separator remains, so the rest of T is the last piece, kept if non-empty.
					if (T != "")
					{
						SepInd = (c_return_value != null? c_return_value.Length : 0);
						SBUtils.__Global.SetLength(ref c_return_value, SepInd + 1);
						c_return_value[SepInd] = T;
					}
					break;
				}
			}
		}
		finally
		{
			FoundPos = null;
		}
		Result = c_return_value;
		return Result;
	}

	/// <summary>
	/// Sets the bit without clearing others. For example, Scopes 1 with Scope 8 gives 9, and
	/// including a flag already present changes nothing.
	/// </summary>
	internal static void Include(ref UInt16 Scopes, UInt16 Scope)
	{
		Scopes = (UInt16) (Scopes | Scope);
	}
  #endregion

} /*unit*/
#pragma warning restore 109
} // namespace
