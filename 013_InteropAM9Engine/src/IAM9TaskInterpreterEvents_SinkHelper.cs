/*
 * Receives the interpreter's event calls through the IAM9TaskInterpreterEvents interface and hands
 * each one to a matching delegate field. Each event method checks its own field and invokes it
 * with the arguments unchanged, or does nothing when the field is null. The fields are public, so
 * other code in the program attaches and detaches handlers by writing them directly. Because the
 * sink starts with every field null, no event reaches managed code until a handler is stored.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Interop.AM9Engine
{
	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM sees this object only
	/// through the event interface it implements; FHidden hides the type from type-library
	/// browsers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IAM9TaskInterpreterEvents_SinkHelper : IAM9TaskInterpreterEvents
	{
		/// <summary>
		/// One field per event method, eighteen in all; a multicast delegate stored here runs every
		/// combined handler in turn.
		/// </summary>
		public IAM9TaskInterpreterEvents_OnTaskStartEventHandler m_OnTaskStartDelegate;
		public IAM9TaskInterpreterEvents_OnTaskEndEventHandler m_OnTaskEndDelegate;
		public IAM9TaskInterpreterEvents_OnTaskStateChangeEventHandler m_OnTaskStateChangeDelegate;
		public IAM9TaskInterpreterEvents_OnTaskMessageEventHandler m_OnTaskMessageDelegate;
		public IAM9TaskInterpreterEvents_OnTaskErrorEventHandler m_OnTaskErrorDelegate;
		public IAM9TaskInterpreterEvents_OnStepEndEventHandler m_OnStepEndDelegate;
		public IAM9TaskInterpreterEvents_OnUpdateProgressEventHandler m_OnUpdateProgressDelegate;
		public IAM9TaskInterpreterEvents_OnStepStartEventHandler m_OnStepStartDelegate;
		public IAM9TaskInterpreterEvents_OnTaskPausedEventHandler m_OnTaskPausedDelegate;
		public IAM9TaskInterpreterEvents_OnBreakpointEventHandler m_OnBreakpointDelegate;
		public IAM9TaskInterpreterEvents_OnDatasetCreatedEventHandler m_OnDatasetCreatedDelegate;
		public IAM9TaskInterpreterEvents_OnVariableCreatedEventHandler m_OnVariableCreatedDelegate;
		public IAM9TaskInterpreterEvents_OnArrayCreatedEventHandler m_OnArrayCreatedDelegate;
		public IAM9TaskInterpreterEvents_OnDebugClearEventHandler m_OnDebugClearDelegate;
		public IAM9TaskInterpreterEvents_OnTaskEndingEventHandler m_OnTaskEndingDelegate;
		public IAM9TaskInterpreterEvents_OnStepEndingEventHandler m_OnStepEndingDelegate;
		public IAM9TaskInterpreterEvents_OnTaskInitializedEventHandler m_OnTaskInitializedDelegate;
		public IAM9TaskInterpreterEvents_OnStructureCreatedEventHandler m_OnStructureCreatedDelegate;
		/// <summary>
		/// Nothing in this class reads this value; the constructor sets it to zero, and any other
		/// use belongs to the code that owns the sink.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// Each event method follows this pattern: a null check, then a direct call, so an
		/// exception thrown by a handler propagates back to whoever raised the event.
		/// </summary>
		public void OnTaskStart(int A_1)
		{
			if (m_OnTaskStartDelegate != null)
			{
				m_OnTaskStartDelegate.Invoke(A_1);
				return;
			}
		}
		public void OnTaskEnd(int A_1, int A_2, int A_3)
		{
			if (m_OnTaskEndDelegate != null)
			{
				m_OnTaskEndDelegate.Invoke(A_1, A_2, A_3);
				return;
			}
		}
		public void OnTaskStateChange(int A_1)
		{
			if (m_OnTaskStateChangeDelegate != null)
			{
				m_OnTaskStateChangeDelegate.Invoke(A_1);
				return;
			}
		}
		/// <summary>
		/// Pointer arguments are forwarded as raw IntPtr values; the sink neither converts nor
		/// frees them, so the handler must interpret them while the call is in progress.
		/// </summary>
		public void OnTaskMessage(IntPtr A_1, int A_2)
		{
			if (m_OnTaskMessageDelegate != null)
			{
				m_OnTaskMessageDelegate.Invoke(A_1, A_2);
				return;
			}
		}
		public void OnTaskError(IntPtr A_1, int A_2, int A_3, int A_4)
		{
			if (m_OnTaskErrorDelegate != null)
			{
				m_OnTaskErrorDelegate.Invoke(A_1, A_2, A_3, A_4);
				return;
			}
		}
		public void OnStepEnd(int A_1)
		{
			if (m_OnStepEndDelegate != null)
			{
				m_OnStepEndDelegate.Invoke(A_1);
				return;
			}
		}
		public void OnUpdateProgress(int A_1)
		{
			if (m_OnUpdateProgressDelegate != null)
			{
				m_OnUpdateProgressDelegate.Invoke(A_1);
				return;
			}
		}
		public void OnStepStart(int A_1)
		{
			if (m_OnStepStartDelegate != null)
			{
				m_OnStepStartDelegate.Invoke(A_1);
				return;
			}
		}
		/// <summary>
		/// Events with no arguments still go through the null check, so an unset handler makes the
		/// notification a silent no-op.
		/// </summary>
		public void OnTaskPaused()
		{
			if (m_OnTaskPausedDelegate != null)
			{
				m_OnTaskPausedDelegate.Invoke();
				return;
			}
		}
		public void OnBreakpoint(int A_1)
		{
			if (m_OnBreakpointDelegate != null)
			{
				m_OnBreakpointDelegate.Invoke(A_1);
				return;
			}
		}
		public void OnDatasetCreated(IntPtr A_1, IntPtr A_2, bool A_3)
		{
			if (m_OnDatasetCreatedDelegate != null)
			{
				m_OnDatasetCreatedDelegate.Invoke(A_1, A_2, A_3);
				return;
			}
		}
		public void OnVariableCreated(IntPtr A_1, int A_2, bool A_3)
		{
			if (m_OnVariableCreatedDelegate != null)
			{
				m_OnVariableCreatedDelegate.Invoke(A_1, A_2, A_3);
				return;
			}
		}
		public void OnArrayCreated(IntPtr A_1, int A_2, int A_3, int A_4)
		{
			if (m_OnArrayCreatedDelegate != null)
			{
				m_OnArrayCreatedDelegate.Invoke(A_1, A_2, A_3, A_4);
				return;
			}
		}
		public void OnDebugClear()
		{
			if (m_OnDebugClearDelegate != null)
			{
				m_OnDebugClearDelegate.Invoke();
				return;
			}
		}
		public void OnTaskEnding()
		{
			if (m_OnTaskEndingDelegate != null)
			{
				m_OnTaskEndingDelegate.Invoke();
				return;
			}
		}
		public void OnStepEnding(int A_1)
		{
			if (m_OnStepEndingDelegate != null)
			{
				m_OnStepEndingDelegate.Invoke(A_1);
				return;
			}
		}
		public void OnTaskInitialized()
		{
			if (m_OnTaskInitializedDelegate != null)
			{
				m_OnTaskInitializedDelegate.Invoke();
				return;
			}
		}
		/// <summary>
		/// Unlike the other events carrying text-like data, this one already arrives as managed
		/// strings, so the handler receives ordinary string values.
		/// </summary>
		public void OnStructureCreated(string A_1, string A_2)
		{
			if (m_OnStructureCreatedDelegate != null)
			{
				m_OnStructureCreatedDelegate.Invoke(A_1, A_2);
				return;
			}
		}
		/// <summary>
		/// Internal, so only code in this assembly can create a sink; every handler starts null and
		/// the cookie zero, leaving all events ignored until fields are assigned.
		/// </summary>
		internal IAM9TaskInterpreterEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnTaskStartDelegate = null;
			m_OnTaskEndDelegate = null;
			m_OnTaskStateChangeDelegate = null;
			m_OnTaskMessageDelegate = null;
			m_OnTaskErrorDelegate = null;
			m_OnStepEndDelegate = null;
			m_OnUpdateProgressDelegate = null;
			m_OnStepStartDelegate = null;
			m_OnTaskPausedDelegate = null;
			m_OnBreakpointDelegate = null;
			m_OnDatasetCreatedDelegate = null;
			m_OnVariableCreatedDelegate = null;
			m_OnArrayCreatedDelegate = null;
			m_OnDebugClearDelegate = null;
			m_OnTaskEndingDelegate = null;
			m_OnStepEndingDelegate = null;
			m_OnTaskInitializedDelegate = null;
			m_OnStructureCreatedDelegate = null;
		}
	}
}
