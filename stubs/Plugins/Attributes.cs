/*
 * Stand-in for the automation host's plug-in framework: the attributes by which the host finds a
 * plug-in's actions, activities and runtimes, and the metadata it shows for them.
 */
using System;

namespace BelveNex.Plugins
{
	public enum LicenseType
	{
		Standard,
		Premium,
		Enterprise
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ActionAttribute : Attribute
	{
		/// <summary>The element name of the action's steps in a task, matched without regard to case.</summary>
		public string Tag { get; set; }
		public Type DefaultActivity { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ActionMetadataAttribute : Attribute
	{
		public Type ResourceClass { get; set; }
		public int HelpId { get; set; }
		public string TitleResource { get; set; }
		public string DescriptionResource { get; set; }
		public string KeywordsResource { get; set; }
		/// <summary>The edition the action needs; the host's licensing decides, this stand-in grants and checks nothing.</summary>
		public LicenseType LicenseNeeded { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		/// <summary>The value of a step's ACTIVITY parameter.</summary>
		public string Id { get; set; }
		public Type BelongsTo { get; set; }
		public string DefaultAttribute { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityMetadataAttribute : Attribute
	{
		public Type ResourceClass { get; set; }
		public string LabelResource { get; set; }
		public string TitleResource { get; set; }
		public string CategoryResource { get; set; }
		public string KeywordsResource { get; set; }
		public int HelpId { get; set; }
	}

	/// <summary>Marks a class whose public properties a step stores as a child element, through AmlParam.AddObject.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class SerializableClassAttribute : Attribute
	{
	}

	/// <summary>Names the text by which an enum member is written in a step.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class EnumMarkupAttribute : Attribute
	{
		public Type ResourceClass { get; set; }
		public string Parameter { get; set; }
		public string LabelResource { get; set; }
	}
}

namespace BelveNex.Plugins.Runtime
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityRuntimeAttribute : Attribute
	{
		public Type Executes { get; set; }
	}
}
