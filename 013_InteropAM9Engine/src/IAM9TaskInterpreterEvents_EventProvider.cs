/*
 * Connects .NET delegates to the event interface of a COM task interpreter through the standard
 * COM connection-point protocol. The constructor keeps only a weak reference to the source's
 * connection-point container. The first add_ call of any event kind runs Init, which looks up the
 * connection point for the event interface and starts an empty helper list. Each add_ call advises
 * a fresh sink helper that holds one delegate and the cookie returned for it. Each remove_ call
 * finds the first matching helper, unadvises it by cookie and, once the last helper of any kind is
 * gone, releases the connection point so the next add_ starts over. Every add and remove locks the
 * instance, so the list, the connection point and the cookies always change together.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Interop.AM9Engine
{
	internal sealed partial class IAM9TaskInterpreterEvents_EventProvider : IAM9TaskInterpreterEvents_Event, IDisposable
	{
		/// <summary>
		/// Holds the event source's container without keeping it alive. Init reads Target, so the
		/// container must still be reachable when the first handler is added: a collected target is
		/// null, and calling FindConnectionPoint on it throws NullReferenceException.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Holds one sink helper per successful add_ call, in the order they were added. It is null
		/// before the first add and null again after the last helper is removed, which is why every
		/// remove_ method checks it for null before reading Count.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// The single connection point shared by all eighteen event kinds. Each add_ method treats
		/// null as not yet connected and calls Init. It is set back to null only after the last
		/// helper has been unadvised.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Runs only under the lock, from an add_ method, while no connection point is held, and
		/// both fields are null then. If FindConnectionPoint fails, its failing HRESULT surfaces as
		/// an exception, neither field is set, and a later add_ simply retries.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ppCP = null;
			// The sixteen bytes form the identifier of the outgoing event interface whose
			// connection point is requested. FindConnectionPoint takes it by ref and hands back
			// the matching point through ppCP.
			Guid riid = new Guid(new byte[16]
			{
				117, 246, 56, 233, 23, 8, 132, 73, 130, 238,
				100, 95, 232, 118, 231, 41
			});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
			m_ConnectionPoint = (IConnectionPoint)ppCP;
			// The list is created together with the connection point, so the two are non-null or
			// null as a pair; the remove_ methods rely on this when they check only the list.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Subscribes one handler by advising a fresh sink helper of its own, so each handler costs
		/// one Advise call and holds its own cookie. Adding the same delegate twice advises two
		/// helpers, and it then takes two remove calls to drop both.
		/// </summary>
		public void add_OnTaskStart(IAM9TaskInterpreterEvents_OnTaskStartEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				// Advise registers the sink with the source and returns the cookie that later
				// identifies this exact subscription to Unadvise. If Advise throws, the helper is
				// never stored and the list stays as it was.
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				// Only this one delegate field is set on the helper, which is how
				// remove_OnTaskStart later tells it apart from helpers made for other events.
				sinkHelper.m_OnTaskStartDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Unsubscribes the first helper, in add order, whose task-start delegate equals handler.
		/// Calling it for a handler that was never added, or on a provider with no helpers, does
		/// nothing.
		/// </summary>
		public void remove_OnTaskStart(IAM9TaskInterpreterEvents_OnTaskStartEventHandler handler)
		{
			lock (this)
			{
				// The list is null before any add and after the last removal, so there is nothing
				// to unadvise.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				// Count is read before RemoveAt, so the later test count <= 1 means the list has
				// just become empty.
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						// Delegate Equals compares the type, target and method, so a new delegate
						// built from the same method on the same object matches one added earlier.
						// Helpers made for other events have this field null and are passed over.
						if (sinkHelper.m_OnTaskStartDelegate != null && sinkHelper.m_OnTaskStartDelegate.Equals(handler))
						{
							break;
						}
						index++;
						// Reaching the end of the list without a match returns without any COM
						// call.
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					// Unadvise takes the cookie saved at add time, so only this one subscription
					// ends and the other helpers stay connected.
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					// Example: with one task-start helper and one task-end helper, removing the
					// task-start handler sees count 2 and keeps the connection. Removing the
					// task-end handler afterwards sees count 1, releases the point and nulls both
					// fields, so the next add_ runs Init again.
					if (count <= 1)
					{
						// ReleaseComObject drops the wrapper's reference to the connection point;
						// a managed connection point has no wrapper and is only let go. The fields
						// are nulled right after, so no later call reaches the released object.
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same path as add_OnTaskStart but stores the handler in the task-end slot.
		/// The helper shares the one connection point with every other event kind.
		/// </summary>
		public void add_OnTaskEnd(IAM9TaskInterpreterEvents_OnTaskEndEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnTaskEndDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Only helpers whose task-end slot is set are candidates for removal. Removing the last
		/// helper of any kind, not just of this event, releases the shared connection point.
		/// </summary>
		public void remove_OnTaskEnd(IAM9TaskInterpreterEvents_OnTaskEndEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnTaskEndDelegate != null && sinkHelper.m_OnTaskEndDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					// The count <= 1 test below counts helpers of every event kind, not only
					// task-end ones.
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Connects lazily: the first add of any kind runs Init and later adds reuse the point, so
		/// the order in which events are subscribed does not matter.
		/// </summary>
		public void add_OnTaskStateChange(IAM9TaskInterpreterEvents_OnTaskStateChangeEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnTaskStateChangeDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// If no helpers exist the method returns early. If helpers exist but none matches, the
		/// loop visits all of them and returns without touching the connection point.
		/// </summary>
		public void remove_OnTaskStateChange(IAM9TaskInterpreterEvents_OnTaskStateChangeEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnTaskStateChangeDelegate != null && sinkHelper.m_OnTaskStateChangeDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Runs under the lock on this instance, the same lock every remove_ method takes, so an
		/// Advise never overlaps the release of the connection point.
		/// </summary>
		public void add_OnTaskMessage(IAM9TaskInterpreterEvents_OnTaskMessageEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnTaskMessageDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Only the first match is removed. Example: after handler h is added three times there are
		/// three helpers, and this call drops the one at index 0 while the other two stay advised.
		/// </summary>
		public void remove_OnTaskMessage(IAM9TaskInterpreterEvents_OnTaskMessageEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnTaskMessageDelegate != null && sinkHelper.m_OnTaskMessageDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Each call grows the helper list by one. Ten task-error subscriptions mean ten Advise
		/// calls and ten entries, not one helper holding a combined delegate.
		/// </summary>
		public void add_OnTaskError(IAM9TaskInterpreterEvents_OnTaskErrorEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnTaskErrorDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Lookup is a linear scan from index 0 over helpers of every event kind, so the cost of a
		/// removal grows with the total number of subscriptions.
		/// </summary>
		public void remove_OnTaskError(IAM9TaskInterpreterEvents_OnTaskErrorEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnTaskErrorDelegate != null && sinkHelper.m_OnTaskErrorDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// If Init throws, for example because the container offers no point for the requested
		/// interface, no helper is created and both fields stay null, so a later add retries Init.
		/// </summary>
		public void add_OnStepEnd(IAM9TaskInterpreterEvents_OnStepEndEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnStepEndDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Applies the same scan, unadvise and release rules as remove_OnTaskStart, keyed on the
		/// step-end slot.
		/// </summary>
		public void remove_OnStepEnd(IAM9TaskInterpreterEvents_OnStepEndEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnStepEndDelegate != null && sinkHelper.m_OnStepEndDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Stores the handler in the update-progress slot of a fresh helper, which is appended only
		/// after Advise has returned its cookie.
		/// </summary>
		public void add_OnUpdateProgress(IAM9TaskInterpreterEvents_OnUpdateProgressEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnUpdateProgressDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// A null handler never matches, because Equals on a non-null stored delegate returns false
		/// for null, so such a call only scans the list and returns.
		/// </summary>
		public void remove_OnUpdateProgress(IAM9TaskInterpreterEvents_OnUpdateProgressEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnUpdateProgressDelegate != null && sinkHelper.m_OnUpdateProgressDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets its own cookie from Advise. Cookies come from the source and are only stored and
		/// passed back to Unadvise, never compared here.
		/// </summary>
		public void add_OnStepStart(IAM9TaskInterpreterEvents_OnStepStartEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnStepStartDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// After the point is released the list is nulled as well, so a following remove of any
		/// kind returns at the first null check instead of scanning.
		/// </summary>
		public void remove_OnStepStart(IAM9TaskInterpreterEvents_OnStepStartEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnStepStartDelegate != null && sinkHelper.m_OnStepStartDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Like every add_ method, this needs the container behind the weak reference to be alive
		/// only when Init runs; once connected, the container is not read again.
		/// </summary>
		public void add_OnTaskPaused(IAM9TaskInterpreterEvents_OnTaskPausedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnTaskPausedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Removing a paused handler while helpers of other kinds remain keeps the connection point
		/// open for them.
		/// </summary>
		public void remove_OnTaskPaused(IAM9TaskInterpreterEvents_OnTaskPausedEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnTaskPausedDelegate != null && sinkHelper.m_OnTaskPausedDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Duplicate registration is not checked, so each call adds another advised breakpoint
		/// helper with its own cookie.
		/// </summary>
		public void add_OnBreakpoint(IAM9TaskInterpreterEvents_OnBreakpointEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnBreakpointDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Matches on the breakpoint slot only and unadvises the single helper it finds.
		/// </summary>
		public void remove_OnBreakpoint(IAM9TaskInterpreterEvents_OnBreakpointEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnBreakpointDelegate != null && sinkHelper.m_OnBreakpointDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes a dataset-created handler through its own advised helper. This makes the list
		/// non-empty, so the connection stays open until this helper and all others are removed.
		/// </summary>
		public void add_OnDatasetCreated(IAM9TaskInterpreterEvents_OnDatasetCreatedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnDatasetCreatedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Stops after the first dataset-created match. Any further helpers holding an equal
		/// delegate stay advised until they are removed by later calls.
		/// </summary>
		public void remove_OnDatasetCreated(IAM9TaskInterpreterEvents_OnDatasetCreatedEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnDatasetCreatedDelegate != null && sinkHelper.m_OnDatasetCreatedDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Stores the handler in the variable-created slot. A provider whose connection was
		/// released by an earlier remove reconnects here through Init.
		/// </summary>
		public void add_OnVariableCreated(IAM9TaskInterpreterEvents_OnVariableCreatedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnVariableCreatedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Releases the connection only when this helper is the last one left, as shown by a count
		/// of 1 taken before RemoveAt.
		/// </summary>
		public void remove_OnVariableCreated(IAM9TaskInterpreterEvents_OnVariableCreatedEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnVariableCreatedDelegate != null && sinkHelper.m_OnVariableCreatedDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Advises a helper for array creation, and the cookie is kept on the helper for the
		/// matching remove.
		/// </summary>
		public void add_OnArrayCreated(IAM9TaskInterpreterEvents_OnArrayCreatedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnArrayCreatedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Scans for the array-created slot. A handler added under a different event kind cannot
		/// match, since delegates of different types are never equal.
		/// </summary>
		public void remove_OnArrayCreated(IAM9TaskInterpreterEvents_OnArrayCreatedEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnArrayCreatedDelegate != null && sinkHelper.m_OnArrayCreatedDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same lazy-connect, one-helper-per-handler pattern for debug-clear handlers.
		/// </summary>
		public void add_OnDebugClear(IAM9TaskInterpreterEvents_OnDebugClearEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnDebugClearDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// After RemoveAt the list is one shorter, and the count read earlier decides whether the
		/// point is released.
		/// </summary>
		public void remove_OnDebugClear(IAM9TaskInterpreterEvents_OnDebugClearEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnDebugClearDelegate != null && sinkHelper.m_OnDebugClearDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Stores the handler in the task-ending slot, which is a different slot from the task-end
		/// one, so each event needs its own remove call.
		/// </summary>
		public void add_OnTaskEnding(IAM9TaskInterpreterEvents_OnTaskEndingEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnTaskEndingDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Unadvises only the matched task-ending helper. Task-end helpers built from the same
		/// method are separate entries and are left alone.
		/// </summary>
		public void remove_OnTaskEnding(IAM9TaskInterpreterEvents_OnTaskEndingEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnTaskEndingDelegate != null && sinkHelper.m_OnTaskEndingDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Step-ending handlers are kept apart from step-end handlers in the same way, each in its
		/// own slot on its own helper.
		/// </summary>
		public void add_OnStepEnding(IAM9TaskInterpreterEvents_OnStepEndingEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnStepEndingDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Has the same early return on a null list and the same release on the last removal as
		/// every other remove_ method.
		/// </summary>
		public void remove_OnStepEnding(IAM9TaskInterpreterEvents_OnStepEndingEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnStepEndingDelegate != null && sinkHelper.m_OnStepEndingDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Advises a helper for task initialization; the source can call the sink only after Advise
		/// has returned.
		/// </summary>
		public void add_OnTaskInitialized(IAM9TaskInterpreterEvents_OnTaskInitializedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnTaskInitializedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Removing the only remaining helper, of whatever kind, releases the connection point
		/// here.
		/// </summary>
		public void remove_OnTaskInitialized(IAM9TaskInterpreterEvents_OnTaskInitializedEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnTaskInitializedDelegate != null && sinkHelper.m_OnTaskInitializedDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// This is the last of the eighteen add_ methods, all of which share the lock, the list and
		/// the connection point.
		/// </summary>
		public void add_OnStructureCreated(IAM9TaskInterpreterEvents_OnStructureCreatedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IAM9TaskInterpreterEvents_SinkHelper sinkHelper = new IAM9TaskInterpreterEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnStructureCreatedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Finds the structure-created helper by delegate equality, unadvises it by cookie and
		/// releases the connection point if the list is now empty.
		/// </summary>
		public void remove_OnStructureCreated(IAM9TaskInterpreterEvents_OnStructureCreatedEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IAM9TaskInterpreterEvents_SinkHelper sinkHelper = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnStructureCreatedDelegate != null && sinkHelper.m_OnStructureCreatedDelegate.Equals(handler))
						{
							break;
						}
						index++;
						if (index >= count)
						{
							return;
						}
					}
					IAM9TaskInterpreterEvents_SinkHelper found = (IAM9TaskInterpreterEvents_SinkHelper)m_aEventSinkHelpers[index];
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(found.m_dwCookie);
					if (count <= 1)
					{
						if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		/// <summary>
		/// Casts the argument to IConnectionPointContainer, so a non-null object that lacks the
		/// interface fails here with InvalidCastException. No connection is made until an add_
		/// method runs.
		/// </summary>
		public IAM9TaskInterpreterEvents_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
		}

		/// <summary>
		/// Unadvises every helper still held and lets the connection point go, as the last removal
		/// does; Dispose calls it, and the collector does when Dispose was never called.
		/// </summary>
		~IAM9TaskInterpreterEvents_EventProvider()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (IAM9TaskInterpreterEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
				}
				if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}

		public void Dispose()
		{
			// Invokes, through reflection, the non-public instance Finalize method of the runtime
			// type.
			GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			// Suppresses finalization so that the Finalize method just invoked does not run a
			// second time when the object is collected.
			GC.SuppressFinalize(this);
		}
	}
}
