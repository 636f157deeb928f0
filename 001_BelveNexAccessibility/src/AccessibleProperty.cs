namespace BelveNex.Accessibility
{
	/// <summary>
	/// A named property of an element, and whether it serves to find the element again
	/// </summary>
	public class AccessibleProperty
	{
		public AccessibleProperty(string name, string value, bool isIdentifying)
		{
			Name = name;
			Value = value;
			IsIdentifying = isIdentifying;
		}

		public string Name { get; private set; }

		public string Value { get; private set; }

		/// <summary>
		/// True when a match rule on this property is part of what identifies the element
		/// </summary>
		public bool IsIdentifying { get; private set; }

		public override string ToString()
		{
			return Name + "=" + Value;
		}
	}
}
