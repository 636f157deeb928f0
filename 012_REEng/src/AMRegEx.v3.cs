/*
 * Wraps a .NET Regex for COM clients: each option or Expression setter stores its value and
 * rebuilds the compiled Regex, so the engine always reflects the latest settings. Errors from
 * building the pattern become a numeric code and a message instead of exceptions. Match keeps the
 * last result so MatchedIndex, MatchedLength and MatchedValue can be read afterwards, and Replace
 * runs against the same engine.
 */
using System;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace REEng
{
	[Guid("76520FF7-2975-412E-A87C-6C3DE8B8977A")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	public class AMRegEx
	{
		private bool RightToLeft_p = false;
		private bool Singleline_p = false;
		private bool Multiline_p = false;
		private bool IgnoreWhitespace_p = false;
		private bool ExplicitCapture_p = false;
		/// <summary>
		/// Case-insensitive matching is on by default; every other option starts off.
		/// </summary>
		private bool IgnoreCase_p = true;
		private string Expression_p = string.Empty;
		private string ErrorText_p = string.Empty;
		private int ErrorNumber_p = 0;

		private void ResetErrors()
		{
			ErrorNumber_p = 0;
			ErrorText_p = string.Empty;
		}

		private void ResetEngine()
		{
			// Builds the option flags from the current fields and compiles a new Regex.
			RegexOptions myRegexOptions = RegexOptions.None;

			if (RightToLeft_p)
				myRegexOptions |= RegexOptions.RightToLeft;

			if (ExplicitCapture_p)
				myRegexOptions |= RegexOptions.ExplicitCapture;

			if (IgnoreCase_p)
				myRegexOptions |= RegexOptions.IgnoreCase;

			if (IgnoreWhitespace_p)
				myRegexOptions |= RegexOptions.IgnorePatternWhitespace;

			if (Multiline_p)
				myRegexOptions |= RegexOptions.Multiline;

			if (RightToLeft_p)
				myRegexOptions |= RegexOptions.RightToLeft;

			if (Singleline_p)
				myRegexOptions |= RegexOptions.Singleline;

			// An empty expression leaves no engine, so Match returns false and Replace returns an
			// empty string.
			if (Expression_p != "")
			{
				try
				{
					REEngine = new Regex(Expression_p, myRegexOptions);
					ResetErrors();
				}
				catch (ArgumentException argEx)
				{
					REEngine = null;
					ErrorNumber_p = 100;
					ErrorText_p = argEx.Message.Substring(0,1).ToUpper() +
						argEx.Message.Substring(1,argEx.Message.Length - 1);
				}
			}
			else
				REEngine = null;
		}

		public bool RightToLeft
		{
			get { return RightToLeft_p; }
			set { RightToLeft_p = value;ResetEngine(); }
		}

		public bool Singleline
		{
			get { return Singleline_p; }
			set { Singleline_p = value;ResetEngine(); }
		}

		public bool Multiline
		{
			get { return Multiline_p; }
			set { Multiline_p = value;ResetEngine(); }
		}

		public bool IgnoreWhitespace
		{
			get { return IgnoreWhitespace_p; }
			set { IgnoreWhitespace_p = value;ResetEngine(); }
		}

		public bool ExplicitCapture
		{
			get { return ExplicitCapture_p; }
			set { ExplicitCapture_p = value;ResetEngine(); }
		}

		public bool IgnoreCase
		{
			get { return IgnoreCase_p; }
			set { IgnoreCase_p = value;ResetEngine(); }
		}

		public string Expression
		{
			get { return Expression_p; }
			set { Expression_p = value;ResetEngine(); }
		}

		public int ErrorNumber
		{
			get { return ErrorNumber_p; }
			set { ErrorNumber_p = value; }
		}

		public string ErrorText
		{
			get { return ErrorText_p; }
			set { ErrorText_p = value; }
		}

		/// <summary>
		/// Null until a non-empty, valid Expression is set.
		/// </summary>
		private Regex REEngine;
		private Match LastREMatch;

		public string Replace(string InputString, string ReplacementString, int MaxReplacements,int StartingIndex)
		{

			if (REEngine != null)
			{
				ResetErrors();
				// A null replacement is treated as removing each match.
				if (ReplacementString == null)
					ReplacementString = "";
				// Passing -1 as MaxReplacements replaces every match from StartingIndex onward.
				return REEngine.Replace(InputString, ReplacementString, MaxReplacements, StartingIndex);
			}
			else
				return string.Empty;
		}

		public bool Match(string InputString)
		{

			// With no engine, LastREMatch is left unchanged, so the Matched* getters still report
			// the earlier result.
			if (REEngine != null)
			{
				ResetErrors();
				LastREMatch = REEngine.Match(InputString);
				return LastREMatch.Success;
			}
			else
				return false;
		}

		public int MatchedIndex()
		{
			// Returns -1 only before any Match call; a failed match reports index 0.
			if (LastREMatch != null)
				return LastREMatch.Index;
			else
				return -1;
		}
		
		public int MatchedLength()
		{
			if (LastREMatch != null)
				return LastREMatch.Length;
			else
				return -1;
		}

		public string MatchedValue()
		{
			if (LastREMatch != null)
				return LastREMatch.Value;
			else
				return "";
		}

		public AMRegEx()
		{
		}
	}
}
