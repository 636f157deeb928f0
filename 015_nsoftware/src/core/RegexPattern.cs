/*
 * Turns integer flag bits into culture-invariant regex options and runs the stored pattern over an
 * input, wrapping the input and its matches in ibr30f8; Replace builds a flag-zero instance and
 * returns the input unchanged when d() is false, otherwise a(replacement).
 */
using System.Text.RegularExpressions;

namespace nsoftware.core
{
	internal class RegexPattern
	{
		public RegexPattern(string pattern) : this(pattern, 0)
		{
		}

		System.Text.RegularExpressions.RegexOptions options = System.Text.RegularExpressions.RegexOptions.None;
		string patternText = "";
		public RegexPattern(string pattern, int flags)
		{
			options = System.Text.RegularExpressions.RegexOptions.None;
			// The bit-1 check runs first, so flags 3 yields Singleline only and the Multiline bit
			// is dropped.
			if ((flags & 1) == 1)
			{
				options |= System.Text.RegularExpressions.RegexOptions.Singleline;
			}
			else if ((flags & 2) == 2)
			{
				options |= System.Text.RegularExpressions.RegexOptions.Multiline;
			}
			if ((flags & 4) == 4)
			{
				options |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
			}
			// Added for every flag value, so case-insensitive matching does not vary with the
			// current culture.
			options |= System.Text.RegularExpressions.RegexOptions.CultureInvariant;
			patternText = pattern;
		}

		public ibr30f8 Matches(string input)
		{
			// The pattern is parsed on each call, so an invalid pattern throws ArgumentException
			// here rather than in the constructor.
			return new ibr30f8(input, System.Text.RegularExpressions.Regex.Matches(input, patternText, options));
		}

		/// <summary>
		/// Performs a regular expression replacement.
		/// </summary>
		/// <param name="input">The input string to be operated on.</param>
		/// <param name="pattern">A regular expression pattern</param>
		/// <param name="replacement">The replacement pattern.</param>
		/// <returns>The resulting string.</returns>
		public static string Replace(string input, string pattern, string replacement)
		{
			// Flags 0 means case-sensitive matching with default anchors.
			RegexPattern regex = new RegexPattern(pattern, 0);
			ibr30f8 matches = regex.Matches(input);
			if (!matches.d())
			{
				return input;
			}
			return matches.a(replacement);
		}

	}
}
