using System;
using System.IO;
using System.Collections;
using SBUtils;
using SBMIME;

namespace SBASCommon
{
	/// <summary>
	/// Base of the AS2 and AS3 messages. Assembling writes the data part, then compresses, signs and encrypts it as
	/// the message's sub-objects say, and heads the result with the message's header; disassembling reads such a
	/// message back, step by step, listing what each step finds wrong in Errors.
	/// </summary>
	public abstract class TElASMessage : TSBControlBase
	{
		protected internal TElASCompression FCompression;
		protected internal TElASEncryption FEncryption;
		protected internal TElASSignature FSignature;
		protected internal TElASReceiptRequest FReceiptRequest;
		protected internal TElASMessageErrorList FErrors = new TElASMessageErrorList();
		protected internal bool FCancelled;
		protected internal byte[] FContentDigest = new byte[0];
		protected internal TSBASSignatureDigestAlgorithm FContentDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
		protected internal string FCharset = "";
		protected internal TSBASCharsetMode FCharsetMode = TSBASCharsetMode.cmMessageDefined;
		protected internal string FContentType = "application/octet-stream";
		protected internal TSBASDataTransferEncoding FDataEncoding = TSBASDataTransferEncoding.dteAuto;
		protected internal DateTime FDate;
		protected internal DateTime FFileCreated;
		protected internal DateTime FFileModified;
		protected internal string FFileName = "";
		protected internal TSBASHeaderTransferEncoding FHeaderEncoding = TSBASHeaderTransferEncoding.hteAuto;
		protected internal bool FIgnoreFileWarnings;
		protected internal string FMessageID = "";
		protected internal string FSubject = "";

		protected TElASMessage()
		{
			FCompression = CreateCompression();
			FEncryption = CreateEncryption();
			FSignature = CreateSignature();
			FReceiptRequest = CreateReceiptRequest();
			FCompression.FOnError = FEncryption.FOnError = FSignature.FOnError = FReceiptRequest.FOnError = PartError;
			FCompression.FOnProgress = FEncryption.FOnProgress = FSignature.FOnProgress = PartProgress;
			FSignature.FOnSign = (s, v) => { if (OnSign != null) OnSign(this, v); };
			FSignature.FOnSigning = (s, v) => { if (OnSigning != null) OnSigning(this, v); };
			FSignature.FOnVerify = (s, v) => { if (OnVerify != null) OnVerify(this, v); };
			FSignature.FOnVerifyIDs = (s, v) => { if (OnVerifyIDs != null) OnVerifyIDs(this, v); };
			FSignature.FOnVerifying = (s, v) => { if (OnVerifying != null) OnVerifying(this, v); };
			FEncryption.FOnDecrypt = (s, v) => { if (OnDecrypt != null) OnDecrypt(this, v); };
			FEncryption.FOnDecryptIDs = (s, v) => { if (OnDecryptIDs != null) OnDecryptIDs(this, v); };
			FEncryption.FOnDecrypting = (s, v) => { if (OnDecrypting != null) OnDecrypting(this, v); };
		}

		protected internal abstract TElASCompression CreateCompression();
		protected internal abstract TElASEncryption CreateEncryption();
		protected internal abstract TElASReceipt CreateReceipt();
		protected internal abstract TElASReceiptRequest CreateReceiptRequest();
		protected internal abstract TElASSignature CreateSignature();

		protected internal virtual TSBASDataTransferEncoding DetectDataEncoding(Stream Data)
		{
			return TSBASDataTransferEncoding.dteBinary;
		}

		/// <summary>Writes the message's own fields (scope hsMessage) or the data part's (hsData).</summary>
		protected internal virtual void AssembleHeader(TElMessageHeader Header, ushort Scopes)
		{
			if ((Scopes & __Global.hsMessage) != 0)
			{
				WriteMessageFields(Header, FMessageID, FDate, FSubject);
				if (FReceiptRequest.FEnabled)
					FReceiptRequest.Save(Header);
			}
			if ((Scopes & __Global.hsData) != 0)
			{
				TElMessageHeaderField Field = Header.AddField("Content-Type", FContentType, false);
				if (FCharset.Length > 0)
					Field.AddParam("charset", FCharset);
				Header.AddField("Content-Transfer-Encoding", FDataEncoding == TSBASDataTransferEncoding.dteBase64 ? "base64" : FDataEncoding == TSBASDataTransferEncoding.dte7Bit ? "7bit" : FDataEncoding == TSBASDataTransferEncoding.dte8Bit ? "8bit" : "binary", false);
				if (FFileName.Length > 0)
					Header.AddField("Content-Disposition", "attachment", false).AddParam("filename", FFileName);
			}
			if (OnHeaderAssembled != null)
				OnHeaderAssembled(this, Header, Scopes);
		}

		/// <summary>Reads the message's own fields (hsMessage) or the data part's (hsData).</summary>
		protected internal virtual void DisassembleHeader(TElMessageHeader Header, ref ushort Scopes)
		{
			TElMessageHeaderField Field;
			if ((Scopes & __Global.hsMessage) != 0)
			{
				ReadMessageFields(Header, out FMessageID, out FDate, out FSubject);
				FReceiptRequest.Load(Header);
			}
			if ((Scopes & __Global.hsData) != 0)
			{
				Field = Header.GetField("Content-Type", 0);
				FContentType = Field != null ? Field.Value : "text/plain";
				FCharset = Field != null && Field.ParamExists("charset") ? Field.GetParamValue("charset") : "";
				Field = Header.GetField("Content-Transfer-Encoding", 0);
				string Encoding = Field != null ? Field.Value : "7bit";
				if (SBASUtils.__Global.SameText(Encoding, "base64"))
					FDataEncoding = TSBASDataTransferEncoding.dteBase64;
				else if (SBASUtils.__Global.SameText(Encoding, "7bit"))
					FDataEncoding = TSBASDataTransferEncoding.dte7Bit;
				else if (SBASUtils.__Global.SameText(Encoding, "8bit"))
					FDataEncoding = TSBASDataTransferEncoding.dte8Bit;
				else if (SBASUtils.__Global.SameText(Encoding, "binary"))
					FDataEncoding = TSBASDataTransferEncoding.dteBinary;
				else
					ProcessError(TSBASDispositionModifier.dmError, SBASConstants.__Global.SB_AS_ERROR_INVALID_CONTENT_TRANSFER_ENCODING, String.Format("'{0}' is invalid or not supported transfer encoding", Encoding), true);
				Field = Header.GetField("Content-Disposition", 0);
				FFileName = Field != null && Field.ParamExists("filename") ? Field.GetParamValue("filename") : "";
			}
			if (OnHeaderParsed != null)
				OnHeaderParsed(this, Header, Scopes);
		}

		protected internal virtual void ValidateSettings(Stream Data)
		{
			if (FCompression.Enabled)
				FCompression.ValidateSettings(Data);
			if (FSignature.Enabled)
				FSignature.ValidateSettings(Data);
			if (FEncryption.FEnabled)
				FEncryption.ValidateSettings(Data);
			if (FReceiptRequest.FEnabled)
				FReceiptRequest.ValidateSettings(Data);
		}

		/// <summary>Lists an error; a critical one ends the processing with the message's error.</summary>
		protected internal void ProcessError(TSBASDispositionModifier Modifier, int Code, string Description, bool Critical)
		{
			string ReportTag = "";
			bool Ignore = false;
			if (OnError != null)
				OnError(this, Code, Description, Critical, ref Modifier, ref ReportTag, ref Ignore);
			if (Ignore && !Critical)
				return;
			FErrors.Add(Code, ReportTag.Length > 0 ? ReportTag : Description, Description, Modifier);
			if (Critical)
				throw new EElASMessageError(Description, Code, 0);
		}

		protected internal void DoStepStart(TSBASMessageProcessingStep Step, bool ProgressAvailable)
		{
			if (OnStepStart != null)
				OnStepStart(this, Step, ProgressAvailable);
		}

		/// <summary>A stream to hold an intermediate result: the handler's, or one in memory.</summary>
		protected internal void RequestTempStream(out Stream Stream, out bool FreeOnFinish)
		{
			Stream = null;
			FreeOnFinish = true;
			if (OnTempRequest != null)
				OnTempRequest(this, out Stream, out FreeOnFinish);
			if (Stream == null)
			{
				Stream = new MemoryStream();
				FreeOnFinish = true;
			}
		}

		protected internal void ReleaseTempStream(ref Stream Stream, bool FreeOnFinish)
		{
			if (Stream == null)
				return;
			if (OnTempRelease != null)
				OnTempRelease(this, Stream);
			if (FreeOnFinish)
				Stream.Dispose();
			Stream = null;
		}

		void PartError(object Sender, int Code, string Description, bool Critical, TSBASDispositionModifier Modifier)
		{
			ProcessError(Modifier, Code, Description, Critical);
		}

		void PartProgress(object Sender, long Total, long Current, ref bool Cancel)
		{
			if (OnProgress != null)
				OnProgress(this, Total, Current, ref Cancel);
			FCancelled = Cancel;
		}

		/// <summary>Builds the message for the data read from Data and writes it to Message.</summary>
		public void Assemble(Stream Data, Stream Message)
		{
			FErrors.Clear();
			FCancelled = false;
			ValidateSettings(Data);
			Stamp(ref FMessageID, ref FDate);
			FContentDigestAlgorithm = FReceiptRequest.FDigestAlgorithm;
			if (FDataEncoding == TSBASDataTransferEncoding.dteAuto)
				FDataEncoding = DetectDataEncoding(Data);

			DoStepStart(TSBASMessageProcessingStep.mpsEncoding, false);
			MemoryStream Entity = new MemoryStream();
			TElMessageHeader Header = new TElMessageHeader();
			AssembleHeader(Header, __Global.hsData);
			Header.Write(Entity, true);
			long DataStart = Entity.Position;
			if (FDataEncoding == TSBASDataTransferEncoding.dteBase64)
				using (SBMIMEEnc.TElBase64Stream Encoder = new SBMIMEEnc.TElBase64Stream(Entity, -1, 0))
				{
					Data.CopyTo(Encoder);
					Encoder.Flush();
				}
			else
				Data.CopyTo(Entity);

			// A plain message's data fields stand among the message's own, so its MIC is over the data alone.
			byte[] DataEntity = FCompression.Enabled || FSignature.Enabled || FEncryption.FEnabled ? Entity.ToArray() : Rest(Entity, DataStart);
			if (FCompression.Enabled)
			{
				DoStepStart(TSBASMessageProcessingStep.mpsCompressing, true);
				MemoryStream Compressed = new MemoryStream();
				Header = new TElMessageHeader();
				FCompression.AssembleHeader(Header, __Global.hsCompression);
				Header.Write(Compressed, true);
				Entity.Position = 0;
				FCompression.Compress(Entity, Compressed);
				Entity = Compressed;
			}

			if (FSignature.Enabled)
			{
				DoStepStart(TSBASMessageProcessingStep.mpsSigning, true);
				FContentDigest = Digest(FContentDigestAlgorithm, Entity.ToArray());
				Entity = Sign(FSignature, Entity);
				if (FCancelled)
					return;
			}
			else
				FContentDigest = Digest(FContentDigestAlgorithm, DataEntity);

			Header = new TElMessageHeader();
			AssembleHeader(Header, __Global.hsMessage);
			if (FEncryption.FEnabled)
			{
				DoStepStart(TSBASMessageProcessingStep.mpsEncrypting, true);
				FEncryption.AssembleHeader(Header, __Global.hsMessage);
				Header.Write(Message, true);
				Entity.Position = 0;
				FEncryption.Encrypt(Entity, Message);
			}
			else
			{
				Header.Write(Message, false);
				Entity.Position = 0;
				Entity.CopyTo(Message);
			}
		}

		/// <summary>Reads the message in Message, writes its data to Data; what is wrong is in Errors.</summary>
		public void Disassemble(Stream Message, Stream Data)
		{
			FErrors.Clear();
			FCancelled = false;
			FContentDigest = new byte[0];
			MemoryStream Entity = new MemoryStream();
			Message.CopyTo(Entity);
			Entity.Position = 0;
			TElMessageHeader Header = TElMessageHeader.Read(Entity);
			ushort Scopes = __Global.hsMessage;
			DisassembleHeader(Header, ref Scopes);
			FContentDigestAlgorithm = FReceiptRequest.FDigestAlgorithm;

			FEncryption.DisassembleHeader(Header, ref Scopes);
			ushort Level = __Global.hsMessage;
			bool SignatureRead = false;
			if ((Scopes & __Global.hsEncryption) != 0)
			{
				MemoryStream Decrypted = new MemoryStream();
				FEncryption.Decrypt(Entity, Entity.Length - Entity.Position, Decrypted);
				Entity = Decrypted;
				Entity.Position = 0;
				Header = TElMessageHeader.Read(Entity);
				Level = __Global.hsEncrypted;
			}
			while (true)
			{
				Scopes = Level;
				FCompression.DisassembleHeader(Header, ref Scopes);
				if ((Scopes & __Global.hsCompression) != 0)
				{
					MemoryStream Decompressed = new MemoryStream();
					FCompression.Decompress(Entity, Entity.Length - Entity.Position, Decompressed);
					Entity = Decompressed;
					Entity.Position = 0;
					Header = TElMessageHeader.Read(Entity);
					Level = (ushort)((Level & __Global.hsEncrypted) | __Global.hsCompressed);
					continue;
				}
				Scopes = Level;
				if (!SignatureRead)
					FSignature.DisassembleHeader(Header, ref Scopes);
				if ((Scopes & __Global.hsSignature) != 0)
				{
					SignatureRead = true;
					DoStepStart(TSBASMessageProcessingStep.mpsVerifying, true);
					byte[] Signed = Verify(FSignature, Entity, Header);
					if (Signed == null)
						ProcessError(TSBASDispositionModifier.dmError, SBASConstants.__Global.SB_AS_ERROR_INVALID_MESSAGE_FORMAT, "The signed message has no signature part", true);
					FContentDigest = Digest(FContentDigestAlgorithm, Signed);
					Entity = new MemoryStream(Signed);
					Header = TElMessageHeader.Read(Entity);
					continue;
				}
				break;
			}
			if (FContentDigest.Length == 0)
				FContentDigest = Digest(FContentDigestAlgorithm, Level == __Global.hsMessage ? Rest(Entity, Entity.Position) : Entity.ToArray());

			DoStepStart(TSBASMessageProcessingStep.mpsDecodingData, false);
			Scopes = __Global.hsData;
			DisassembleHeader(Header, ref Scopes);
			if (FDataEncoding == TSBASDataTransferEncoding.dteBase64)
				using (SBMIMEEnc.TElBase64Stream Decoder = new SBMIMEEnc.TElBase64Stream(Entity, (int)(Entity.Length - Entity.Position), 0))
					Decoder.CopyTo(Data);
			else
				Entity.CopyTo(Data);
		}

		/// <summary>A new message id and the current date, where none is set.</summary>
		internal static void Stamp(ref string MessageID, ref DateTime Date)
		{
			if (MessageID.Length == 0)
				MessageID = "<" + Guid.NewGuid().ToString("N") + "@" + Environment.MachineName + ">";
			if (Date.Ticks == 0)
				Date = DateTime.Now;
		}

		/// <summary>The fields that head a message or a receipt.</summary>
		internal static void WriteMessageFields(TElMessageHeader Header, string MessageID, DateTime Date, string Subject)
		{
			Header.AddField("Message-ID", SBASUtils.__Global.QuoteMessageID(MessageID), false);
			Header.AddField("Date", Date.ToUniversalTime().ToString("r"), false);
			if (Subject.Length > 0)
				Header.AddField("Subject", Subject, false);
			Header.AddField("MIME-Version", "1.0", false);
		}

		internal static void ReadMessageFields(TElMessageHeader Header, out string MessageID, out DateTime Date, out string Subject)
		{
			TElMessageHeaderField Field = Header.GetField("Message-ID", 0);
			MessageID = Field != null ? Field.Value : "";
			Field = Header.GetField("Subject", 0);
			Subject = Field != null ? Field.Value : "";
			Field = Header.GetField("Date", 0);
			if (Field == null || !DateTime.TryParse(Field.Value, out Date))
				Date = new DateTime(0);
		}

		/// <summary>The content as the signed part of a multipart/signed entity, followed by its signature part.</summary>
		internal static MemoryStream Sign(TElASSignature Signature, MemoryStream Content)
		{
			MemoryStream Signed = new MemoryStream();
			TElMessageHeader Header = new TElMessageHeader();
			Signature.AssembleHeader(Header, __Global.hsSignature);
			Header.Write(Signed, true);
			Signature.WriteBoundary(Signed, false);
			long Start = Signed.Position;
			Content.Position = 0;
			Content.CopyTo(Signed);
			Signed.Position = Start;
			Signature.Sign(Signed, Content.Length);
			Signed.Position = Signed.Length;
			Signature.WriteBoundary(Signed, false);
			Header = new TElMessageHeader();
			Signature.AssembleHeader(Header, __Global.hsSignatureData);
			Header.Write(Signed, true);
			Signature.Encode(Signed);
			Signature.WriteBoundary(Signed, true);
			return Signed;
		}

		/// <summary>Reads the signature part of the multipart/signed entity whose body Entity stands at and verifies
		/// it; the signed part, or null when there is no signature part.</summary>
		internal static byte[] Verify(TElASSignature Signature, MemoryStream Entity, TElMessageHeader Header)
		{
			byte[] Whole = Entity.ToArray();
			long[] Parts = FindParts(Whole, Entity.Position, Header.GetField("Content-Type", 0).GetParamValue("boundary"));
			if (Parts.Length < 4)
				return null;
			MemoryStream SignaturePart = new MemoryStream(Whole, (int)Parts[2], (int)Parts[3]);
			ushort PartScopes = __Global.hsSignatureData;
			Signature.DisassembleHeader(TElMessageHeader.Read(SignaturePart), ref PartScopes);
			Signature.Decode(SignaturePart, SignaturePart.Position, SignaturePart.Length - SignaturePart.Position);
			Signature.FSignedDataStart = Parts[0];
			Signature.FSignedDataSize = Parts[1];
			Signature.Verify(Entity);
			byte[] Signed = new byte[Parts[1]];
			Array.Copy(Whole, Parts[0], Signed, 0, Parts[1]);
			return Signed;
		}

		/// <summary>The bytes of a stream from a position to its end.</summary>
		internal static byte[] Rest(MemoryStream Stream, long From)
		{
			return new MemoryStream(Stream.GetBuffer(), (int)From, (int)(Stream.Length - From)).ToArray();
		}

		/// <summary>The digest (MIC) of a content with the algorithm given.</summary>
		internal static byte[] Digest(TSBASSignatureDigestAlgorithm Algorithm, byte[] Content)
		{
			using (System.Security.Cryptography.HashAlgorithm Hash = Algorithm == TSBASSignatureDigestAlgorithm.sdaMD5 ? (System.Security.Cryptography.HashAlgorithm)System.Security.Cryptography.MD5.Create() : System.Security.Cryptography.SHA1.Create())
				return Hash.ComputeHash(Content);
		}

		/// <summary>Start and length of each part of a multipart body that starts at From: the bytes between a
		/// boundary line and the line break before the next.</summary>
		internal static long[] FindParts(byte[] Body, long From, string Boundary)
		{
			byte[] Delimiter = SBUtils.__Global.BytesOfString("--" + Boundary);
			ArrayList Parts = new ArrayList();
			long Start = -1;
			for (long I = From; I + Delimiter.Length <= Body.Length; I++)
			{
				if ((I > From && (I < 2 || Body[I - 2] != 13 || Body[I - 1] != 10)) || !Matches(Body, I, Delimiter))
					continue;
				if (Start >= 0)
				{
					Parts.Add(Start);
					Parts.Add(Math.Max(0, I - 2 - Start));
				}
				long End = I + Delimiter.Length;
				if (End + 1 < Body.Length && Body[End] == '-' && Body[End + 1] == '-')
					break;
				while (End < Body.Length && Body[End] != 10)
					End++;
				Start = End + 1;
				I = End;
			}
			return (long[])Parts.ToArray(typeof(long));
		}

		static bool Matches(byte[] Body, long At, byte[] Delimiter)
		{
			for (int I = 0; I < Delimiter.Length; I++)
				if (Body[At + I] != Delimiter[I])
					return false;
			return true;
		}

		public virtual void Assign(TElASMessage Source)
		{
			FCompression.Assign(Source.FCompression);
			FEncryption.Assign(Source.FEncryption);
			FSignature.Assign(Source.FSignature);
			FReceiptRequest.Assign(Source.FReceiptRequest);
			FCharset = Source.FCharset;
			FCharsetMode = Source.FCharsetMode;
			FContentType = Source.FContentType;
			FDataEncoding = Source.FDataEncoding;
			FDate = Source.FDate;
			FFileName = Source.FFileName;
			FHeaderEncoding = Source.FHeaderEncoding;
			FMessageID = Source.FMessageID;
			FSubject = Source.FSubject;
		}

		public virtual MetaClass GetMetaClass()
		{
			return MetaClass.instance;
		}

		public class MetaClass
		{
			internal static readonly MetaClass instance = new MetaClass();
			protected internal MetaClass() { }
			public virtual Type ActualType { get { return typeof(TElASMessage); } }
			public virtual object @new() { throw new Exception("Abstract Class"); }
		}

		protected internal virtual bool Cancelled { get { return FCancelled; } }
		protected internal virtual byte[] ContentDigest { get { return FContentDigest; } }
		protected internal virtual TSBASSignatureDigestAlgorithm ContentDigestAlgorithm { get { return FContentDigestAlgorithm; } }
		protected internal virtual TElASMessageErrorList Errors { get { return FErrors; } }
		protected internal virtual string Charset { get { return FCharset; } set { FCharset = value; } }
		protected internal virtual TSBASCharsetMode CharsetMode { get { return FCharsetMode; } set { FCharsetMode = value; } }
		protected internal virtual string ContentType { get { return FContentType; } set { FContentType = value; } }
		protected internal virtual TSBASDataTransferEncoding DataEncoding { get { return FDataEncoding; } set { FDataEncoding = value; } }
		protected internal virtual DateTime Date { get { return FDate; } set { FDate = value; } }
		protected internal virtual DateTime FileCreated { get { return FFileCreated; } set { FFileCreated = value; } }
		protected internal virtual DateTime FileModified { get { return FFileModified; } set { FFileModified = value; } }
		protected internal virtual string FileName { get { return FFileName; } set { FFileName = value; } }
		protected internal virtual TSBASHeaderTransferEncoding HeaderEncoding { get { return FHeaderEncoding; } set { FHeaderEncoding = value; } }
		protected internal virtual bool IgnoreFileWarnings { get { return FIgnoreFileWarnings; } set { FIgnoreFileWarnings = value; } }
		protected internal virtual string MessageID { get { return FMessageID; } set { FMessageID = value; } }
		protected internal virtual string Subject { get { return FSubject; } set { FSubject = value; } }

		protected internal virtual event TSBASMessageDecryptEvent OnDecrypt;
		protected internal virtual event TSBASMessageDecryptEvent OnDecryptIDs;
		protected internal virtual event TSBASMessageDecryptEvent OnDecrypting;
		protected internal virtual event TSBASMessageErrorEvent OnError;
		protected internal virtual event TSBASHeaderEvent OnHeaderAssembled;
		protected internal virtual event TSBASHeaderEvent OnHeaderParsed;
		protected internal virtual event TSBProgressEvent OnProgress;
		protected internal virtual event TSBASMessageSignEvent OnSign;
		protected internal virtual event TSBASMessageSignEvent OnSigning;
		protected internal virtual event TSBASProcessingStepStart OnStepStart;
		protected internal virtual event TSBASStreamReleaseEvent OnTempRelease;
		protected internal virtual event TSBASStreamRequestEvent OnTempRequest;
		protected internal virtual event TSBASMessageVerifyEvent OnVerify;
		protected internal virtual event TSBASMessageVerifyEvent OnVerifyIDs;
		protected internal virtual event TSBASMessageVerifyEvent OnVerifying;
	}
}
