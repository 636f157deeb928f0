/*
 * The task interpreter's outgoing event interface, in the order of the sink helper's methods and
 * under the interface id whose connection point the event provider looks up; the managed event
 * interface the provider implements, in its add_/remove_ form; and one delegate per event, with
 * the sink method's signature.
 */
using System;
using System.Runtime.InteropServices;

namespace Interop.AM9Engine
{
	[Guid("E938F675-0817-4984-82EE-645FE876E729")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IAM9TaskInterpreterEvents
	{
		[DispId(1)]
		void OnTaskStart(int A_1);
		[DispId(2)]
		void OnTaskEnd(int A_1, int A_2, int A_3);
		[DispId(3)]
		void OnTaskStateChange(int A_1);
		[DispId(4)]
		void OnTaskMessage(IntPtr A_1, int A_2);
		[DispId(5)]
		void OnTaskError(IntPtr A_1, int A_2, int A_3, int A_4);
		[DispId(6)]
		void OnStepEnd(int A_1);
		[DispId(7)]
		void OnUpdateProgress(int A_1);
		[DispId(8)]
		void OnStepStart(int A_1);
		[DispId(9)]
		void OnTaskPaused();
		[DispId(10)]
		void OnBreakpoint(int A_1);
		[DispId(11)]
		void OnDatasetCreated(IntPtr A_1, IntPtr A_2, bool A_3);
		[DispId(12)]
		void OnVariableCreated(IntPtr A_1, int A_2, bool A_3);
		[DispId(13)]
		void OnArrayCreated(IntPtr A_1, int A_2, int A_3, int A_4);
		[DispId(14)]
		void OnDebugClear();
		[DispId(15)]
		void OnTaskEnding();
		[DispId(16)]
		void OnStepEnding(int A_1);
		[DispId(17)]
		void OnTaskInitialized();
		[DispId(18)]
		void OnStructureCreated(string A_1, string A_2);
	}

	[ComVisible(false)]
	public interface IAM9TaskInterpreterEvents_Event
	{
		void add_OnTaskStart(IAM9TaskInterpreterEvents_OnTaskStartEventHandler handler);
		void remove_OnTaskStart(IAM9TaskInterpreterEvents_OnTaskStartEventHandler handler);
		void add_OnTaskEnd(IAM9TaskInterpreterEvents_OnTaskEndEventHandler handler);
		void remove_OnTaskEnd(IAM9TaskInterpreterEvents_OnTaskEndEventHandler handler);
		void add_OnTaskStateChange(IAM9TaskInterpreterEvents_OnTaskStateChangeEventHandler handler);
		void remove_OnTaskStateChange(IAM9TaskInterpreterEvents_OnTaskStateChangeEventHandler handler);
		void add_OnTaskMessage(IAM9TaskInterpreterEvents_OnTaskMessageEventHandler handler);
		void remove_OnTaskMessage(IAM9TaskInterpreterEvents_OnTaskMessageEventHandler handler);
		void add_OnTaskError(IAM9TaskInterpreterEvents_OnTaskErrorEventHandler handler);
		void remove_OnTaskError(IAM9TaskInterpreterEvents_OnTaskErrorEventHandler handler);
		void add_OnStepEnd(IAM9TaskInterpreterEvents_OnStepEndEventHandler handler);
		void remove_OnStepEnd(IAM9TaskInterpreterEvents_OnStepEndEventHandler handler);
		void add_OnUpdateProgress(IAM9TaskInterpreterEvents_OnUpdateProgressEventHandler handler);
		void remove_OnUpdateProgress(IAM9TaskInterpreterEvents_OnUpdateProgressEventHandler handler);
		void add_OnStepStart(IAM9TaskInterpreterEvents_OnStepStartEventHandler handler);
		void remove_OnStepStart(IAM9TaskInterpreterEvents_OnStepStartEventHandler handler);
		void add_OnTaskPaused(IAM9TaskInterpreterEvents_OnTaskPausedEventHandler handler);
		void remove_OnTaskPaused(IAM9TaskInterpreterEvents_OnTaskPausedEventHandler handler);
		void add_OnBreakpoint(IAM9TaskInterpreterEvents_OnBreakpointEventHandler handler);
		void remove_OnBreakpoint(IAM9TaskInterpreterEvents_OnBreakpointEventHandler handler);
		void add_OnDatasetCreated(IAM9TaskInterpreterEvents_OnDatasetCreatedEventHandler handler);
		void remove_OnDatasetCreated(IAM9TaskInterpreterEvents_OnDatasetCreatedEventHandler handler);
		void add_OnVariableCreated(IAM9TaskInterpreterEvents_OnVariableCreatedEventHandler handler);
		void remove_OnVariableCreated(IAM9TaskInterpreterEvents_OnVariableCreatedEventHandler handler);
		void add_OnArrayCreated(IAM9TaskInterpreterEvents_OnArrayCreatedEventHandler handler);
		void remove_OnArrayCreated(IAM9TaskInterpreterEvents_OnArrayCreatedEventHandler handler);
		void add_OnDebugClear(IAM9TaskInterpreterEvents_OnDebugClearEventHandler handler);
		void remove_OnDebugClear(IAM9TaskInterpreterEvents_OnDebugClearEventHandler handler);
		void add_OnTaskEnding(IAM9TaskInterpreterEvents_OnTaskEndingEventHandler handler);
		void remove_OnTaskEnding(IAM9TaskInterpreterEvents_OnTaskEndingEventHandler handler);
		void add_OnStepEnding(IAM9TaskInterpreterEvents_OnStepEndingEventHandler handler);
		void remove_OnStepEnding(IAM9TaskInterpreterEvents_OnStepEndingEventHandler handler);
		void add_OnTaskInitialized(IAM9TaskInterpreterEvents_OnTaskInitializedEventHandler handler);
		void remove_OnTaskInitialized(IAM9TaskInterpreterEvents_OnTaskInitializedEventHandler handler);
		void add_OnStructureCreated(IAM9TaskInterpreterEvents_OnStructureCreatedEventHandler handler);
		void remove_OnStructureCreated(IAM9TaskInterpreterEvents_OnStructureCreatedEventHandler handler);
	}

	public delegate void IAM9TaskInterpreterEvents_OnTaskStartEventHandler(int A_1);
	public delegate void IAM9TaskInterpreterEvents_OnTaskEndEventHandler(int A_1, int A_2, int A_3);
	public delegate void IAM9TaskInterpreterEvents_OnTaskStateChangeEventHandler(int A_1);
	public delegate void IAM9TaskInterpreterEvents_OnTaskMessageEventHandler(IntPtr A_1, int A_2);
	public delegate void IAM9TaskInterpreterEvents_OnTaskErrorEventHandler(IntPtr A_1, int A_2, int A_3, int A_4);
	public delegate void IAM9TaskInterpreterEvents_OnStepEndEventHandler(int A_1);
	public delegate void IAM9TaskInterpreterEvents_OnUpdateProgressEventHandler(int A_1);
	public delegate void IAM9TaskInterpreterEvents_OnStepStartEventHandler(int A_1);
	public delegate void IAM9TaskInterpreterEvents_OnTaskPausedEventHandler();
	public delegate void IAM9TaskInterpreterEvents_OnBreakpointEventHandler(int A_1);
	public delegate void IAM9TaskInterpreterEvents_OnDatasetCreatedEventHandler(IntPtr A_1, IntPtr A_2, bool A_3);
	public delegate void IAM9TaskInterpreterEvents_OnVariableCreatedEventHandler(IntPtr A_1, int A_2, bool A_3);
	public delegate void IAM9TaskInterpreterEvents_OnArrayCreatedEventHandler(IntPtr A_1, int A_2, int A_3, int A_4);
	public delegate void IAM9TaskInterpreterEvents_OnDebugClearEventHandler();
	public delegate void IAM9TaskInterpreterEvents_OnTaskEndingEventHandler();
	public delegate void IAM9TaskInterpreterEvents_OnStepEndingEventHandler(int A_1);
	public delegate void IAM9TaskInterpreterEvents_OnTaskInitializedEventHandler();
	public delegate void IAM9TaskInterpreterEvents_OnStructureCreatedEventHandler(string A_1, string A_2);
}
