using System;
using System.IO;
using System.Text;
using SBUtils;
using SBMIME;

namespace SBASCommon
{
	/// <summary>
	/// Base of the AS2 and AS3 receipts (message disposition notifications): a multipart/report with a text part
	/// and the disposition fields (original message, recipients, disposition, the received content's MIC),
	/// signed when its signature is enabled. Assign a received message to answer it.
	/// </summary>
	public abstract class TElASReceipt : TSBControlBase
	{
		protected internal TElASSignature FSignature;
		protected internal TElASMessageErrorList FErrors = new TElASMessageErrorList();
		protected internal TSBASDispositionActionMode FActionMode = TSBASDispositionActionMode.damAutomatic;
		protected internal TSBASDispositionSendingMode FSendingMode = TSBASDispositionSendingMode.dsmSentAutomatically;
		protected internal DateTime FDate;
		protected internal bool FDetailedErrors;
		protected internal string FFinalRecipient = "";
		protected internal string FOriginalRecipient = "";
		protected internal string FMDNGateway = "";
		protected internal string FMessageID = "";
		protected internal string FOriginalMessageID = "";
		protected internal byte[] FReceivedContentDigest = new byte[0];
		protected internal TSBASSignatureDigestAlgorithm FReceivedContentDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
		protected internal string FReportCharset = "";
		protected internal TSBASCharsetMode FReportCharsetMode = TSBASCharsetMode.cmMessageDefined;
		protected internal TSBASHeaderTransferEncoding FReportEncoding = TSBASHeaderTransferEncoding.hte7Bit;
		protected internal string FReportingUA = "";
		protected internal bool FSortErrors = true;
		protected internal string FSubject = "";
		protected internal string FText = "";
		protected internal string FTextCharset = "";
		protected internal TSBASCharsetMode FTextCharsetMode = TSBASCharsetMode.cmMessageDefined;
		protected internal string FTextContentType = "text/plain";
		protected internal TSBASHeaderTransferEncoding FTextEncoding = TSBASHeaderTransferEncoding.hte7Bit;

		protected TElASReceipt()
		{
			FSignature = CreateSignature();
			FSignature.FOnError = (s, Code, Description, Critical, Modifier) => ProcessError(Code, Description, Critical);
			FSignature.FOnSign = (s, v) => { if (OnSign != null) OnSign(this, v); };
			FSignature.FOnSigning = (s, v) => { if (OnSigning != null) OnSigning(this, v); };
			FSignature.FOnVerify = (s, v) => { if (OnVerify != null) OnVerify(this, v); };
			FSignature.FOnVerifyIDs = (s, v) => { if (OnVerifyIDs != null) OnVerifyIDs(this, v); };
			FSignature.FOnVerifying = (s, v) => { if (OnVerifying != null) OnVerifying(this, v); };
		}

		protected internal abstract TElASSignature CreateSignature();

		protected internal virtual void AssembleHeader(TElMessageHeader Header, ushort Scopes)
		{
			if ((Scopes & __Global.hsMessage) != 0)
			{
				TElASMessage.WriteMessageFields(Header, FMessageID, FDate, FSubject);
			}
			if (OnHeaderAssembled != null)
				OnHeaderAssembled(this, Header, Scopes);
		}

		protected internal virtual void DisassembleHeader(TElMessageHeader Header, ref ushort Scopes)
		{
			if ((Scopes & __Global.hsMessage) != 0)
				TElASMessage.ReadMessageFields(Header, out FMessageID, out FDate, out FSubject);
			if (OnHeaderParsed != null)
				OnHeaderParsed(this, Header, Scopes);
		}

		/// <summary>Takes one field of the disposition notification.</summary>
		protected internal virtual void DecodeDispositionField(string Name, string Value)
		{
			if (SBASUtils.__Global.SameText(Name, "Reporting-UA"))
				FReportingUA = Value;
			else if (SBASUtils.__Global.SameText(Name, "MDN-Gateway"))
				FMDNGateway = Value;
			else if (SBASUtils.__Global.SameText(Name, "Original-Recipient"))
				FOriginalRecipient = AddressOf(Value);
			else if (SBASUtils.__Global.SameText(Name, "Final-Recipient"))
				FFinalRecipient = AddressOf(Value);
			else if (SBASUtils.__Global.SameText(Name, "Original-Message-ID"))
				FOriginalMessageID = Value;
			else if (SBASUtils.__Global.SameText(Name, "Received-Content-MIC"))
			{
				string[] Mic = Value.Split(',');
				FReceivedContentDigest = Convert.FromBase64String(Mic[0].Trim());
				FReceivedContentDigestAlgorithm = Mic.Length > 1 && SBASUtils.__Global.SameText(Mic[1].Trim(), "md5") ? TSBASSignatureDigestAlgorithm.sdaMD5 : TSBASSignatureDigestAlgorithm.sdaSHA1;
			}
			else if (SBASUtils.__Global.SameText(Name, "Disposition"))
			{
				string[] Parts = Value.Split(';');
				string[] Mode = Parts[0].Trim().Split('/');
				FActionMode = SBASUtils.__Global.SameText(Mode[0], "manual-action") ? TSBASDispositionActionMode.damManual : TSBASDispositionActionMode.damAutomatic;
				FSendingMode = Mode.Length > 1 && SBASUtils.__Global.SameText(Mode[1], "MDN-sent-manually") ? TSBASDispositionSendingMode.dsmSentManually : TSBASDispositionSendingMode.dsmSentAutomatically;
				string Status = Parts.Length > 1 ? Value.Substring(Value.IndexOf(';') + 1).Trim() : "";
				int Slash = Status.IndexOf('/');
				if (Slash >= 0)
				{
					int Colon = Status.IndexOf(':', Slash);
					string Kind = (Colon < 0 ? Status.Substring(Slash + 1) : Status.Substring(Slash + 1, Colon - Slash - 1)).Trim();
					string Summary = Colon < 0 ? "" : Status.Substring(Colon + 1).Trim();
					TSBASDispositionModifier Modifier = SBASUtils.__Global.SameText(Kind, "failure") ? TSBASDispositionModifier.dmFailure : SBASUtils.__Global.SameText(Kind, "error") ? TSBASDispositionModifier.dmError : TSBASDispositionModifier.dmWarning;
					FErrors.Add(0, Summary, Summary, Modifier);
				}
				if (Status.StartsWith("failed", StringComparison.OrdinalIgnoreCase))
					FErrors.Status = TSBASDispositionStatus.dsFailed;
			}
		}

		static string AddressOf(string Value)
		{
			int Semicolon = Value.IndexOf(';');
			return (Semicolon < 0 ? Value : Value.Substring(Semicolon + 1)).Trim();
		}

		protected internal virtual void ValidateSettings()
		{
			if (FSignature.Enabled)
				FSignature.ValidateSettings(null);
		}

		/// <summary>Lists an error; a critical one ends the processing with the receipt's error.</summary>
		protected internal void ProcessError(int Code, string Description, bool Critical)
		{
			bool Ignore = false;
			if (OnError != null)
				OnError(this, Code, Description, Critical, ref Ignore);
			if (Ignore && !Critical)
				return;
			FErrors.Add(Code, Description, Description, Critical ? TSBASDispositionModifier.dmFailure : TSBASDispositionModifier.dmError, false);
			if (Critical)
				throw new EElASMessageError(Description, Code, 0);
		}

		protected internal void DoStepStart(TSBASMessageProcessingStep Step, bool ProgressAvailable)
		{
			if (OnStepStart != null)
				OnStepStart(this, Step, ProgressAvailable);
		}

		/// <summary>The disposition: processed, processed with the worst error or warning, or failed.</summary>
		string Disposition()
		{
			string Mode = (FActionMode == TSBASDispositionActionMode.damManual ? "manual-action/" : "automatic-action/") + (FSendingMode == TSBASDispositionSendingMode.dsmSentManually ? "MDN-sent-manually" : "MDN-sent-automatically");
			if (FSortErrors)
				FErrors.Sort();
			TElASMessageError First = FErrors.First();
			if (FErrors.Status == TSBASDispositionStatus.dsFailed)
				return Mode + "; failed/failure: " + (First != null ? First.Summary : "unexpected-processing-error");
			if (First == null)
				return Mode + "; processed";
			StringBuilder Summaries = new StringBuilder(First.Summary);
			for (int I = 1; FDetailedErrors && I < FErrors.Count; I++)
				Summaries.Append(", ").Append(FErrors[I].Summary);
			return Mode + "; processed/" + (First.Modifier == TSBASDispositionModifier.dmWarning ? "warning: " : "error: ") + Summaries;
		}

		/// <summary>Builds the receipt and writes it to Receipt.</summary>
		public void Assemble(Stream Receipt)
		{
			ValidateSettings();
			TElASMessage.Stamp(ref FMessageID, ref FDate);
			string Boundary = SBUtils.__Global.StringOfBytes(TElMultiPartList.MetaClass.Instance.GenerateBoundary());
			MemoryStream Report = new MemoryStream();
			TElMessageHeader Header = new TElMessageHeader();
			Header.AddField("Content-Type", "multipart/report", false).AddParam("report-type", "disposition-notification");
			Header.GetField("Content-Type", 0).AddParam("boundary", Boundary);
			Header.Write(Report, true);
			SBASUtils.__Global.WriteLine(Report, "--" + Boundary);
			SBASUtils.__Global.WriteField(Report, "Content-Type", FTextContentType + (FTextCharset.Length > 0 ? "; charset=" + FTextCharset : ""));
			SBASUtils.__Global.WriteLine(Report, "");
			SBASUtils.__Global.WriteLine(Report, FText);
			SBASUtils.__Global.WriteLine(Report, "--" + Boundary);
			SBASUtils.__Global.WriteField(Report, "Content-Type", "message/disposition-notification");
			SBASUtils.__Global.WriteLine(Report, "");
			if (FReportingUA.Length > 0)
				SBASUtils.__Global.WriteField(Report, "Reporting-UA", FReportingUA);
			if (FMDNGateway.Length > 0)
				SBASUtils.__Global.WriteField(Report, "MDN-Gateway", FMDNGateway);
			if (FOriginalRecipient.Length > 0)
				SBASUtils.__Global.WriteField(Report, "Original-Recipient", "rfc822; " + FOriginalRecipient);
			SBASUtils.__Global.WriteField(Report, "Final-Recipient", "rfc822; " + FFinalRecipient);
			SBASUtils.__Global.WriteField(Report, "Original-Message-ID", SBASUtils.__Global.QuoteMessageID(FOriginalMessageID));
			SBASUtils.__Global.WriteField(Report, "Disposition", Disposition());
			if (FReceivedContentDigest.Length > 0)
				SBASUtils.__Global.WriteField(Report, "Received-Content-MIC", Convert.ToBase64String(FReceivedContentDigest) + ", " + (FReceivedContentDigestAlgorithm == TSBASSignatureDigestAlgorithm.sdaMD5 ? "md5" : "sha1"));
			SBASUtils.__Global.WriteLine(Report, "\r\n--" + Boundary + "--");

			Header = new TElMessageHeader();
			AssembleHeader(Header, __Global.hsMessage);
			Header.Write(Receipt, false);
			if (FSignature.Enabled)
			{
				DoStepStart(TSBASMessageProcessingStep.mpsSigning, true);
				Report = TElASMessage.Sign(FSignature, Report);
			}
			Report.Position = 0;
			Report.CopyTo(Receipt);
		}

		/// <summary>Reads the receipt in Receipt: its fields, disposition and MIC; what is wrong is in Errors.</summary>
		public void Disassemble(Stream Receipt)
		{
			FErrors.Clear();
			MemoryStream Entity = new MemoryStream();
			Receipt.CopyTo(Entity);
			Entity.Position = 0;
			TElMessageHeader Header = TElMessageHeader.Read(Entity);
			ushort Scopes = __Global.hsMessage;
			DisassembleHeader(Header, ref Scopes);
			FSignature.DisassembleHeader(Header, ref Scopes);
			byte[] Whole = Entity.ToArray();
			if ((Scopes & __Global.hsSignature) != 0)
			{
				DoStepStart(TSBASMessageProcessingStep.mpsVerifying, true);
				Whole = TElASMessage.Verify(FSignature, Entity, Header);
				if (Whole == null)
					ProcessError(SBASConstants.__Global.SB_AS_ERROR_INVALID_MESSAGE_FORMAT, "The signed receipt has no signature part", true);
				Entity = new MemoryStream(Whole);
				Header = TElMessageHeader.Read(Entity);
			}
			TElMessageHeaderField Type = Header.GetField("Content-Type", 0);
			if (Type == null || !SBASUtils.__Global.SameText(Type.Value, "multipart/report"))
				ProcessError(SBASConstants.__Global.SB_AS_ERROR_INVALID_REPORT_TYPE, "The receipt is no disposition notification report", true);
			long[] Parts = TElASMessage.FindParts(Whole, Entity.Position, Type.GetParamValue("boundary"));
			for (int I = 0; I + 1 < Parts.Length; I += 2)
			{
				MemoryStream Part = new MemoryStream(Whole, (int)Parts[I], (int)Parts[I + 1]);
				TElMessageHeader PartHeader = TElMessageHeader.Read(Part);
				TElMessageHeaderField PartType = PartHeader.GetField("Content-Type", 0);
				string Body = new StreamReader(Part).ReadToEnd();
				if (PartType != null && SBASUtils.__Global.SameText(PartType.Value, "message/disposition-notification"))
				{
					foreach (string Line in Body.Replace("\r\n ", " ").Replace("\r\n\t", " ").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
						if (Line.IndexOf(':') > 0)
							DecodeDispositionField(Line.Substring(0, Line.IndexOf(':')).Trim(), Line.Substring(Line.IndexOf(':') + 1).Trim());
				}
				else
				{
					FTextContentType = PartType != null ? PartType.Value : "text/plain";
					FText = Body.EndsWith("\r\n") ? Body.Substring(0, Body.Length - 2) : Body;
				}
			}
		}

		public virtual void Assign(object Source)
		{
			TElASMessage Message = Source as TElASMessage;
			TElASReceipt Receipt = Source as TElASReceipt;
			if (Message != null)
			{
				FOriginalMessageID = Message.FMessageID;
				FReceivedContentDigest = Message.FContentDigest;
				FReceivedContentDigestAlgorithm = Message.FContentDigestAlgorithm;
				FErrors.Assign(Message.FErrors);
				FSignature.FEnabled = Message.FReceiptRequest.FSigned;
				FSubject = "Receipt for " + Message.FSubject;
			}
			else if (Receipt != null)
			{
				FSignature.Assign(Receipt.FSignature);
				FErrors.Assign(Receipt.FErrors);
				FActionMode = Receipt.FActionMode;
				FSendingMode = Receipt.FSendingMode;
				FFinalRecipient = Receipt.FFinalRecipient;
				FOriginalRecipient = Receipt.FOriginalRecipient;
				FOriginalMessageID = Receipt.FOriginalMessageID;
				FReceivedContentDigest = Receipt.FReceivedContentDigest;
				FReceivedContentDigestAlgorithm = Receipt.FReceivedContentDigestAlgorithm;
				FReportingUA = Receipt.FReportingUA;
				FSubject = Receipt.FSubject;
				FText = Receipt.FText;
			}
		}

		public virtual MetaClass GetMetaClass()
		{
			return MetaClass.instance;
		}

		public class MetaClass
		{
			internal static readonly MetaClass instance = new MetaClass();
			protected internal MetaClass() { }
			public virtual Type ActualType { get { return typeof(TElASReceipt); } }
			public virtual object @new() { throw new Exception("Abstract Class"); }
		}

		protected internal virtual TElASMessageErrorList Errors { get { return FErrors; } }
		protected internal virtual TSBASDispositionActionMode ActionMode { get { return FActionMode; } set { FActionMode = value; } }
		protected internal virtual DateTime Date { get { return FDate; } set { FDate = value; } }
		protected internal virtual bool DetailedErrors { get { return FDetailedErrors; } set { FDetailedErrors = value; } }
		protected internal virtual string FinalRecipient { get { return FFinalRecipient; } set { FFinalRecipient = value; } }
		protected internal virtual string MDNGateway { get { return FMDNGateway; } set { FMDNGateway = value; } }
		protected internal virtual string MessageID { get { return FMessageID; } set { FMessageID = value; } }
		protected internal virtual string OriginalMessageID { get { return FOriginalMessageID; } set { FOriginalMessageID = value; } }
		protected internal virtual string OriginalRecipient { get { return FOriginalRecipient; } set { FOriginalRecipient = value; } }
		protected internal virtual byte[] ReceivedContentDigest { get { return FReceivedContentDigest; } set { FReceivedContentDigest = value; } }
		protected internal virtual TSBASSignatureDigestAlgorithm ReceivedContentDigestAlgorithm { get { return FReceivedContentDigestAlgorithm; } set { FReceivedContentDigestAlgorithm = value; } }
		protected internal virtual string ReportCharset { get { return FReportCharset; } set { FReportCharset = value; } }
		protected internal virtual TSBASCharsetMode ReportCharsetMode { get { return FReportCharsetMode; } set { FReportCharsetMode = value; } }
		protected internal virtual TSBASHeaderTransferEncoding ReportEncoding { get { return FReportEncoding; } set { FReportEncoding = value; } }
		protected internal virtual string ReportingUA { get { return FReportingUA; } set { FReportingUA = value; } }
		protected internal virtual TSBASDispositionSendingMode SendingMode { get { return FSendingMode; } set { FSendingMode = value; } }
		protected internal virtual bool SortErrors { get { return FSortErrors; } set { FSortErrors = value; } }
		protected internal virtual string Subject { get { return FSubject; } set { FSubject = value; } }
		protected internal virtual string Text { get { return FText; } set { FText = value; } }
		protected internal virtual string TextCharset { get { return FTextCharset; } set { FTextCharset = value; } }
		protected internal virtual TSBASCharsetMode TextCharsetMode { get { return FTextCharsetMode; } set { FTextCharsetMode = value; } }
		protected internal virtual string TextContentType { get { return FTextContentType; } set { FTextContentType = value; } }
		protected internal virtual TSBASHeaderTransferEncoding TextEncoding { get { return FTextEncoding; } set { FTextEncoding = value; } }

		protected internal virtual event TSBASReceiptErrorEvent OnError;
		protected internal virtual event TSBASHeaderEvent OnHeaderAssembled;
		protected internal virtual event TSBASHeaderEvent OnHeaderParsed;
		protected internal virtual event TSBASMessageSignEvent OnSign;
		protected internal virtual event TSBASMessageSignEvent OnSigning;
		protected internal virtual event TSBASProcessingStepStart OnStepStart;
		protected internal virtual event TSBASMessageVerifyEvent OnVerify;
		protected internal virtual event TSBASMessageVerifyEvent OnVerifyIDs;
		protected internal virtual event TSBASMessageVerifyEvent OnVerifying;
	}
}
