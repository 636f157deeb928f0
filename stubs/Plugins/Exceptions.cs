/*
 * Stand-in for the automation host's plug-in framework: the errors a step can stop with. Each has
 * a number and a message; the host prints both when a step fails.
 */
using System;

namespace BelveNex.Plugins
{
	public class BelveNexException : Exception
	{
		public BelveNexException(int code, string message) : base(message)
		{
			Code = code;
		}

		public int Code { get; private set; }
	}

	public class ActivityException : BelveNexException
	{
		public ActivityException(Enum code, string message, params object[] args)
			: base(Convert.ToInt32(code), args.Length == 0 ? message : string.Format(message, args))
		{
			Error = code;
		}

		/// <summary>The plug-in's own error member, such as AzureStorageError.ContainerNotExist.</summary>
		public Enum Error { get; private set; }
	}

	public class ActionNotSupportedException : BelveNexException
	{
		public ActionNotSupportedException(string activity = "") : base(1001, "The activity '" + activity + "' is not supported by this action.") { }
	}

	public class MissingRequiredParameterException : BelveNexException
	{
		public MissingRequiredParameterException(string parameter = "") : base(1002, "The required parameter '" + parameter + "' is missing.") { }
	}

	public class VariableNotFoundException : BelveNexException
	{
		public VariableNotFoundException(string variable = "") : base(1003, "The variable '" + variable + "' does not exist.") { }
	}

	public class VariableUpdateException : BelveNexException
	{
		public VariableUpdateException(string variable = "") : base(1004, "The variable '" + variable + "' could not be updated.") { }
	}

	public class SessionInUseException : BelveNexException
	{
		public SessionInUseException(string session = "") : base(1005, "The session '" + session + "' is already in use.") { }
	}

	public class SessionNotFoundException : BelveNexException
	{
		public SessionNotFoundException(string session = "") : base(1006, "The session '" + session + "' does not exist.") { }
	}

	public class DatasetPopulationException : BelveNexException
	{
		public DatasetPopulationException(string dataset = "") : base(1007, "The dataset '" + dataset + "' could not be populated.") { }
	}

	public class SyntaxException : BelveNexException
	{
		public SyntaxException(string message = "") : base(1008, "Syntax error. " + message) { }
	}
}

namespace BelveNex.Plugins.Runtime
{
	/// <summary>Raised when the task is stopped while a step runs; runtimes let it through.</summary>
	public class AmAbortException : Exception
	{
		public AmAbortException() : base("The task was stopped.") { }
	}
}
