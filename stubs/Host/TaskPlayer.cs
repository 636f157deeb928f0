/*
 * Stand-in for the automation host's part in playing a task: it loads the plug-ins built beside
 * it, and for each step, one AML element a line, finds the action by its Tag and the activity by
 * its Id, prints the step's description and runs the activity's runtime. Variables, datasets and
 * sessions last from step to step; the first failing step stops the task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using BelveNex.Plugins;
using BelveNex.Plugins.Runtime;

namespace BelveNex.Host
{
	public class TaskPlayer
	{
		readonly Dictionary<string, ActionInfo> actions = new Dictionary<string, ActionInfo>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<Type, ActivityInfo> activities = new Dictionary<Type, ActivityInfo>();
		readonly Dictionary<Type, Type> runtimes = new Dictionary<Type, Type>();

		public readonly TaskContext Context = new TaskContext();

		/// <summary>Loads the plug-ins in the given assemblies.</summary>
		public TaskPlayer(IEnumerable<Assembly> plugins)
		{
			List<Type> types = plugins.SelectMany(LoadableTypes).Where(t => !t.IsAbstract).ToList();
			foreach (Type t in types.Where(t => typeof(ActionInfo).IsAssignableFrom(t) && t.GetCustomAttribute<ActionAttribute>() != null))
			{
				ActionInfo action = (ActionInfo)Activator.CreateInstance(t);
				actions[action.Tag] = action;
			}
			foreach (Type t in types.Where(t => typeof(ActivityInfo).IsAssignableFrom(t)))
			{
				ActivityAttribute attribute = t.GetCustomAttribute<ActivityAttribute>();
				if (attribute == null)
					continue;
				ActivityInfo activity = (ActivityInfo)Activator.CreateInstance(t);
				activity.Action = actions.Values.FirstOrDefault(a => a.GetType() == attribute.BelongsTo);
				activities[t] = activity;
			}
			foreach (Type t in types.Where(t => typeof(ActivityRuntimeBase).IsAssignableFrom(t)))
			{
				ActivityRuntimeAttribute attribute = t.GetCustomAttribute<ActivityRuntimeAttribute>();
				if (attribute != null)
					runtimes[attribute.Executes] = t;
			}
		}

		/// <summary>
		/// The types of a plug-in assembly; where it also holds WPF editors, which don't load
		/// here, the others.
		/// </summary>
		static IEnumerable<Type> LoadableTypes(Assembly assembly)
		{
			Type[] types;
			try
			{
				types = assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				types = e.Types;
			}
			return types.Where(t => t != null && Loads(t));
		}

		static bool Loads(Type type)
		{
			try
			{
				return typeof(object).IsAssignableFrom(type);
			}
			catch (TypeLoadException)
			{
				return false;
			}
		}

		/// <summary>The plug-in assemblies in the host's own folder.</summary>
		public static IEnumerable<Assembly> PluginsBesideHost()
		{
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			foreach (string file in Directory.GetFiles(folder, "BelveNex.Plugins.*.dll"))
				yield return Assembly.LoadFrom(file);
		}

		/// <summary>Finds the step's activity: ACTIVITY names it, or the action's default activity is meant.</summary>
		public ActivityInfo FindActivity(AmlParam step)
		{
			ActionInfo action;
			string tag = step.Element.Name.LocalName;
			if (!actions.TryGetValue(tag, out action))
				throw new ActionNotSupportedException(tag);
			string id = step.GetString("ACTIVITY");
			Type type = id.Length == 0 ? action.GetType().GetCustomAttribute<ActionAttribute>().DefaultActivity : null;
			ActivityInfo activity = activities.Values.FirstOrDefault(a => a.Action == action && (type != null ? a.GetType() == type : string.Equals(a.Id, id, StringComparison.OrdinalIgnoreCase)));
			if (activity == null)
				throw new ActionNotSupportedException(tag + " " + id);
			return activity;
		}

		/// <summary>Prints the step's description, then runs its runtime, if the plug-in has one.</summary>
		public void Play(AmlParam step, string label = "")
		{
			ActivityInfo activity = FindActivity(step);
			Context.Output(label + activity.GetStepDescription(step));
			Type runtime;
			if (!runtimes.TryGetValue(activity.GetType(), out runtime))
			{
				Context.Output("    (no runtime for " + activity.Id + ")");
				return;
			}
			ActivityRuntimeBase instance = (ActivityRuntimeBase)Activator.CreateInstance(runtime);
			instance.Execute(activity.Action, new ExecuteArgs(step), Context);
		}

		/// <summary>Plays each line of the task that holds an element; a line starting with # is a comment.</summary>
		public int PlayTask(IEnumerable<string> lines)
		{
			int number = 0;
			foreach (string line in lines)
			{
				number++;
				if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
					continue;
				try
				{
					Play(new AmlParam(XElement.Parse(line)), "[" + number + "] ");
				}
				catch (Exception e) when (e is BelveNexException || e is System.Xml.XmlException)
				{
					BelveNexException error = e as BelveNexException;
					Context.Output("Step " + number + " failed: " + (error != null ? "error " + error.Code + ": " : "") + e.Message);
					return 1;
				}
			}
			return 0;
		}

		public void PrintResults()
		{
			Context.Output("Variables:");
			foreach (KeyValuePair<string, object> variable in Context.Variables)
				Context.Output("  " + variable.Key + " = " + variable.Value);
			Context.Output("Datasets:");
			foreach (KeyValuePair<string, BelveNex.Plugins.Types.DataSet> dataset in Context.Datasets)
			{
				Context.Output("  " + dataset.Key + " (" + dataset.Value.Rows.Count + " rows): " + string.Join(" | ", dataset.Value.Columns));
				foreach (object[] row in dataset.Value.Rows)
					Context.Output("    " + string.Join(" | ", row.Select(v => Convert.ToString(v).Replace("\r", "").Replace("\n", " "))));
			}
		}
	}

	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: mono Host.exe TASKFILE");
				return 2;
			}
			TaskPlayer player = new TaskPlayer(TaskPlayer.PluginsBesideHost());
			int result = player.PlayTask(File.ReadAllLines(args[0]));
			player.PrintResults();
			return result;
		}
	}
}
