/*
 * Static helpers for AS3 names. ValidAS3Name checks that a name has 1 to 128 printable ASCII
 * characters. QuoteAS3Name asks AS3NameNeedsQuoting whether quoting is needed, then escapes the
 * name and wraps it in quotes, and DequoteAS3Name reverses this for received header values. The
 * receipt class quotes names when it builds headers and recipients, and dequotes and validates
 * them when it parses.
 */
using System;
using System.Runtime.InteropServices;

namespace SBAS3
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class __Global
	{
		/// <summary>
		/// Returns false for null, empty or already quoted names. Otherwise it returns true at the
		/// first character outside '!', '#' to '[' and ']' to '~', so a space, a double quote, a
		/// backslash, a control character or a non-ASCII character forces quoting. Example: "my
		/// name" gives true at the space.
		/// </summary>
		public static bool AS3NameNeedsQuoting(string AS3Name)
		{
			int i, AS3NameLen;
			bool nameChecked = false;
			
			AS3NameLen = (AS3Name != null) ? AS3Name.Length : 0;
			if (AS3NameLen == 0)
			{
				return nameChecked;
			}
			
			// A lone '"' matches both tests, so it also counts as already quoted.
			if (AS3Name[0] == '"' && AS3Name[AS3NameLen - 1] == '"')
			{
				/* AS3 name has been already quoted (manually) */
				return nameChecked;
			}
			
			var endval4 = AS3NameLen - 1;
			for (i = 0; i <= endval4; i++)
			{
				char ch = AS3Name[i];
				if (!((ch == '!') || (ch >= ']' && ch <= '~') || (ch >= '#' && ch <= '[')))
				{
					nameChecked = true;
					break;
				}
			}
			
			return nameChecked;
		}
		
		public static string DequoteAS3Name(string Value)
		{
            int i;

            // Trims the value, then drops at most one leading and one trailing quote before
            // unescaping.
            string res = SBUtils.__Global.Trim(Value);
            if ((res != null ? res.Length : 0) == 0)
                return res;

            if (res[0] == '"')
                res = res.Remove(0, 1);

            if ((res.Length > 0) && (res[res.Length - 1] == '"'))
                res = res.Remove(res.Length - 1, 1);

            // Removing the backslash shifts the escaped character into index i, and the loop then
            // steps past it, so a doubled backslash collapses to one. Example: "a\"b" with its
            // surrounding quotes becomes a"b.
            for (i = 0; i <= res.Length - 1; i++)
            {
                if ((res[i] == '\\') && (i < res.Length - 1) && ((res[i + 1] == '"') || (res[i + 1] == '\\')))
                    res = res.Remove(i, 1);
            }

            return res;
		}

		public static string QuoteAS3Name(string AS3Name)
		{
            string res = AS3Name;

            // Names that need no quoting, including null and empty ones, come back unchanged.
            if (!AS3NameNeedsQuoting(AS3Name))
                return res;

            int i;
            for (i = 0; i <= (res != null ? res.Length : 0) - 1; i++)
            {
                // A backslash is inserted before each quote or backslash unless the previous
                // character is already a backslash, and i++ skips the inserted character. Example:
                // a"b becomes "a\"b".
                if (((res[i] == '"') && ((i == 0) || (res[i - 1] != '\\'))) || ((res[i] == '\\') && ((i == 0) || (res[i - 1] != '\\'))))
                {
                    res = res.Insert(i, "\\");
                    i++;
                }
            }

            return '"' + res + '"';
		}

		/// <summary>
		/// True only for 1 to 128 characters, each between space and '~'. Null, empty or 129
		/// characters give false.
		/// </summary>
		public static bool ValidAS3Name(string Name)
		{
			int i, NameLen;
			bool nameChecked;
			
			NameLen = (Name != null) ? Name.Length : 0;
			if ((NameLen < 1) || (NameLen > 128))
			{
				return false;
			}
			
			nameChecked = true;
			var endval5 = NameLen - 1;
			for (i = 0; i <= endval5; i++)
			{
				char ch = Name[i];
				if (!((ch >= ' ') && (ch <= '~')))
				{
					nameChecked = false;
					break;
				}
			}
			
			return nameChecked;
		}
	}

    /// <summary>
    /// Empty subclass that exposes the same static helpers under another name.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class Unit : __Global
	{
	}
} // namespace
