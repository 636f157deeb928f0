/*
 * Stand-in for the automation host's plug-in framework: the parameters of one task step, as the
 * step's AML element holds them. Attributes are named values; rows of a [SerializableClass] type
 * are child elements named after the type. At run time the host attaches an evaluator, and the
 * values read through GetString and GetEnum have their %expressions% evaluated.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;


namespace BelveNex.Plugins
{
	public class AmlParam
	{
		readonly XElement element;

		public AmlParam(XElement element)
		{
			this.element = element;
		}

		public AmlParam(string tag) : this(new XElement(tag))
		{
		}

		public XElement Element { get { return element; } }

		/// <summary>Set by the host while a step runs.</summary>
		public Func<string, string> Evaluator { get; set; }

		XAttribute Find(string name)
		{
			return element.Attributes().FirstOrDefault(a => string.Equals(a.Name.LocalName, name, StringComparison.OrdinalIgnoreCase));
		}

		public bool Has(string name)
		{
			return Find(name) != null;
		}

		string Raw(string name, bool evaluate)
		{
			XAttribute a = Find(name);
			if (a == null)
				return null;
			return evaluate && Evaluator != null ? Evaluator(a.Value) : a.Value;
		}

		/// <summary>The value, or the empty string when the step leaves it out.</summary>
		public string GetString(string name)
		{
			return Raw(name, true) ?? string.Empty;
		}

		/// <summary>As GetString(name); a parameter that is not optional must be there and not empty.</summary>
		public string GetString(string name, bool optional)
		{
			string value = GetString(name);
			if (!optional && value.Length == 0)
				throw new MissingRequiredParameterException(name);
			return value;
		}

		public string GetString(string name, string defaultValue)
		{
			return Raw(name, true) ?? defaultValue;
		}

		/// <summary>yes/true/1 or no/false/0, without regard to case.</summary>
		public bool GetBoolean(string name, bool defaultValue = false)
		{
			string value = Raw(name, true);
			if (string.IsNullOrEmpty(value))
				return defaultValue;
			switch (value.Trim().ToLowerInvariant())
			{
				case "yes": case "true": case "1": return true;
				case "no": case "false": case "0": return false;
			}
			throw new SyntaxException("'" + value + "' is not a valid value for " + name + ".");
		}

		/// <summary>The member whose EnumMarkup parameter, or whose name, the value gives, without regard to case.</summary>
		public T GetEnum<T>(string name, T defaultValue, bool evaluate = true) where T : struct
		{
			string value = Raw(name, evaluate);
			if (string.IsNullOrEmpty(value))
				return defaultValue;
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				EnumMarkupAttribute markup = field.GetCustomAttribute<EnumMarkupAttribute>();
				if ((markup != null && string.Equals(markup.Parameter, value, StringComparison.OrdinalIgnoreCase))
					|| string.Equals(field.Name, value, StringComparison.OrdinalIgnoreCase))
					return (T)field.GetValue(null);
			}
			throw new SyntaxException("'" + value + "' is not a valid value for " + name + ".");
		}

		/// <summary>Enum members are written as their EnumMarkup parameter, booleans as yes or no.</summary>
		public void Set(string name, object value)
		{
			element.SetAttributeValue(Find(name)?.Name ?? name, value == null ? null : Markup(value));
		}

		public static string Markup(object value)
		{
			if (value is bool)
				return (bool)value ? "yes" : "no";
			if (value is Enum)
			{
				EnumMarkupAttribute markup = value.GetType().GetField(value.ToString())?.GetCustomAttribute<EnumMarkupAttribute>();
				if (markup != null && markup.Parameter != null)
					return markup.Parameter;
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public void AddObject(object item)
		{
			XElement row = new XElement(item.GetType().Name.ToUpperInvariant());
			foreach (PropertyInfo property in item.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite))
			{
				object value = property.GetValue(item);
				if (value != null)
					row.SetAttributeValue(property.Name.ToUpperInvariant(), Convert.ToString(value, CultureInfo.InvariantCulture));
			}
			element.Add(row);
		}

		public void AddObject<T>(T item)
		{
			AddObject((object)item);
		}

		public IEnumerable<T> GetObjects<T>() where T : new()
		{
			foreach (XElement row in element.Elements().Where(e => string.Equals(e.Name.LocalName, typeof(T).Name, StringComparison.OrdinalIgnoreCase)))
			{
				T item = new T();
				foreach (XAttribute a in row.Attributes())
				{
					PropertyInfo property = typeof(T).GetProperties().FirstOrDefault(p => p.CanWrite && string.Equals(p.Name, a.Name.LocalName, StringComparison.OrdinalIgnoreCase));
					if (property == null)
						continue;
					Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
					property.SetValue(item, type.IsEnum ? Enum.Parse(type, a.Value, true) : Convert.ChangeType(a.Value, type, CultureInfo.InvariantCulture));
				}
				yield return item;
			}
		}

		public override string ToString()
		{
			return element.ToString(SaveOptions.DisableFormatting);
		}
	}
}
