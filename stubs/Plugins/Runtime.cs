/*
 * Stand-in for the automation host's plug-in framework: the run-time side. The host plays a task
 * step by step; each step's runtime reads its parameters and reaches the task's variables,
 * datasets and sessions, and the host's log and progress, through the base class here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BelveNex.Plugins.Types;

namespace BelveNex.Plugins.Runtime
{
	public class ExecuteArgs
	{
		public ExecuteArgs(AmlParam parameters)
		{
			Parameters = parameters;
		}

		public AmlParam Parameters { get; private set; }
	}

	/// <summary>What one task keeps from step to step.</summary>
	public class TaskContext
	{
		public readonly Dictionary<string, object> Variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		public readonly Dictionary<string, DataSet> Datasets = new Dictionary<string, DataSet>(StringComparer.OrdinalIgnoreCase);
		public readonly Dictionary<string, object> Sessions = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Where log lines and progress go.</summary>
		public Action<string> Output = Console.WriteLine;

		/// <summary>Set to stop the task; the running step ends with AmAbortException.</summary>
		public bool Aborted;

		/// <summary>Replaces each %name% with the variable's value, or a dataset's column with %name.column% of its first row; %% is a percent sign.</summary>
		public string Evaluate(string text)
		{
			if (text == null || text.IndexOf('%') < 0)
				return text;
			StringBuilder sb = new StringBuilder();
			int i = 0;
			while (i < text.Length)
			{
				int start = text.IndexOf('%', i);
				int end = start < 0 ? -1 : text.IndexOf('%', start + 1);
				if (end < 0)
				{
					sb.Append(text, i, text.Length - i);
					break;
				}
				sb.Append(text, i, start - i);
				string name = text.Substring(start + 1, end - start - 1);
				sb.Append(name.Length == 0 ? "%" : Convert.ToString(Lookup(name)));
				i = end + 1;
			}
			return sb.ToString();
		}

		object Lookup(string name)
		{
			object value;
			if (Variables.TryGetValue(name, out value))
				return value;
			int dot = name.IndexOf('.');
			DataSet dataset;
			if (dot > 0 && Datasets.TryGetValue(name.Substring(0, dot), out dataset))
			{
				int column = Array.FindIndex(dataset.Columns, c => string.Equals(c, name.Substring(dot + 1), StringComparison.OrdinalIgnoreCase));
				if (column >= 0 && dataset.Rows.Count > 0)
					return dataset.Rows[0][column];
			}
			throw new VariableNotFoundException(name);
		}
	}

	/// <summary>The base of every activity runtime, through the plug-in's own runtime base.</summary>
	public abstract class ActivityRuntimeBase
	{
		int progress;

		public TaskContext Context { get; private set; }

		public ActionInfo Action { get; private set; }

		/// <summary>Runs one step: the host's entry into the runtime.</summary>
		public void Execute(ActionInfo action, ExecuteArgs args, TaskContext context)
		{
			Action = action;
			Context = context;
			args.Parameters.Evaluator = context.Evaluate;
			ExecuteStep(args);
			Progress = 100;
		}

		protected abstract void ExecuteStep(ExecuteArgs args);

		/// <summary>The step's progress in percent.</summary>
		public int Progress
		{
			get { return progress; }
			set
			{
				progress = value;
				Context.Output("    progress " + value + "%");
			}
		}

		protected void Log(string format, params object[] args)
		{
			Context.Output("    log: " + (args.Length == 0 ? format : string.Format(format, args)));
		}

		protected string Evaluate(string expression)
		{
			return Context.Evaluate(expression);
		}

		protected void UpdateVariable(string name, object value)
		{
			if (string.IsNullOrEmpty(name))
				throw new VariableUpdateException(name);
			Context.Variables[name] = value;
		}

		protected void CreateDataset(string name, DataSet dataset)
		{
			if (string.IsNullOrEmpty(name) || dataset == null)
				throw new DatasetPopulationException(name);
			Context.Datasets[name] = dataset;
		}

		string SessionKey(string name)
		{
			return Action.Tag + "/" + name;
		}

		protected void CreateSession(string name, object session)
		{
			if (Context.Sessions.ContainsKey(SessionKey(name)))
				throw new SessionInUseException(name);
			Context.Sessions[SessionKey(name)] = session;
		}

		protected object GetSession(string name)
		{
			object session;
			if (!Context.Sessions.TryGetValue(SessionKey(name), out session))
				throw new SessionNotFoundException(name);
			return session;
		}

		protected void EndSession(string name)
		{
			if (!Context.Sessions.Remove(SessionKey(name)))
				throw new SessionNotFoundException(name);
		}
	}

	public static class ThreadExecution
	{
		/// <summary>Runs the step's work for the runtime; a stopped task ends it with AmAbortException.</summary>
		public static void Execute(Action work, ActivityRuntimeBase runtime)
		{
			if (runtime.Context.Aborted)
				throw new AmAbortException();
			work();
		}
	}
}
