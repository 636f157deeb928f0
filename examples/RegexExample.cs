// REEng (012): match a pattern, then replace every match.
using System;
using REEng;

namespace Examples
{
	static class RegexExample
	{
		public static int Run(string[] args)
		{
			AMRegEx re = new AMRegEx { Expression = args[1] };
			if (re.ErrorNumber != 0)
			{
				Console.WriteLine("error " + re.ErrorNumber + ": " + re.ErrorText);
				return 1;
			}
			if (!re.Match(args[2]))
			{
				Console.WriteLine("no match");
				return 1;
			}
			Console.WriteLine("matched '" + re.MatchedValue() + "' at " + re.MatchedIndex() + ", length " + re.MatchedLength());
			if (args.Length > 3)
				Console.WriteLine("replaced: " + re.Replace(args[2], args[3], -1, 0));
			return 0;
		}
	}
}
