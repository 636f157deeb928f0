// Stand-in for the toolkit's MIME units (SBMIME, SBMIMEEnc, SBStreams): header fields with parameters, written and
// read; base64 and binary part streams; a memory stream; boundaries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SBMIME
{
	public enum TElHeaderEncoding { heDefault, he8bit, heQuotedPrintable, heBase64 }

	public class TElMessageHeaderField
	{
		readonly List<KeyValuePair<string, string>> Params = new List<KeyValuePair<string, string>>();
		public string Name;
		public string Value;
		public TElMessageHeaderField(string AName, string AValue) { Name = AName; Value = AValue; }
		public void AddParam(string ParamName, string ParamValue) { Params.Add(new KeyValuePair<string, string>(ParamName, ParamValue)); }
		public int GetParamIndexByName(string ParamName) { return Params.FindIndex(p => SBUtils.__Global.SameText(p.Key, ParamName)); }
		public string GetParamValue(int Index) { return Index < 0 ? "" : Params[Index].Value; }
		public string GetParamValue(string ParamName) { return GetParamValue(GetParamIndexByName(ParamName)); }
		public bool ParamExists(string ParamName) { return GetParamIndexByName(ParamName) >= 0; }

		public override string ToString()
		{
			StringBuilder Line = new StringBuilder(Name).Append(": ").Append(Value);
			foreach (KeyValuePair<string, string> p in Params)
				Line.Append("; ").Append(p.Key).Append('=').Append(p.Value.IndexOfAny(" ;,=\"()<>@:/[]?".ToCharArray()) >= 0 ? "\"" + p.Value + "\"" : p.Value);
			return Line.ToString();
		}

		// "value; name=value; name="value"" as a field's value and parameters.
		public static TElMessageHeaderField Parse(string Name, string Text)
		{
			List<string> Parts = new List<string>();
			StringBuilder Part = new StringBuilder();
			bool Quoted = false;
			foreach (char c in Text)
			{
				if (c == '"') Quoted = !Quoted;
				else if (c == ';' && !Quoted) { Parts.Add(Part.ToString().Trim()); Part.Clear(); }
				else Part.Append(c);
			}
			Parts.Add(Part.ToString().Trim());
			TElMessageHeaderField Field = new TElMessageHeaderField(Name, Parts[0]);
			for (int i = 1; i < Parts.Count; i++)
			{
				int Eq = Parts[i].IndexOf('=');
				if (Eq > 0)
					Field.AddParam(Parts[i].Substring(0, Eq).Trim(), Parts[i].Substring(Eq + 1).Trim());
			}
			return Field;
		}
	}

	public class TElMessageHeader
	{
		readonly List<TElMessageHeaderField> Fields = new List<TElMessageHeaderField>();
		public TElMessageHeaderField AddField(string Name, string Value, bool Encode)
		{
			TElMessageHeaderField Field = new TElMessageHeaderField(Name, Value);
			Fields.Add(Field);
			return Field;
		}
		// The Index-th field of that name, or null.
		public TElMessageHeaderField GetField(string Name, int Index)
		{
			foreach (TElMessageHeaderField Field in Fields)
				if (SBUtils.__Global.SameText(Field.Name, Name) && Index-- == 0)
					return Field;
			return null;
		}

		// Writes the fields, and the empty line that ends a header when Terminate.
		public void Write(Stream Stream, bool Terminate)
		{
			foreach (TElMessageHeaderField Field in Fields)
				SBASWrite(Stream, Field + "\r\n");
			if (Terminate)
				SBASWrite(Stream, "\r\n");
		}

		static void SBASWrite(Stream Stream, string Text)
		{
			byte[] Bytes = SBUtils.__Global.BytesOfString(Text);
			Stream.Write(Bytes, 0, Bytes.Length);
		}

		// Reads a header up to its empty line, unfolding continued lines; the stream is left at the body.
		public static TElMessageHeader Read(Stream Stream)
		{
			TElMessageHeader Header = new TElMessageHeader();
			List<string> Lines = new List<string>();
			StringBuilder Line = new StringBuilder();
			int b;
			while ((b = Stream.ReadByte()) >= 0)
			{
				if (b == '\n')
				{
					string Text = Line.ToString().TrimEnd('\r');
					Line.Clear();
					if (Text.Length == 0)
						break;
					if ((Text[0] == ' ' || Text[0] == '\t') && Lines.Count > 0)
						Lines[Lines.Count - 1] += " " + Text.Trim();
					else
						Lines.Add(Text);
				}
				else
					Line.Append((char)b);
			}
			foreach (string Text in Lines)
			{
				int Colon = Text.IndexOf(':');
				if (Colon > 0)
					Header.Fields.Add(TElMessageHeaderField.Parse(Text.Substring(0, Colon).Trim(), Text.Substring(Colon + 1)));
			}
			return Header;
		}
	}

	public class TElMultiPartList
	{
		public class MetaClass
		{
			public static readonly MetaClass Instance = new MetaClass();
			public byte[] GenerateBoundary() { return SBUtils.__Global.BytesOfString("----=_Part_" + Guid.NewGuid().ToString("N")); }
		}
	}
}

namespace SBMIMEEnc
{
	// A part's body: written through it, it is encoded onto the stream below; read through it, Size bytes of the
	// stream below are decoded. Disposing it leaves the stream below open.
	public abstract class TElMimeEncodingStream : Stream
	{
		protected readonly Stream Inner;
		protected long Remaining;
		protected TElMimeEncodingStream(Stream AInner, int Size, int Flags) { Inner = AInner; Remaining = Size < 0 ? long.MaxValue : Size; }
		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return true; } }
		public override long Length { get { throw new NotSupportedException(); } }
		public override long Position { get { return 0; } set { } }
		public override long Seek(long Offset, SeekOrigin Origin) { throw new NotSupportedException(); }
		public override void SetLength(long Value) { throw new NotSupportedException(); }
		protected int ReadInner(byte[] Buffer, int Offset, int Count)
		{
			int n = Inner.Read(Buffer, Offset, (int)Math.Min(Count, Remaining));
			Remaining -= n;
			return n;
		}
	}

	public class TElBinaryStream : TElMimeEncodingStream
	{
		public TElBinaryStream(Stream AInner, int Size, int Flags) : base(AInner, Size, Flags) { }
		public override int Read(byte[] Buffer, int Offset, int Count) { return ReadInner(Buffer, Offset, Count); }
		public override void Write(byte[] Buffer, int Offset, int Count) { Inner.Write(Buffer, Offset, Count); }
		public override void Flush() { }
	}

	public class TElBase64Stream : TElMimeEncodingStream
	{
		readonly MemoryStream Pending = new MemoryStream();
		byte[] Decoded;
		int DecodedAt;
		public TElBase64Stream(Stream AInner, int Size, int Flags) : base(AInner, Size, Flags) { }

		// Encodes in lines of 76 characters.
		public override void Write(byte[] Buffer, int Offset, int Count)
		{
			Pending.Write(Buffer, Offset, Count);
			int Whole = (int)(Pending.Length / 57) * 57;
			if (Whole > 0)
			{
				byte[] All = Pending.ToArray();
				WriteLines(All, Whole);
				Pending.SetLength(0);
				Pending.Write(All, Whole, All.Length - Whole);
			}
		}

		public override void Flush()
		{
			if (Pending.Length > 0)
				WriteLines(Pending.ToArray(), (int)Pending.Length);
			Pending.SetLength(0);
		}

		void WriteLines(byte[] Data, int Count)
		{
			for (int i = 0; i < Count; i += 57)
			{
				byte[] Line = SBUtils.__Global.BytesOfString(Convert.ToBase64String(Data, i, Math.Min(57, Count - i)) + "\r\n");
				Inner.Write(Line, 0, Line.Length);
			}
		}

		public override int Read(byte[] Buffer, int Offset, int Count)
		{
			if (Decoded == null)
			{
				MemoryStream Text = new MemoryStream();
				byte[] Chunk = new byte[8192];
				int n;
				while ((n = ReadInner(Chunk, 0, Chunk.Length)) > 0)
					Text.Write(Chunk, 0, n);
				StringBuilder Clean = new StringBuilder();
				foreach (char c in SBUtils.__Global.StringOfBytes(Text.ToArray()))
					if (!char.IsWhiteSpace(c))
						Clean.Append(c);
				Decoded = Convert.FromBase64String(Clean.ToString());
			}
			int Copied = Math.Min(Count, Decoded.Length - DecodedAt);
			Array.Copy(Decoded, DecodedAt, Buffer, Offset, Copied);
			DecodedAt += Copied;
			return Copied;
		}
	}
}

namespace SBUtils
{
	public class TElMemoryStream : MemoryStream
	{
		public byte[] Memory
		{
			get { return ToArray(); }
			set { SetLength(0); Write(value, 0, value.Length); Position = 0; }
		}
		public long Size { get { return Length; } }
	}
}

namespace SBStreams
{
	public class __Global
	{
		public static long CopyStream(Stream Source, Stream Dest, long Offset, long Count, bool PreservePosition)
		{
			return SBASUtilsCopy(Source, Dest, Offset, Count, PreservePosition);
		}

		static long SBASUtilsCopy(Stream Source, Stream Dest, long Offset, long Count, bool PreservePosition)
		{
			long Saved = Source.Position;
			Source.Position = Offset;
			byte[] Buffer = new byte[8192];
			long Total = 0;
			int n;
			while (Count > 0 && (n = Source.Read(Buffer, 0, (int)Math.Min(Buffer.Length, Count))) > 0)
			{
				Dest.Write(Buffer, 0, n);
				Total += n;
				Count -= n;
			}
			if (PreservePosition)
				Source.Position = Saved;
			return Total;
		}
	}
}
