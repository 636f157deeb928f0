/*
 * Adds and removes S/MIME compressed-data wrapping on AS messages. AssembleHeader writes the
 * pkcs7-mime Content-Type, transfer-encoding and disposition headers, and Compress writes
 * compressed output through a binary or base64 encoding stream chosen by FEncoding.
 * DisassembleHeader reads the same headers back into FEnabled and FEncoding. Decompress then uses
 * that FEncoding to decide whether to base64-decode into an owner-supplied temporary stream before
 * decompressing. All compressor, decompressor and copy progress goes through
 * InternalProgressHandler, and FCancelled is checked after each long step.
 */
using System;
using System.ComponentModel;

using SBUtils;
using SBMessages;
using SBMIME;
using SBMIMEStream;

namespace SBASCommon
{
	/// <summary>
	/// This component serves as a base class for RFC 3274-compliant S/MIME compression.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class TElASSMIMECompression : TElASCompression
	{
		/// <summary>
		/// Compression level passed to the compressor, set to 6 by the constructor, kept within
		/// 1..9 by SetLevel and copied by Assign.
		/// </summary>
		protected internal int FLevel;

		protected internal override void AssembleHeader(TElMessageHeader Header, ushort Scopes)
		{
			// Headers are written only when scope bit 1024 is set, the same bit DisassembleHeader
			// includes once it recognizes compressed data.
			if ((Scopes & 1024) > 0)
			{
				TElMessageHeaderField f;

				f = Header.AddField("Content-Type", "application/pkcs7-mime", false);
				f.AddParam("smime-type", "compressed-data");
				f.AddParam("name", "smime.p7z");

				string s;
				// Any encoding other than dteBinary is labelled base64, matching the stream choice
				// in Compress.
				if (FEncoding == TSBASCompressionTransferEncoding.dteBinary)
					s = "binary";
				else
					s = "base64";
				
				Header.AddField("Content-Transfer-Encoding", s, false);

				f = Header.AddField("Content-Disposition", "attachment", false);
				f.AddParam("filename", "smime.p7z");
			}
		}

		protected internal override void Compress(System.IO.Stream Source, System.IO.Stream Dest)
		{
			FCancelled = false;
			SBMIMEEnc.TElMimeEncodingStream o;
			// The encoding stream wraps Dest, so the compressor writes raw compressed bytes and
			// the encoder turns them into the transfer encoding.
			if (FEncoding == TSBASCompressionTransferEncoding.dteBinary)
				o = new SBMIMEEnc.TElBinaryStream(Dest, -1, 0);
			else
				o = new SBMIMEEnc.TElBase64Stream(Dest, -1, 0);

			try
			{
				TElMessageCompressor c = new TElMessageCompressor();
				try
				{
					c.OnProgress += new TSBProgressEvent(this.InternalProgressHandler);
					c.CompressionLevel = Level;
					c.UseUndefSize = false;
					c.Compress(Source, o, 0);
					
					// On cancellation this returns before Flush, but both finally blocks still
					// free the compressor and the encoder.
					if (FCancelled)
						return;

					o.Flush();
				}
				finally
				{
					object obj = c;
					SBUtils.__Global.FreeAndNil(ref obj);
				}
			}
			finally
			{
				object obj = o;
				SBUtils.__Global.FreeAndNil(ref obj);
			}
		}

		/// <summary>
		/// Size is the byte count of the encoded input; o and f describe a temporary stream that is
		/// only obtained when the input is base64.
		/// </summary>
		protected internal override void Decompress(System.IO.Stream Source, long Size, System.IO.Stream Dest)
		{
			int e;
			System.IO.Stream o = null;
			bool f = false;
			if (FEncoding == TSBASCompressionTransferEncoding.dteBase64)
			{
				// decode the stream first.
				((TElASMessage)FOwner).DoStepStart(TSBASMessageProcessingStep.mpsDecodingCompressed, true);

				((TElASMessage)FOwner).RequestTempStream(out o, out f);
				try
				{
					SBMIMEEnc.TElBase64Stream d = new SBMIMEEnc.TElBase64Stream(Source, (int)Size, 0);
					try
					{
						SBASUtils.__Global.CopyStream(
							d, o, 0, Size, 
							false, new TSBProgressEvent(this.InternalProgressHandler)
						);
						
						// This early return happens before the second try, so the temporary stream
						// is released here and not again by the final finally.
						if (FCancelled)
						{
							((TElASMessage)FOwner).ReleaseTempStream(ref o, f);
							return;
						}

						d.Flush();
					}
					finally
					{
						object obj = d;
						SBUtils.__Global.FreeAndNil(ref obj);
					}

					// The decoded data replaces the original input, so the decompressor reads raw
					// bytes from the start of o, with Size now equal to its decoded length.
					o.Position = 0;
					Source = o;
					Size = o.Length;
				}
				catch
				{
					((TElASMessage)FOwner).ReleaseTempStream(ref o, f);
					throw;
				}
			}

			try
			{
				if ((FOwner != null) && (FOwner is TElASMessage))
					((TElASMessage)FOwner).DoStepStart(TSBASMessageProcessingStep.mpsDecompressing, true);

				TElMessageDecompressor d = new TElMessageDecompressor();
				try
				{
					d.OnProgress += new TSBProgressEvent(this.InternalProgressHandler);
					try
					{
						// Failures become a numeric code: the library's own error code, or 8207
						// for any other exception, which the format below prints as 0x200f.
						e = d.Decompress(Source, Dest, Size);
					}
					catch(ESecureBlackboxError E)
					{
						e = E.ErrorCode;
					}
					catch(Exception)
					{ 
						e = 8207;
					}

					// Cancellation is checked before the error code, so a cancelled run reports no
					// decompression error.
					if (FCancelled)
						return;

					if (e != 0)
						DoError(SBASConstants.__Global.SB_AS_ERROR_DECOMPRESSION_FAILED, string.Format("Message decompression failed with error code: 0x{0:x4}", new object[]  {e}), true, TSBASDispositionModifier.dmError);
				}
				finally
				{
					object obj = d;
					SBUtils.__Global.FreeAndNil(ref obj);
				}
			}
			finally
			{
				((TElASMessage)FOwner).ReleaseTempStream(ref o, f);
			}
		}

		protected internal override void DisassembleHeader(TElMessageHeader Header, ref ushort Scopes)
		{
			// Parsing runs only while scope bit 2048 is clear; FEnabled is reset first, so a
			// missing or non-pkcs7-mime Content-Type leaves compression disabled.
			if ((Scopes & 2048) == 0)
			{
				FEnabled = false;
				TElMessageHeaderField f;
				f = Header.GetField("Content-Type", 0);
				if (f == null)
					return;

				if (!SBUtils.__Global.SameText(f.Value, "application/pkcs7-mime"))
					return;

				int p;
				p = f.GetParamIndexByName("smime-type");
				if (p < 0)
					DoError(SBASConstants.__Global.SB_AS_ERROR_NO_SMIME_TYPE, "No SMIME type specified", true, TSBASDispositionModifier.dmError);

				string s;
				s = f.GetParamValue(p);
				if (!SBUtils.__Global.SameText(s, "compressed-data"))
					DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_SMIME_TYPE, 
						string.Format("'{0}' is invalid or not supported SMIME type", new object[] {s}), true, TSBASDispositionModifier.dmError);

				FEnabled = true;
				// Including bit 1024 tells the caller that the compression layer was found in this
				// header.
				SBASUtils.__Global.Include(ref Scopes, 1024);

				if ((f = Header.GetField("Content-Transfer-Encoding", 0)) != null)
				{
					s = f.Value;
					if (SBUtils.__Global.SameText(s, "binary"))
						FEncoding = TSBASCompressionTransferEncoding.dteBinary;
					else if (SBUtils.__Global.SameText(s, "base64"))
						FEncoding = TSBASCompressionTransferEncoding.dteBase64;
					else
						DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_ENCRYPTION_TRANSFER_ENCODING, 
							string.Format("'{0}' is invalid or not supported transfer encoding for compressed data", new object[] {s}), true, TSBASDispositionModifier.dmError);
				}
				else
				{
					// A missing transfer encoding defaults to binary and is reported only as a
					// warning, unlike the error for an unknown encoding.
					FEncoding = TSBASCompressionTransferEncoding.dteBinary;
					DoError(SBASConstants.__Global.SB_AS_ERROR_NO_COMPRESSION_TRANSFER_ENCODING, "No transfer encoding specified for compressed message", false, TSBASDispositionModifier.dmWarning);
				}

				// check that disposition is valid
				if ((f = Header.GetField("Content-Disposition", 0)) != null)
				{
					s = f.Value;
					// Only the "inline" and "attachment" dispositions are accepted; a missing
					// disposition is reported only as a warning.
					if (!SBUtils.__Global.SameText(s, "inline") && !SBUtils.__Global.SameText(s, "attachment"))
						DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_COMPRESSION_DISPOSITION, 
							string.Format("'{0}' is invalid or not supported disposition for compressed data", new object[] {s}), true, TSBASDispositionModifier.dmError);
				}
				else
					DoError(SBASConstants.__Global.SB_AS_ERROR_NO_COMPRESSION_DISPOSITION, "No disposition specified for compressed message", false, TSBASDispositionModifier.dmWarning);
			}
		}

		/// <summary>
		/// Shared by the compressor, the decompressor and the base64 copy, so one DoProgressCancel
		/// result can stop any of them.
		/// </summary>
		protected internal void InternalProgressHandler(object Sender, long Total, long Current, ref bool Cancel)
		{
			Cancel = DoProgressCancel(Total, Current);
		}

		protected internal virtual void SetLevel(int AValue)
		{
			// Setting the current value again skips validation; a different value must be 1 to 9,
			// so 0 or 10 throws and 9 is stored.
			if (AValue != FLevel)
			{
				if ((AValue < 1) || (AValue > 9))
					throw new EElASCompressionError("Compression level must be between 1 (lowest) and 9 (highest)", SBASConstants.__Global.SB_AS_ERROR_INVALID_COMPRESSION_LEVEL, 0);

				FLevel = AValue;
			}
		}

		public override void Assign(TElASCompression Source)
		{
			// The level is copied only from S/MIME-based sources; the base Assign then copies the
			// remaining settings.
			if (Source is TElASSMIMECompression)
				this.FLevel = ((TElASSMIMECompression)Source).FLevel;
			
			base.Assign(Source);
		}

		public TElASSMIMECompression(TSBControlBase AOwner)
			: base(AOwner)
		{
			FLevel = 6;
		}

		public new class MetaClass
			: TElASCompression.MetaClass
		{
			protected internal MetaClass()
			{
			}

			internal static readonly TElASSMIMECompression.MetaClass instance = 
				new TElASSMIMECompression.MetaClass();

			public static new TElASSMIMECompression.MetaClass Instance
			{
				get	{ return TElASSMIMECompression.MetaClass.instance; }
			}

			public override Type ActualType
			{
				get { return typeof(TElASSMIMECompression); }
			}

			public override System.Object @new(TSBControlBase AOwner)
			{
				return  new TElASSMIMECompression(AOwner);
			}
		}

		// This function is overridden in descendant classes.
		override public TElASCompression.MetaClass GetMetaClass()
		{
			return TElASSMIMECompression.MetaClass.Instance as TElASCompression.MetaClass;
		}

		#region Properties
	 
		/// <summary>
		/// Specifies compression level to use while saving the message (from 1 for lowest to 9 for highest).
		/// </summary>
		[DefaultValue(6)]
	 [Description("Specifies compression level to use while saving the message (from 1 for lowest to 9 for highest)" +
	".")]protected internal virtual int Level
		{
			get
			{
				return FLevel;
			}
			
			// Writes go through SetLevel, so this property never stores a level outside 1..9.
			set
			{
				SetLevel(value);
			}

		}

		#endregion
	}
}
