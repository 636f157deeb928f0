using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AM9Engine;
using Interop.AM9Engine;
using Xunit;

namespace Tests
{
	public class TaskInterpreterEventsTests
	{
		[Fact]
		public void HandlersAddedThroughTheProviderGetTheRaisedValuesUntilRemoved()
		{
			TaskInterpreter interpreter = new TaskInterpreter();
			IAM9TaskInterpreterEvents_Event events = new IAM9TaskInterpreterEvents_EventProvider(interpreter);
			List<string> seen = new List<string>();
			IAM9TaskInterpreterEvents_OnTaskEndEventHandler onEnd = (a, b, c) => seen.Add("end " + a + " " + b + " " + c);
			IAM9TaskInterpreterEvents_OnStructureCreatedEventHandler onStructure = (name, fields) => seen.Add(name + ":" + fields);
			events.add_OnTaskEnd(onEnd);
			events.add_OnStructureCreated(onStructure);
			Assert.Equal(2, interpreter.SinkCount);

			interpreter.Raise(sink => sink.OnTaskEnd(1, 2, 3));
			interpreter.Raise(sink => sink.OnStructureCreated("row", "a,b"));
			Assert.Equal(new[] { "end 1 2 3", "row:a,b" }, seen);

			events.remove_OnTaskEnd(onEnd);
			Assert.Equal(1, interpreter.SinkCount);
			events.remove_OnStructureCreated(onStructure);
			Assert.Equal(0, interpreter.SinkCount);
			interpreter.Raise(sink => sink.OnTaskEnd(4, 5, 6));
			Assert.Equal(2, seen.Count);

			// The last removal let the connection point go, so the next add connects again.
			events.add_OnTaskEnd(onEnd);
			interpreter.Raise(sink => sink.OnTaskEnd(7, 8, 9));
			Assert.Equal("end 7 8 9", seen[2]);
		}

		[Fact]
		public void EventWithNoHandlerAndRemovalOfAHandlerNeverAddedDoNothing()
		{
			TaskInterpreter interpreter = new TaskInterpreter();
			IAM9TaskInterpreterEvents_Event events = new IAM9TaskInterpreterEvents_EventProvider(interpreter);
			int starts = 0;
			IAM9TaskInterpreterEvents_OnTaskStartEventHandler onStart = id => starts += id;
			events.remove_OnTaskStart(onStart);
			events.add_OnTaskStart(onStart);

			interpreter.Raise(sink => sink.OnTaskPaused());
			interpreter.Raise(sink => sink.OnTaskMessage(IntPtr.Zero, 0));
			events.remove_OnTaskStart(id => { });
			events.remove_OnDebugClear(() => { });
			Assert.Equal(1, interpreter.SinkCount);
			interpreter.Raise(sink => sink.OnTaskStart(5));
			Assert.Equal(5, starts);
		}

		[Fact]
		public void DisposeUnadvisesEverySinkAndLetsThePointGo()
		{
			TaskInterpreter interpreter = new TaskInterpreter();
			IAM9TaskInterpreterEvents_EventProvider events = new IAM9TaskInterpreterEvents_EventProvider(interpreter);
			int starts = 0;
			events.add_OnTaskStart(id => starts++);
			events.add_OnTaskPaused(() => starts++);
			events.Dispose();
			Assert.Equal(0, interpreter.SinkCount);
			interpreter.Raise(sink => sink.OnTaskStart(1));
			Assert.Equal(0, starts);
			events.Dispose();
		}

		[Fact]
		public void ASourceWithoutTheConnectionPointFailsTheAdd()
		{
			IAM9TaskInterpreterEvents_Event events = new IAM9TaskInterpreterEvents_EventProvider(new OtherSource());
			Assert.Throws<COMException>(() => events.add_OnTaskStart(id => { }));
			Assert.Throws<InvalidCastException>(() => new IAM9TaskInterpreterEvents_EventProvider(new object()));
		}

		class OtherSource : System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
		{
			public void EnumConnectionPoints(out System.Runtime.InteropServices.ComTypes.IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
			public void FindConnectionPoint(ref Guid riid, out System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP)
			{
				throw new COMException("no connection point", unchecked((int)0x80040200));
			}
		}
	}
}
