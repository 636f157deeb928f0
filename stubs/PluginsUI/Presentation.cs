/*
 * Stand-in for the automation host's presentation framework (assembly BelveNex.Plugins.UI), a host
 * program's part that no registry serves: the attributes and bases by which a plug-in's designer
 * side registers its editors and icons, with only the members the plug-ins use.
 */
using System;
using System.Drawing;

namespace BelveNex.Plugins.UI
{
	/// <summary>Names the plug-in class a presentation belongs to.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PluginAttribute : Attribute
	{
		public Type DefinedBy { get; set; }
	}

	/// <summary>Names the user interface technology of a plug-in's presentation.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PluginPresentationAttribute : Attribute
	{
		public Type Ui { get; set; }
	}

	/// <summary>Names the action a presentation shows.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ActionPresentationAttribute : Attribute
	{
		public Type Presents { get; set; }
	}

	/// <summary>Names the activity an editor edits.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityPresentationAttribute : Attribute
	{
		public Type Presents { get; set; }
	}

	/// <summary>The base of a plug-in's presentation.</summary>
	public class AmPresentation
	{
	}

	/// <summary>An action's icons and the order of its activities in the designer.</summary>
	public abstract class ActionPresentation
	{
		/// <summary>Orders activities for display; by default by their ids.</summary>
		protected virtual int CompareActivitiesForDisplay(ActivityInfo x, ActivityInfo y)
		{
			return string.CompareOrdinal(x.Id, y.Id);
		}

		public virtual Icon ActionIcon16 { get { return null; } }

		public virtual Icon ActionIcon32 { get { return null; } }

		public virtual Icon ActionIcon48 { get { return null; } }
	}

	public class ActivityChangedEventArgs : EventArgs
	{
		public AmlParam Parameters { get; set; }

		/// <summary>The activity the editor showed before, null when it opens.</summary>
		public ActivityInfo PreviousActivity { get; set; }
	}

	public class ActivityChangingEventArgs : EventArgs
	{
		public AmlParam Parameters { get; set; }
	}

	public class ActivityValidateEventArgs : EventArgs
	{
		public bool IsValid { get; set; }
	}

	public delegate void ActivityChangedEventHandler(object sender, ActivityChangedEventArgs args);

	public delegate void ActivityChangingEventHandler(object sender, ActivityChangingEventArgs args);

	public delegate void ActivityValidateEventHandler(object sender, ActivityValidateEventArgs args);
}
