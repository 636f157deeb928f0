// One short example per library part: mono examples/bin/Debug/Examples.exe NAME [ARGS...]
using System;

namespace Examples
{
	static class Program
	{
		static int Main(string[] args)
		{
			switch (args.Length > 0 ? args[0] : "")
			{
				case "regex": if (args.Length > 2) return RegexExample.Run(args); break;
				case "events": return TaskEventsExample.Run(args);
				case "accessibility": return AccessibilityExample.Run(args);
				case "sharepoint": return SharePointExample.Run(args);
				case "messaging": return MessagingExample.Run(args);
			}
			Console.Error.WriteLine("usage: Examples.exe regex PATTERN INPUT [REPLACEMENT] | events | accessibility | sharepoint [URL] | messaging");
			return 2;
		}
	}
}
