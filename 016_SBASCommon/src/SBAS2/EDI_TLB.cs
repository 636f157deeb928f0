/*
 * Groups AS2 name helpers, an exception chain, and the base classes for receipt requests and
 * encryption. The static __Global helpers check, quote and unquote names; QuoteAS2Name relies on
 * AS2NameNeedsQuoting, and DequoteAS2Name removes the backslash escaping that QuoteAS2Name adds.
 * TElASReceiptRequest turns the Disposition-Notification-To and Disposition-Notification-Options
 * header fields into flags through Load and LoadOptions, and Save writes those flags back,
 * reporting malformed options through DoError. TElAS2ReceiptRequest layers the
 * Receipt-Delivery-Option field over the base Load and Save, and TElASEncryption holds shared
 * encryption settings, events and a progress-cancel flag for subclasses that implement the
 * abstract encrypt and decrypt steps.
 */
namespace SBAS2
{
	using System;
	using System.Runtime.InteropServices;

	using SBUtils;

	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class __Global
	{
		/// <summary>
		/// Returns true when a non-empty name that is not already wrapped in double quotes has any
		/// character outside '!', '#' to '[' and ']' to '~'. That set excludes space, the double
		/// quote, the backslash, control characters and anything above '~'. Null or empty input
		/// gives false, and so does any name whose first and last characters are both quotes,
		/// including a name made of a single quote character.
		/// </summary>
		public static bool AS2NameNeedsQuoting(string AS2Name)
		{
			bool result = false;
			int n, i, len;
			len = (AS2Name != null) ? AS2Name.Length : 0;
			if (len != 0)
			{
				if (!((AS2Name[0] == '\"') && (AS2Name[len - 1] == '\"')))
				{
					n = len - 1;
					for (i = 0; i <= n; i++)
					{
						// Example: "AS2 Partner" fails at the space and returns true at once,
						// while "AS2-Partner" passes every character and returns false.
						if (!((AS2Name[i] == '!') | ((AS2Name[i] >= ']') & (AS2Name[i] <= '~')) | ((AS2Name[i] >= '#') & (AS2Name[i] <= '['))))
						{
							result = true;
							return result;
						}
					}
				}
			}
			return result;
		}

		  /// <summary>
		  /// Trims the value and strips one leading and one trailing double quote if present. It
		  /// then removes the backslash in front of each escaped quote or backslash.
		  /// </summary>
		  public static string DequoteAS2Name(string Value)
		{
			string result;
			int i;
			result = SBUtils.__Global.Trim(Value);
			if (((result != null) ? result.Length : 0) == 0)
			  return result;
			if (result[0] == '"')
			  result = result.Remove(0, 1);
			if ((result.Length > 0) && (result[result.Length - 1] == '"'))
			  result = result.Remove(result.Length - 1, 1);
			// Removing the backslash shifts the escaped character into position i, and the loop
			// increment then steps past it, so an escaped backslash stays as one literal
			// backslash. The length is re-read on each pass, so the shrinking string is handled.
			// Example: the quoted form "a\"b" becomes a\"b once the quotes go, then a"b after the
			// backslash at index 1 is removed.
			for (i = 0; i <= ((result != null) ? result.Length : 0) - 1; i++)
			  if (((((result[i] == '\\') && (i < ((result != null) ? result.Length : 0) - 1))) && (((result[i + 1] == '"') | (result[i + 1] == '\\')))))
				result = result.Remove(i, 1);
			return result;
		}

		  /// <summary>
		  /// Returns the name unchanged when AS2NameNeedsQuoting says no. Otherwise it escapes
		  /// quotes and backslashes with a backslash and wraps the result in double quotes.
		  /// </summary>
		  public static string QuoteAS2Name(string AS2Name)
		{
			string result;
			int i;
			result = AS2Name;
			if (!System.Convert.ToBoolean(AS2NameNeedsQuoting(AS2Name)))
			  return result;
			// A quote or backslash that already follows a backslash is left alone. After an
			// insert, i is advanced once more so that, with the loop increment, scanning resumes
			// past the character just escaped. Example: a"b becomes a\"b and is returned as
			// "a\"b".
			for (i = 0; i <= ((result != null) ? result.Length : 0) - 1; i++)
			  if (((((result[i] == '"') && ((i == 0) || (result[i - 1] != '\\')))) | ((result[i] == '\\') && ((i == 0) || (result[i - 1] != '\\')))))
			  {
				result = result.Insert(i, "\\");
				i += 1;
			  }
			return "\"" + result + "\"";
		}

		  /// <summary>
		  /// Accepts 1 to 128 characters, each in the range 32 to 126, which is printable ASCII
		  /// including space; null or empty input is invalid. Unlike AS2NameNeedsQuoting, this
		  /// allows quotes and spaces, so a valid name may still need quoting.
		  /// </summary>
		  public static bool ValidAS2Name(string Name)
		{
			bool result;
			int i;
			if (((((Name != null) ? Name.Length : 0) < 1) | (((Name != null) ? Name.Length : 0) > (ushort)128)))
			{
			  result = false;
			  return result;
			}
			result = true;
			for (i = 0; i < ((Name != null) ? Name.Length : 0); i++)
			  if (!((Name[i] >= (ushort)32) && (Name[i] <= (ushort)126)))
			  {
				result = false;
				break;
			  }
			return result;
		}
		public __Global()
		{
		}
	}
}

namespace SBAS2
{
	using System;
	using System.Runtime.InteropServices;

	using SBUtils;

	/// <summary>
	/// Inherits the static helpers of __Global and adds no members of its own.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class Unit : __Global
	{
		public Unit() : base()
		{
		}
	}

}

namespace SBASUtils
{
	using System;
	using System.Runtime.InteropServices;

	using SBUtils;

	/// <summary>
	/// Base of a three-level exception chain; this class and the two subclasses below only forward
	/// each constructor's arguments to ESecureBlackboxError.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class EElASError : SBUtils.ESecureBlackboxError
	{
		  public EElASError(string Message) : base(Message)
			{}
		  public EElASError(string Message, int Code, [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Fake) : base(Message, Code, Fake)
			{}
		  public EElASError(string Message, int Code, bool InsertCodeToErrorMessage, [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Fake) : base(Message, Code, InsertCodeToErrorMessage, Fake)
			{}
	}
}

namespace SBASCommon
{
	using System;
	using System.Runtime.InteropServices;

	using SBUtils;

	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class EElASMessageError : SBASUtils.EElASError
	{
		  public EElASMessageError(string Message) : base(Message)
			{}
		  public EElASMessageError(string Message, int Code, [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Fake) : base(Message, Code, Fake)
			{}
		  public EElASMessageError(string Message, int Code, bool InsertCodeToErrorMessage, [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Fake) : base(Message, Code, InsertCodeToErrorMessage, Fake)
			{}
	}
}

namespace SBAS2
{
	using System;
	using System.Runtime.InteropServices;

	using SBUtils;

	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class EElAS2MessageError : SBASCommon.EElASMessageError
	{
		  public EElAS2MessageError(string Message) : base(Message)
			{}
		  public EElAS2MessageError(string Message, int Code, [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Fake) : base(Message, Code, Fake)
			{}
		  public EElAS2MessageError(string Message, int Code, bool InsertCodeToErrorMessage, [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Fake) : base(Message, Code, InsertCodeToErrorMessage, Fake)
			{}
	}
}

namespace SBASCommon
{
	using System;
	using System.Runtime.InteropServices;

	using SBUtils;

	/// <summary>
	/// Abstract receipt request whose fields are filled from a MIME header and written back to one.
	/// Load and LoadOptions report each malformed option through DoError and continue parsing, so a
	/// caller that wants to stop must do so from its OnError handler.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public abstract class TElASReceiptRequest : SBUtils.TSBDisposableBase
	{
		protected internal SBASCommon.TSBASSignatureDigestAlgorithm FDigestAlgorithm;
		/// <summary>
		/// When false, Save offers the other of sha1 and md5 after FDigestAlgorithm. LoadOptions
		/// clears it only when a second recognised algorithm appears.
		/// </summary>
		protected internal bool FDigestAlgorithmOnly;
		protected internal bool FDigestAlgorithmRequired;
		protected internal bool FEnabled;
		protected internal bool FSignatureProtocolRequired;
		protected internal bool FSigned;
		protected internal SBASCommon.TSBASErrorNotifyEvent FOnError;
		protected internal abstract string GetTargetURL();
		protected internal abstract void SetTargetURL(string URL);
		 /// <summary>
		 /// Passes the problem to the OnError handler if one is assigned; with no handler, the call
		 /// has no effect. Every call in this class passes Critical as false.
		 /// </summary>
		 protected internal virtual void DoError(int Code, string Description, bool Critical, SBASCommon.TSBASDispositionModifier Modifier)
			{
				if (FOnError != null)
					FOnError(this, Code, Description, Critical, Modifier);
			}

		 /// <summary>
		 /// Resets FEnabled first and returns early when Disposition-Notification-To is missing,
		 /// leaving FSigned and the digest settings as they were. In the same way, FSigned is reset
		 /// and the digest settings are kept when Disposition-Notification-Options is missing.
		 /// </summary>
		 protected internal virtual void Load(SBMIME.TElMessageHeader Header)
			{
				string s;
				SBMIME.TElMessageHeaderField f;
				FEnabled = false;
				f = Header.GetField("Disposition-Notification-To", 0);
				if (f == null)
					return;
				FEnabled = true;
				SetTargetURL(f.Value);

				FSigned = false;
				f = Header.GetField("Disposition-Notification-Options", 0);
				if (f == null)
					return;
				FSigned = true;
				// The options field carries one setting as its value and the other as a parameter,
				// so whichever one is the parameter decides which prefix the value must start
				// with. Here the value must begin, case-insensitively, with
				// signed-receipt-micalg=, and the rest of it is the micalg list.
				if (f.ParamExists("signed-receipt-protocol"))
				{
					s = "signed-receipt-micalg=";
					if (string.Compare(f.Value, 0, s, 0, (s != null) ? s.Length : 0, true) != 0)
					{
						// On a prefix mismatch the error is reported and the protocol is still
						// parsed, with an empty micalg list so LoadOptions keeps its SHA1 default.
						DoError(SBASConstants.__Global.SB_AS_ERROR_NO_RECEIPT_DIGEST_ALGORITHM, "No supported receipt digest algorithm specified", false, SBASCommon.TSBASDispositionModifier.dmFailure);
						LoadOptions(f.GetParamValue("signed-receipt-protocol"), "");
					}
					else
					{
						s = f.Value.Substring((s != null) ? s.Length : 0, ((f.Value != null) ? f.Value.Length : 0) - ((s != null) ? s.Length : 0));
						LoadOptions(f.GetParamValue("signed-receipt-protocol"), s);
					}
				}
				else if (f.ParamExists("signed-receipt-micalg"))
				{
					// Mirror of the branch above, and the shape Save writes: the value must start
					// with signed-receipt-protocol= and the remainder is the protocol list.
					s = "signed-receipt-protocol=";
					if (string.Compare(f.Value, 0, s, 0, (s != null) ? s.Length : 0, true) != 0)
					{
						DoError(SBASConstants.__Global.SB_AS_ERROR_NO_RECEIPT_SIGNATURE_PROTOCOL, "No receipt signature protocol specified", false, SBASCommon.TSBASDispositionModifier.dmFailure);
						LoadOptions("", f.GetParamValue("signed-receipt-micalg"));
					}
					else
					{
						s = f.Value.Substring((s != null) ? s.Length : 0, ((f.Value != null) ? f.Value.Length : 0) - ((s != null) ? s.Length : 0));
						LoadOptions(s, f.GetParamValue("signed-receipt-micalg"));
					}
				}
				else
					DoError(SBASConstants.__Global.SB_AS_MIME_INVALID_RECEIPT_REQUEST_OPTIONS, "Receipt request options cannot be recognized", false, SBASCommon.TSBASDispositionModifier.dmFailure);
			}

		 /// <summary>
		 /// Parses each list as a requirement word (required or optional) followed by
		 /// comma-separated entries. Neither argument may be null, since both are trimmed before
		 /// any check. An empty Protocol leaves FSignatureProtocolRequired false with no error, and
		 /// an empty MicAlg leaves SHA1 as the only algorithm, not required.
		 /// </summary>
		 protected internal virtual void LoadOptions(string Protocol, string MicAlg)
			{
				int i;
				bool Required, Algorithm;
				string S = null;
				Protocol = Protocol.Trim();
				MicAlg = MicAlg.Trim();

				FSignatureProtocolRequired = false;
				if (((Protocol != null) ? Protocol.Length : 0) > 0)
				{
					// Only the first comma splits the protocol list. Without a comma, S stays
					// null, the missing requirement is reported, and the whole string is then
					// checked as the protocol name. Example: "required, pkcs7-signature" gives S =
					// required and Protocol = pkcs7-signature.
					i = Protocol.IndexOf(',');
					if (i >= 0)
					{
						S = Protocol.Substring(0, i).TrimEnd();
						Protocol = Protocol.Remove(0, i + 1).TrimStart();
					}
					if ((((S != null) ? S.Length : 0)) == 0)
						DoError(SBASConstants.__Global.SB_AS_ERROR_NO_RECEIPT_SIGNATURE_PROTOCOL_REQUIREMENT, "No receipt signature protocol requirement specified", false, SBASCommon.TSBASDispositionModifier.dmError);
					else
						if (SBUtils.__Global.SameText(S, "required"))
							FSignatureProtocolRequired = true;
						else
							if (!SBUtils.__Global.SameText(S, "optional"))
								DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_RECEIPT_SIGNATURE_PROTOCOL_REQUIREMENT, string.Format("'{0}' is not a valid receipt signature protocol requirement", new object[]{S}), false, SBASCommon.TSBASDispositionModifier.dmError);

					if (((Protocol != null) ? Protocol.Length : 0) == 0)
						DoError(SBASConstants.__Global.SB_AS_ERROR_NO_RECEIPT_SIGNATURE_PROTOCOL, "No receipt signature protocol specified", false, SBASCommon.TSBASDispositionModifier.dmFailure);
					else
						if (!SBUtils.__Global.SameText(Protocol, "pkcs7-signature"))
							DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_RECEIPT_SIGNATURE_PROTOCOL, string.Format("'{0}' is not a valid receipt signature protocol", new object[]{Protocol}), false, SBASCommon.TSBASDispositionModifier.dmFailure);
				}

				// These are the defaults before parsing. They differ from the constructor's
				// defaults, which leave DigestAlgorithmOnly false.
				FDigestAlgorithm = SBASCommon.TSBASSignatureDigestAlgorithm.sdaSHA1;
				FDigestAlgorithmOnly = true;
				FDigestAlgorithmRequired = false;
				if (((MicAlg != null) ? MicAlg.Length : 0) > 0)
				{
					Required = false;
					Algorithm = false;
					// Each pass takes the next token. Until a requirement word is seen, every
					// token is first checked as one; a token that is not a requirement word is
					// reported and then also tried as an algorithm name. The first recognised
					// algorithm sets FDigestAlgorithm and any later recognised one clears
					// FDigestAlgorithmOnly, while unknown names are reported and skipped.
					do
					{
						i = MicAlg.IndexOf(',');
						if (i >= 0)
						{
							S = MicAlg.Substring(0, i).TrimEnd();
							MicAlg = MicAlg.Remove(0, i + 1).TrimStart();
						}
						else
						{
							S = MicAlg;
							MicAlg = "";
						}

						if (!Required)
						{
							if (SBUtils.__Global.SameText(S, "required"))
							{
								FDigestAlgorithmRequired = true;
								Required = true;
								// In a do-while loop, continue jumps to the loop condition, so
								// parsing ends here if the requirement word was the last token.
								continue;
							}
							else
								if (SBUtils.__Global.SameText(S, "optional"))
								{
									Required = true;
									continue;
								}
								else
									DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_RECEIPT_DIGEST_ALGORITHM_REQUIREMENT, string.Format("'{0}' is not a valid receipt digest algorithm requirement", new object[]{S}), false, SBASCommon.TSBASDispositionModifier.dmError);
						}

						if (SBUtils.__Global.SameText(S, "sha1"))
							if (Algorithm)
								FDigestAlgorithmOnly = false;
							else
							{
								FDigestAlgorithm = SBASCommon.TSBASSignatureDigestAlgorithm.sdaSHA1;
								Algorithm = true;
							}
						else
							if (SBUtils.__Global.SameText(S, "md5"))
								if (Algorithm)
									FDigestAlgorithmOnly = false;
								else
								{
									FDigestAlgorithm = SBASCommon.TSBASSignatureDigestAlgorithm.sdaMD5;
									Algorithm = true;
								}
							else
								DoError(SBASConstants.__Global.SB_AS_ERROR_INVALID_RECEIPT_DIGEST_ALGORITHM, string.Format("'{0}' is not a valid receipt digest algorithm", new object[]{S}), false, SBASCommon.TSBASDispositionModifier.dmError);
					} while (!(((MicAlg != null) ? MicAlg.Length : 0) == 0));

					// Example: "required, sha1, md5" sets FDigestAlgorithmRequired, picks SHA1 and
					// clears FDigestAlgorithmOnly. "required" alone ends with Algorithm false and
					// reports that no supported algorithm was given.
					if (!Required)
						DoError(SBASConstants.__Global.SB_AS_ERROR_NO_RECEIPT_DIGEST_ALGORITHM_REQUIREMENT, "No receipt signature protocol requirement specified", false, SBASCommon.TSBASDispositionModifier.dmError);
					if (!Algorithm)
						DoError(SBASConstants.__Global.SB_AS_ERROR_NO_RECEIPT_DIGEST_ALGORITHM, "No supported receipt digest algorithm specified", false, SBASCommon.TSBASDispositionModifier.dmFailure);
				}
			}

		 /// <summary>
		 /// Writes nothing unless Enabled is set, and adds the options field only when Signed is
		 /// set too. The protocol list goes into the field value and the micalg list into a
		 /// parameter, the shape Load's second branch reads back. Example: protocol required, SHA1,
		 /// DigestAlgorithmOnly false and digest not required gives the value
		 /// signed-receipt-protocol=required,pkcs7-signature and the parameter
		 /// signed-receipt-micalg=optional,sha1,md5.
		 /// </summary>
		 protected internal virtual void Save(SBMIME.TElMessageHeader Header)
			{
				string A;
				string P;
				if (FEnabled)
				{
					Header.AddField("Disposition-Notification-To", GetTargetURL(), true);
					if (FSigned)
					{
						if (FSignatureProtocolRequired)
							P = "required";
						else
							P = "optional";
						P = P + ',' + "pkcs7-signature";

						if (FDigestAlgorithmRequired)
							A = "required";
						else
							A = "optional";
						if (FDigestAlgorithm == SBASCommon.TSBASSignatureDigestAlgorithm.sdaSHA1)
						{
							A = A + ',' + "sha1";
							if (!FDigestAlgorithmOnly)
								A = A + ',' + "md5";
						}
						else if (FDigestAlgorithm == SBASCommon.TSBASSignatureDigestAlgorithm.sdaMD5)
						{
							A = A + ',' + "md5";
							if (!FDigestAlgorithmOnly)
								A = A + ',' + "sha1";
						}

						SBMIME.TElMessageHeaderField F = Header.AddField("Disposition-Notification-Options", "signed-receipt-protocol=" + P, true);
						F.AddParam("signed-receipt-micalg", A);
					}
				}
			}

		 /// <summary>
		 /// Does nothing here; it is virtual so a subclass can add checks against the data.
		 /// </summary>
		 protected internal virtual void ValidateSettings(System.IO.Stream Data)
			{
			}

		/// <summary>
		/// Starts disabled and unsigned with SHA1 as the digest. Because DigestAlgorithmOnly starts
		/// false, a signed request saved with these defaults lists both sha1 and md5.
		/// </summary>
		public TElASReceiptRequest() : base()
			{
				FDigestAlgorithm = SBASCommon.TSBASSignatureDigestAlgorithm.sdaSHA1;
				FDigestAlgorithmOnly = false;
				FDigestAlgorithmRequired = false;
				FEnabled = false;
				FSignatureProtocolRequired = false;
				FSigned = false;
			}

		/// <summary>
		/// Copies only the six settings fields; the OnError handler is not copied. Source must not
		/// be null.
		/// </summary>
		public virtual void Assign(TElASReceiptRequest Source)
			{
				FDigestAlgorithm = Source.FDigestAlgorithm;
				FDigestAlgorithmOnly = Source.FDigestAlgorithmOnly;
				FDigestAlgorithmRequired = Source.FDigestAlgorithmRequired;
				FEnabled = Source.FEnabled;
				FSignatureProtocolRequired = Source.FSignatureProtocolRequired;
				FSigned = Source.FSigned;
			}
		public virtual MetaClass GetMetaClass() { return MetaClass.instance; }
		[System.ComponentModel.DefaultValue(SBASCommon.TSBASSignatureDigestAlgorithm.sdaSHA1)]
		[System.ComponentModel.Description("Specifies a digest algorithm to be requested on generating a receipt.")]
		protected internal virtual SBASCommon.TSBASSignatureDigestAlgorithm DigestAlgorithm
			{
				get { return FDigestAlgorithm; }
				set { FDigestAlgorithm = value; }
			}
		[System.ComponentModel.Description("If set to True, only the algorithm specified in DigestAlgorithm property is requested.")]
		[System.ComponentModel.DefaultValue(false)]
		protected internal virtual bool DigestAlgorithmOnly
			{
				get { return FDigestAlgorithmOnly; }
				set { FDigestAlgorithmOnly = value; }
			}
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Description("Specifies if the digest algorithm is required or optional.")]
		protected internal virtual bool DigestAlgorithmRequired
			{
				get { return FDigestAlgorithmRequired; }
				set { FDigestAlgorithmRequired = value; }
			}
		[System.ComponentModel.Description("Specifies if a receipt should be requested.")]
		[System.ComponentModel.DefaultValue(false)]
		protected internal virtual bool Enabled
			{
				get { return FEnabled; }
				set { FEnabled = value; }
			}
		[System.ComponentModel.Description("Specifies if the signature protocol is required or optional. ")]
		[System.ComponentModel.DefaultValue(false)]
		protected internal virtual bool SignatureProtocolRequired
			{
				get { return FSignatureProtocolRequired; }
				set { FSignatureProtocolRequired = value; }
			}
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Description("Specifies if a receipt should be digitally signed.")]
		protected internal virtual bool Signed
			{
				get { return FSigned; }
				set { FSigned = value; }
			}
		[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass
		{
			public virtual System.Type ActualType { get { return typeof(TElASReceiptRequest); } }
			public virtual object @new() { throw new System.Exception("Abstract Class"); }
			protected internal MetaClass() { }
			public static MetaClass Instance { get { return instance; } }
			internal static readonly MetaClass instance = new MetaClass();
		}
	}
}

namespace SBAS2
{
	using System;
	using System.Runtime.InteropServices;

	using SBUtils;

	/// <summary>
	/// Adds the Receipt-Delivery-Option field to the base request; its value is kept in FURL and,
	/// when non-empty, marks the receipt as asynchronous.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class TElAS2ReceiptRequest : SBASCommon.TElASReceiptRequest
	{
		protected internal bool FAsyncReceipt;
		protected internal string FURL;
		/// <summary>
		/// Save writes this fixed value into Disposition-Notification-To, whatever Load read from
		/// that field.
		/// </summary>
		protected internal override string GetTargetURL()
		{
			return "<fakebox@nowhere.dom>";
		}

		/// <summary>
		/// The URL handed over by the base Load is not stored.
		/// </summary>
		protected internal override void SetTargetURL(string URL)
		{
		}

		/// <summary>
		/// Runs the base parse first, then sets the request as asynchronous only when
		/// Receipt-Delivery-Option is present with a non-empty value. When the field is missing,
		/// FAsyncReceipt is reset but FURL keeps its earlier value.
		/// </summary>
		protected internal override void Load(SBMIME.TElMessageHeader Header)
		{
			SBMIME.TElMessageHeaderField f;
			base.Load(Header);
			FAsyncReceipt = false;
			f = Header.GetField("Receipt-Delivery-Option", 0);
			if (f != null)
			{
				FURL = f.Value;
				if (((FURL != null) ? FURL.Length : 0) != 0)
					FAsyncReceipt = true;
			}
		}

		/// <summary>
		/// Appends Receipt-Delivery-Option after the base fields, only when AsyncReceipt is set and
		/// the URL is non-empty. This does not depend on the base Enabled flag.
		/// </summary>
		protected internal override void Save(SBMIME.TElMessageHeader Header)
		{
			base.Save(Header);
			if ((FAsyncReceipt) && !(((FURL != null) ? FURL.Length : 0) == 0))
				Header.AddField("Receipt-Delivery-Option", FURL, false);
		}

		public TElAS2ReceiptRequest() : base()
			{
				FAsyncReceipt = false;
				FURL = "";
			}
		/// <summary>
		/// The AS2 fields are copied only when Source is also an AS2 request; the base fields are
		/// copied in either case.
		/// </summary>
		public override void Assign(SBASCommon.TElASReceiptRequest Source)
		{
			if (Source is TElAS2ReceiptRequest)
			{
				FAsyncReceipt = ((TElAS2ReceiptRequest)Source).FAsyncReceipt;
				FURL = ((TElAS2ReceiptRequest)Source).FURL;
			}
			base.Assign(Source);
		}
		public override SBASCommon.TElASReceiptRequest.MetaClass GetMetaClass(){ return TElAS2ReceiptRequest.MetaClass.instance; }
		[System.ComponentModel.DefaultValue(false)]
		public bool AsyncReceipt
		{
			get { return FAsyncReceipt; }
			set { FAsyncReceipt = value; }
		}
		protected internal override SBASCommon.TSBASSignatureDigestAlgorithm DigestAlgorithm
		{
			get { return FDigestAlgorithm; }
			set { FDigestAlgorithm = value; }
		}
		protected internal override bool DigestAlgorithmOnly
		{
			get { return FDigestAlgorithmOnly; }
			set { FDigestAlgorithmOnly = value; }
		}
		protected internal override bool DigestAlgorithmRequired
		{
			get { return FDigestAlgorithmRequired; }
			set { FDigestAlgorithmRequired = value; }
		}
		protected internal override bool Enabled
		{
			get { return FEnabled; }
			set { FEnabled = value; }
		}
		protected internal override bool SignatureProtocolRequired
		{
			get { return FSignatureProtocolRequired; }
			set { FSignatureProtocolRequired = value; }
		}
		protected internal override bool Signed
		{
			get { return FSigned; }
			set { FSigned = value; }
		}
		public string URL
		{
			get { return FURL; }
			set { FURL = value; }
		}
		[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public new class MetaClass : SBASCommon.TElASReceiptRequest.MetaClass
		{
			public override System.Type ActualType { get { return typeof(TElAS2ReceiptRequest); } }
			public override object @new() { return new TElAS2ReceiptRequest(); }
			protected internal MetaClass() { }
			public static new MetaClass Instance { get { return instance; } }
			internal static new readonly MetaClass instance = new MetaClass();
		}
	}
}

namespace SBASCommon
{
	using System;
	using System.Runtime.InteropServices;

	using SBUtils;

	/// <summary>
	/// Abstract base for message encryption. Subclasses supply header assembly and disassembly and
	/// the encrypt and decrypt steps, while this class keeps the enabled flag, transfer encoding,
	/// owner and event handlers.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public abstract class TElASEncryption : SBUtils.TSBDisposableBase
	{
		protected internal bool FCancelled;
		protected internal bool FEnabled;
		protected internal TSBASEncryptionTransferEncoding FEncoding;
		protected internal SBUtils.TSBControlBase FOwner;
		protected internal TSBASMessageDecryptEvent FOnDecrypt;
		protected internal TSBASMessageDecryptEvent FOnDecryptIDs;
		protected internal TSBASMessageDecryptEvent FOnDecrypting;
		protected internal TSBASErrorNotifyEvent FOnError;
		protected internal SBUtils.TSBProgressEvent FOnProgress;
		protected internal abstract void AssembleHeader(SBMIME.TElMessageHeader Header, ushort Scopes);
		protected internal abstract void Decrypt(System.IO.Stream Source, long Size, System.IO.Stream Dest);
		protected internal abstract void DisassembleHeader(SBMIME.TElMessageHeader Header, ref ushort Scopes);
		protected internal abstract void Encrypt(System.IO.Stream Source, System.IO.Stream Dest);
		 /// <summary>
		 /// This method and the two that follow each raise their matching decryptor event, only
		 /// when a handler is assigned.
		 /// </summary>
		 protected internal virtual void DoDecrypt(TElASMessageDecryptor Decryptor)
			{
				if (FOnDecrypt != null)
					FOnDecrypt(this, Decryptor);
			}

		 protected internal virtual void DoDecryptIDs(TElASMessageDecryptor Decryptor)
			{
				if (FOnDecryptIDs != null)
					FOnDecryptIDs(this, Decryptor);
			}

		 protected internal virtual void DoDecrypting(TElASMessageDecryptor Decryptor)
			{
				if (FOnDecrypting != null)
					FOnDecrypting(this, Decryptor);
			}

		 /// <summary>
		 /// Forwards to the OnError handler if one is assigned; otherwise the report is dropped.
		 /// </summary>
		 protected internal virtual void DoError(int Code, string Description, bool Critical, TSBASDispositionModifier Modifier)
			{
				if (FOnError != null)
					FOnError(this, Code, Description, Critical, Modifier);
			}

		 /// <summary>
		 /// Asks the progress handler whether to cancel: Result starts false and the handler may
		 /// set it through the ref argument. The answer is stored in FCancelled, so with no handler
		 /// any earlier cancellation is cleared and false is returned.
		 /// </summary>
		 protected internal virtual bool DoProgressCancel(long Total, long Current)
			{
				bool Result = false;
				if (FOnProgress != null)
					FOnProgress(this, Total, Current, ref Result);
				FCancelled = Result;
				return Result;
			}

		 protected internal virtual void ValidateSettings(System.IO.Stream Data)
			{
			}

		/// <summary>
		/// Stores the owner given, which Owner exposes without a setter. The object starts
		/// disabled, with binary transfer encoding.
		/// </summary>
		public TElASEncryption(SBUtils.TSBControlBase AOwner) : base()
			{
				FEnabled = false;
				FEncoding = TSBASEncryptionTransferEncoding.dteBinary;
				FOwner = AOwner;
			}

		/// <summary>
		/// Copies only Enabled and Encoding; the owner, handlers and cancel flag stay as they are.
		/// </summary>
		public virtual void Assign(TElASEncryption Source)
			{
				FEnabled = Source.FEnabled;
				FEncoding = Source.FEncoding;
			}

		/// <summary>
		/// Resets the cancel flag left by DoProgressCancel.
		/// </summary>
		public virtual void Clear()
			{
				FCancelled = false;
			}
		public virtual MetaClass GetMetaClass() { return MetaClass.instance; }
		[System.ComponentModel.Description("Specifies if a message is to be encrypted.")]
		[System.ComponentModel.DefaultValue(false)]
		protected internal virtual bool Enabled
			{
				get { return FEnabled; }
				set { FEnabled = value; }
			}
		[System.ComponentModel.DefaultValue(TSBASEncryptionTransferEncoding.dteBinary)]
		[System.ComponentModel.Description("Specifies how the encrypted message should be encoded.")]
		protected internal virtual TSBASEncryptionTransferEncoding Encoding
			{
				get { return FEncoding; }
				set { FEncoding = value; }
			}
		[System.ComponentModel.Browsable(false)]
		public SBUtils.TSBControlBase Owner
		{
			get { return FOwner; }
		}
		[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass
		{
			public virtual System.Type ActualType { get { return typeof(TElASEncryption); } }
			public virtual object @new(SBUtils.TSBControlBase AOwner) { throw new System.Exception("Abstract Class"); }
			protected internal MetaClass() { }
			public static MetaClass Instance { get { return instance; } }
			internal static readonly MetaClass instance = new MetaClass();
		}
	}
}
