using System.Text.RegularExpressions;

namespace BelveNex.Accessibility
{
	/// <summary>
	/// A rule that an element's property of the given name matches a value, which may hold the
	/// wildcards * and ?, without regard to case, as window titles are matched
	/// </summary>
	public class PropertyMatchRule
	{
		private readonly Regex _match;

		public PropertyMatchRule(string name, string value)
		{
			Name = name;
			Value = value;
			_match = Engine.GetRegexFromExpression(value ?? string.Empty);
		}

		public string Name { get; private set; }

		public string Value { get; private set; }

		/// <summary>
		/// True when the value matches; a missing value counts as empty text
		/// </summary>
		public bool IsMatch(string value)
		{
			return _match.IsMatch(value ?? string.Empty);
		}

		public override string ToString()
		{
			return Name + "=" + Value;
		}
	}
}
