// Interop.AM9Engine (013): handlers subscribed through the event provider hear the interpreter's events.
using System;
using AM9Engine;
using Interop.AM9Engine;

namespace Examples
{
	static class TaskEventsExample
	{
		public static int Run(string[] args)
		{
			TaskInterpreter interpreter = new TaskInterpreter();
			IAM9TaskInterpreterEvents_Event events = new IAM9TaskInterpreterEvents_EventProvider(interpreter);
			IAM9TaskInterpreterEvents_OnStepStartEventHandler onStep = step => Console.WriteLine("step " + step + " started");
			IAM9TaskInterpreterEvents_OnTaskEndEventHandler onEnd = (task, result, line) => Console.WriteLine("task " + task + " ended: " + result + " at line " + line);
			events.add_OnStepStart(onStep);
			events.add_OnTaskEnd(onEnd);
			Console.WriteLine("sinks advised: " + interpreter.SinkCount);
			interpreter.Raise(sink => sink.OnStepStart(1));
			interpreter.Raise(sink => sink.OnStepStart(2));
			interpreter.Raise(sink => sink.OnTaskEnd(7, 0, 2));
			events.remove_OnStepStart(onStep);
			events.remove_OnTaskEnd(onEnd);
			Console.WriteLine("sinks advised after removal: " + interpreter.SinkCount);
			interpreter.Raise(sink => sink.OnStepStart(3));
			return 0;
		}
	}
}
